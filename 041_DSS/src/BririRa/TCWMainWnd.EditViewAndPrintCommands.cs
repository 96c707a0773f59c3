using DSS.GUIControlLib;
using DSS.GUIResourceLib;

using System.Drawing;

using System.Windows.Forms;
using System;

namespace BririRa
{
    public partial class TCWMainWnd : Form
    {
        #region Support for Playing Dictation

        #region Speed control on Dictation ToolStrip

        /// <summary>
        /// Mouse down event on the speed dropdown button.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// string.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void SpeedButtonClick(object sender, MouseEventArgs e)
        {
            // Any exception while building or showing the popup is logged and swallowed, so a
            // failed speed popup never reaches the caller.
            try
            {
                // Only the left button opens the popup. Right and middle clicks fall through
                // without effect.
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                int xPos = 0;               // For storing the X position of the dropdown button.
                bool bIsPressedFunctional = false; //Is called the previously defined Function Key

                // A ToolStripButton sender means the user clicked the toolbar button, and its own
                // bounds give the horizontal anchor. Any other sender, such as a menu item or a
                // function-key handler, is anchored to the speed toolbar button instead, and the
                // cursor is moved onto it later.
                if (sender is ToolStripButton)
                {
                    xPos = ((ToolStripButton)sender).Bounds.X;
                }
                else
                {
                    xPos = tcwDictationTBBtnSpeed.Bounds.X;
                    bIsPressedFunctional = true;
                }
                // For displaying the speed control as a dropdown.
                DMTMFloatingForm oFloatingForm = new DMTMFloatingForm();
                // The popup hosts the shared _octlSpeed instance rather than a new control, so the
                // speed setting survives between openings.
                DMTMButtonBase btnControl = null;
                btnControl = _octlSpeed;
                oFloatingForm.IconImage = Accessor.GetImage("Speed_Popup");
                oFloatingForm.SetControl(btnControl, 1.0);
                btnControl.SizeAdjustment(1.0);
                // Manual start position is required, or the Location computed below would be
                // ignored.
                oFloatingForm.StartPosition = FormStartPosition.Manual;
                Point drpPoint = new Point();
                // Screen X is the form's left edge plus the toolbar's offset plus the button's
                // offset within the toolbar, nudged 4 pixels right. For example, form X 100,
                // toolbar left 0 and button X 40 give 144.
                drpPoint.X = (this.Location.X + xPos + tcwDictationToolbar.Bounds.Left + 4);
                // Screen Y adds the menu strip height and the non-client height (title bar and
                // borders, as Height minus client height) to the toolbar top, less 2 pixels, so
                // the popup sits over the toolbar row. For example, form Y 50, toolbar top 0, menu
                // 24 and non-client 39 give 111.
                drpPoint.Y = (this.Location.Y + tcwDictationToolbar.Bounds.Top + tcwMenuStripMainWnd.Height + (this.Height - this.ClientRectangle.Height) - 2);
                oFloatingForm.Location = drpPoint;
                oFloatingForm.TopMost = true;

                //When Button is triggered by Functional Key, move the mouse pointer onto the button so that it remains highlighted.
                if (bIsPressedFunctional)
                {
                    // The cursor is centred on the button's footprint relative to the popup
                    // origin, so the keyboard-triggered button stays highlighted as if hovered.
                    int nXMouse = drpPoint.X + tcwDictationTBBtnSpeed.Bounds.Width / 2;
                    int nYMouse = drpPoint.Y + tcwDictationTBBtnSpeed.Bounds.Y + tcwDictationTBBtnSpeed.Bounds.Height / 2;
                    Cursor.Position = new Point(nXMouse, nYMouse);
                }


                // ShowDialog blocks until the popup closes, and only then is the shared control
                // detached.
                oFloatingForm.ShowDialog();

                // The shared control must be removed before Dispose. Disposing a form disposes its
                // child controls, which would destroy _octlSpeed for every later opening.
                oFloatingForm.RemoveControl(btnControl);
                oFloatingForm.Dispose();
            }
            catch (Exception ex)
            {
                // The logged method name is the mouse-down handler's name rather than
                // SpeedButtonClick, so log searches must use that name.
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "tcwDictationTBBtnSpeed_MouseDown", string.Empty, ex);
            }
        }

        #endregion
        #region Tone control on Dictation ToolStrip

        /// <summary>
        /// Mouse down event on the Tone dropdown button.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// string.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwDictationTBBtnTone_MouseDown(object sender, MouseEventArgs e)
        {
            // The toolbar button and the menu item share one implementation. The sender type
            // decides where the popup is anchored.
            ToneButtonClick(sender, e);
        }

        /// <summary>
        /// Mouse down event on the Tone mneu button.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// string.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwDictationMITone_MouseDown(object sender, MouseEventArgs e)
        {
            ToneButtonClick(sender, e);
        }

        /// <summary>
        /// Mouse down event on the Tone dropdown button.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// string.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void ToneButtonClick(object sender, MouseEventArgs e)
        {
            // This follows the same flow as SpeedButtonClick but uses the tone control, tone icon
            // and tone button. Changes to the positioning math should be made in both places.
            try
            {
                // Only the left button opens the tone popup.
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                int xPos = 0;
                bool bIsPressedFunctional = false; //Is called the buttons using the Function Key

                // A ToolStripButton sender anchors to itself. Any other sender anchors to the tone
                // toolbar button and is treated as a function-key trigger.
                if (sender is ToolStripButton)
                {
                    xPos = ((ToolStripButton)sender).Bounds.X;
                }
                else
                {
                    xPos = tcwDictationTBBtnTone.Bounds.X;
                    bIsPressedFunctional = true;
                }
                // For displaying the Tone control as a dropdown.
                DMTMFloatingForm oFloatingForm = new DMTMFloatingForm();
                DMTMButtonBase btnControl = null;
                // The shared _octlTone instance is reused so its state persists between openings.
                btnControl = _octlTone;
                oFloatingForm.IconImage = Accessor.GetImage("Tone_Popup");
                oFloatingForm.SetControl(btnControl, 1.0);
                btnControl.SizeAdjustment(1.0);
                oFloatingForm.StartPosition = FormStartPosition.Manual;
                Point drpPoint = new Point();
                // The horizontal anchor is the form's left edge plus the toolbar and button
                // offsets plus 4, as in the speed popup.
                drpPoint.X = (this.Location.X + xPos + tcwDictationToolbar.Bounds.Left + 4);
                // The vertical anchor is the toolbar top plus the menu strip height and the
                // non-client height, less 2, placing the popup over the toolbar row.
                drpPoint.Y = (this.Location.Y + tcwDictationToolbar.Bounds.Top + tcwMenuStripMainWnd.Height + (this.Height - this.ClientRectangle.Height) - 2);
                oFloatingForm.Location = drpPoint;
                oFloatingForm.TopMost = true;

                //When Button is triggered by Functional Key, move the mouse pointer onto the button so that it remains highlighted.
                if (bIsPressedFunctional)
                {
                    // The cursor is centred on the tone button's area so it stays highlighted when
                    // opened from the keyboard.
                    int nXMouse = drpPoint.X + tcwDictationTBBtnTone.Bounds.Width / 2;
                    int nYMouse = drpPoint.Y + tcwDictationTBBtnTone.Bounds.Y + tcwDictationTBBtnTone.Bounds.Height / 2;
                    Cursor.Position = new Point(nXMouse, nYMouse);
                }

                oFloatingForm.ShowDialog();

                // The shared tone control is detached before Dispose so that disposing the form
                // does not dispose it.
                oFloatingForm.RemoveControl(btnControl);
                oFloatingForm.Dispose();
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "tcwDictationTBBtnTone_MouseDown", string.Empty, ex);
            }
        }

        #endregion
        #region Speaker Device control on Dictation ToolStrip

        /// <summary>
        /// Speaker Device on the Dictation ToolStrip.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// string.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwDictationTBBtnSelectSpeaker_MouseDown(object sender, MouseEventArgs e)
        {
            // The mouse button and sender are not inspected here; every press opens speaker
            // selection.
            SetSpeakerDevice();
        }

        /// <summary>
        /// Speaker Device on the Dictation ToolStrip.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// string.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwDictationMISpeaker_MouseDown(object sender, MouseEventArgs e)
        {
            SetSpeakerDevice();
        }

        #endregion
        #endregion

        #region TB button events
        #region Find button on the Edit ToolStrip
        /// <summary>
        /// For displaying the Find dialog which comes from the Find button on ToolStrip.
        /// </summary>
        /// <returns>void.</returns>
        private void ShowFindWindow()
        {
            try
            {
                // Only one Find window may exist at a time. The flag is cleared again only in
                // FindDialogPreferences.
                if (_bFindWindowVisible)
                {
                    return;
                }

                // The previous collapsed state, match options, direction, position and search word
                // are passed in so the dialog reopens as it was left.
                FormFind frmFind = new FormFind(this._orichTextBoxTCEditor, bFindCollapsed,
                    bFindMatchWhole, bFindMatchCase, bFindDown, Xpos, Ypos, sLastFindWord);

                // A saved position of (0,0) means none has been recorded yet, so the dialog is
                // centred. A window genuinely closed at the screen origin will also reopen
                // centred.
                if (Xpos == 0 && Ypos == 0)
                {
                    frmFind.StartPosition = FormStartPosition.CenterScreen;
                }
                else
                {
                    frmFind.Location = new Point(Xpos, Ypos);
                }
                // TCW Editor rich text box control :: On FindForm :: Getting and Setting up
                frmFind.ModuleName = _sAppName;
                // Owning the Find window keeps it above the main form and tied to its lifetime
                // while remaining modeless.
                frmFind.Owner = this;
                // DialogPref is the only path that resets _bFindWindowVisible. Without this
                // subscription, Find could never be reopened.
                frmFind.DialogPref += new System.EventHandler(FindDialogPreferences);
                // Show rather than ShowDialog leaves the editor usable while the Find window is
                // open.
                frmFind.Show();
                this._bFindWindowVisible = true;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "ShowFindWindow", string.Empty, ex);
            }
        }

        /// <summary>
        /// Action to be taken on closing of the Find window.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        public void FindDialogPreferences(object sender, EventArgs e)
        {
            try
            {
                // The sender is assumed to be the FormFind raised from ShowFindWindow. Any other
                // sender throws, and the catch still clears the visibility flag.
                FormFind frmFind = (FormFind)sender;
                // win32 window :: Whether it should open expanded or collapsed.
                this.bFindCollapsed = frmFind.bBtnCollapsed;
                // win32 window :: Whether 'Match whole word' option should be true or false
                this.bFindMatchWhole = frmFind.bChkWholeword;
                // win32 window :: Whether 'Match case' option should be true or false
                this.bFindMatchCase = frmFind.bChkCase;
                //win32 window :: Last radio button selection, whether Up or Down.
                this.bFindDown = frmFind.bRdobtnDown;
                // The window's last position is stored so that the next ShowFindWindow restores
                // it.
                this.Xpos = frmFind.iFindXPos;
                this.Ypos = frmFind.iFindYPos;
                // A null word keeps the previous search term, so closing without searching does
                // not erase it.
                if (frmFind.sWord != null)
                {
                    this.sLastFindWord = frmFind.sWord;
                }
                // Clearing the flag here allows the next Find request to open a new window.
                this._bFindWindowVisible = false;
            }
            catch (Exception ex)
            {
                // The flag is cleared on failure too, so one bad close cannot lock Find for the
                // rest of the session.
                this._bFindWindowVisible = false;
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "FindDialogPreferences", string.Empty, ex);
            }
        }

        /// <summary>
        /// For displaying the Find dialog which comes from the Find button on ToolStrip.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwEditTBBtnFind_Click(object sender, EventArgs e)
        {
            // The menu item and the toolbar button both funnel into ShowFindWindow, so the
            // single-instance guard applies to both.
            ShowFindWindow();
        }

        /// <summary>
        /// For displaying the Find dialog which comes from the Find item on the Edit menu.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwEditMIFind_Click(object sender, EventArgs e)
        {
            ShowFindWindow();
        }
        #endregion

        #region Customize Option on View ToolStrip

        /// <summary>
        /// Code is open the Toolbar Customization form to appear .
        /// Toolbar Customization is called from the view menu and customizes.
        /// the tool buttons and can change the size of the tool buttons.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>void.</returns>
        private void tcwViewMITBCustomize_Click(object sender, EventArgs e)
        {
            // A new customization form is built on every open. Its Custom event calls
            // RestoreToolBar for layout changes.
            ToolbarCustomization _frmTBCustomize = new ToolbarCustomization(2);
            _frmTBCustomize.Owner = this;
            _frmTBCustomize.Custom += new System.EventHandler(CustomizeToolbar);
            CommonMethods.IconSize _eIconSize;
            // The stored option 0 means 22-pixel icons. Any other value is treated as 32-pixel
            // icons.
            if (_oUsrWcTCWOptionManager.uiIconSize == 0u)
            {
                _frmTBCustomize.IconSize = CommonMethods.IconSize.Size22;
                // The starting size is remembered so that, after the dialog closes, icons are only
                // rebuilt if the user changed the size.
                _eIconSize = CommonMethods.IconSize.Size22;
            }
            else
            {
                _frmTBCustomize.IconSize = CommonMethods.IconSize.Size32;
                _eIconSize = CommonMethods.IconSize.Size32;
            }
             _frmTBCustomize.StartPosition = FormStartPosition.CenterParent;
            // Status-change popups are suppressed while this modal dialog is open and re-enabled
            // right after it returns.
            _bCanDisplayStatusChangeDlg = false; // Not to Open popup form when SB is running. this will enable Customization form grey out
            _frmTBCustomize.ShowDialog(this);
            _bCanDisplayStatusChangeDlg = true;
            // The player state is read after the dialog so the play/stop image matches what is
            // playing now.
            PlayerState _ePlayerState = _oTWDictationOperations.GetCurrentState();
            // Nothing is rebuilt or persisted when the size is unchanged.
            if (_frmTBCustomize.IconSize != _eIconSize)
            {
                if (_frmTBCustomize.IconSize == CommonMethods.IconSize.Size22)
                {
                    ChangeIconSize(CommonMethods.IconSize.Size22);
                    // The option stores 0 for 22-pixel icons, matching the check at the top of
                    // this method.
                    _oUsrWcTCWOptionManager.uiIconSize = 0u;
                    if (_ePlayerState == PlayerState.Running)
                    {
                        // While playing, the play/stop button must show the stop image. It is set
                        // explicitly at the new size after ChangeIconSize.
                        tcwDictationTBBtnPlayStop.Image = Accessor.GetImage("VRE_TB_STOP_22");
                    }
                }
                else
                {
                    if (_frmTBCustomize.IconSize == CommonMethods.IconSize.Size32)
                    {
                        ChangeIconSize(CommonMethods.IconSize.Size32);
                        // The option stores 1 for 32-pixel icons. Any non-zero value reads back as
                        // 32 pixels.
                        _oUsrWcTCWOptionManager.uiIconSize = 1u;
                        if (_ePlayerState == PlayerState.Running)
                        {
                            // The 32-pixel stop image keeps a running player's button in its stop
                            // state.
                            tcwDictationTBBtnPlayStop.Image = Accessor.GetImage("VRE_TB_STOP_32");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reposition Tool Bar
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>void.</returns>
        public void CustomizeToolbar(object sender, EventArgs e)
        {
            // This runs when the customization form raises its Custom event, so the toolbars can
            // be rearranged while that dialog is still open.
            RestoreToolBar();
        }

        #endregion

        #region Toolbar Font settings

        #region Code to support Keyboard shortcuts - Bold, Underline, Italic events

        /// <summary>
        /// To provide font style Bold on the Font Tool strip.
        /// </summary>
        /// <returns>void.</returns>
        public void BoldText()
        {
            // The button state is flipped first because the click handler applies the style based
            // on Checked, not on the sender. A throwaway sender is enough.
            this.tcwFontTBBtnBold.Checked = !this.tcwFontTBBtnBold.Checked;
            this.tcwFontTBBtnBold_Click(new object(), new EventArgs());
        }

        /// <summary>
        /// To provide font style Italic on the Font Tool strip.
        /// </summary>
        /// <returns>void.</returns>
        public void ItalicText()
        {
            // Checked is toggled before the handler runs, since the handler reads it to choose
            // between applying and removing italic.
            this.tcwFontTBBtnItalic.Checked = !this.tcwFontTBBtnItalic.Checked;
            this.tcwFontTBBtnItalic_Click(new object(), new EventArgs());
        }

        /// <summary>
        /// To provide font style Underline on the Font Tool strip.
        /// </summary>
        /// <returns>void.</returns>
        public void UnderlineText()
        {
            // Checked is toggled before the handler runs, since the handler reads it to choose
            // between applying and removing underline.
            this.tcwFontTBBtnUnderline.Checked = !this.tcwFontTBBtnUnderline.Checked;
            this.tcwFontTBBtnUnderline_Click(new object(), new EventArgs());
        }

        /// <summary>
        /// To provide font style Bold on the Font Tool strip.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwFontTBBtnBold_Click(object sender, EventArgs e)
        {
            // The button's Checked state is the desired on or off value. The toolbar toggles
            // Checked before Click fires, and keyboard shortcuts toggle it in BoldText.
            this._orichTextBoxTCEditor.ChangeFontStyle(FontStyle.Bold, this.tcwFontTBBtnBold.Checked);
        }

        /// <summary>
        /// To provide font style Italic on the Font Tool strip.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwFontTBBtnItalic_Click(object sender, EventArgs e)
        {
            this._orichTextBoxTCEditor.ChangeFontStyle(FontStyle.Italic, this.tcwFontTBBtnItalic.Checked);
        }

        /// <summary>
        /// To provide font style Underline on the Font Tool strip.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwFontTBBtnUnderline_Click(object sender, EventArgs e)
        {
            this._orichTextBoxTCEditor.ChangeFontStyle(FontStyle.Underline, this.tcwFontTBBtnUnderline.Checked);
        }
        #endregion

        /// <summary>
        /// Color Changes on the Font Tool Strip.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwFontTBBtnColor_Click(object sender, EventArgs e)
        {
            try
            {
                // A new dialog is created each time. The custom palette survives between openings
                // only through narrCustomColors.
                ColorDialog fcdlg = new ColorDialog();

                fcdlg.AllowFullOpen = true;
                fcdlg.ShowHelp = false;
                // The dialog opens preselected with the colour of the current selection.
                fcdlg.Color = this._orichTextBoxTCEditor.SelectionColor;

                // narrCustomColors stays null until the dialog has been shown once, so the first
                // opening uses the dialog's default palette.
                if (narrCustomColors != null)
                {
                    fcdlg.CustomColors = narrCustomColors;
                }
                // Status-change popups are suppressed while the colour dialog is modal, and
                // re-enabled after it returns or in the catch.
                _bCanDisplayStatusChangeDlg = false; // Not to Open popup form when SB is running. Decides CLiFL popup form will display

                if (fcdlg.ShowDialog() == DialogResult.OK)
                {
                    this._orichTextBoxTCEditor.SelectionColor = fcdlg.Color;

                    // The colour change is pushed onto the editor's custom undo stack explicitly,
                    // so Undo can revert it.
                    this._orichTextBoxTCEditor.UpdateUndoStack();
                }
                _bCanDisplayStatusChangeDlg = true;
                // Custom colours are saved even when the user cancels, since edits to the palette
                // count on their own. A clone keeps later dialogs from sharing the array.
                narrCustomColors = (int[])fcdlg.CustomColors.Clone();
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "tcwFontTBBtnColor_Click", string.Empty, ex);
                // Popups are re-enabled on failure so an exception cannot leave them suppressed.
                _bCanDisplayStatusChangeDlg = true;
            }
        }

        /// <summary>
        /// Code for Aligning the text to the left.
        /// The code is to align text left of the TC Editor.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwFontTBBtnAlignLeft_Click(object sender, EventArgs e)
        {
            // Alignment applies to the paragraphs touched by the selection.
            this._orichTextBoxTCEditor.SelectionAlignment = HorizontalAlignment.Left;

            // Only the other two buttons are unchecked. The clicked button's own Checked state
            // comes from the toolbar's click handling.
            this.tcwFontTBBtnAlignCenter.Checked = false;
            this.tcwFontTBBtnAlignRight.Checked = false;
        }

        /// <summary>
        /// Code for aligning the text in the center.
        /// The code is to align text center of the TC Editor.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwFontTBBtnAlignCenter_Click(object sender, EventArgs e)
        {
            this._orichTextBoxTCEditor.SelectionAlignment = HorizontalAlignment.Center;
            this.tcwFontTBBtnAlignLeft.Checked = false;
            this.tcwFontTBBtnAlignRight.Checked = false;
        }

        /// <summary>
        /// Code for Aligning the text to the right.
        /// The code is to align text right of the TC Editor.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwFontTBBtnAlignRight_Click(object sender, EventArgs e)
        {
            this._orichTextBoxTCEditor.SelectionAlignment = HorizontalAlignment.Right;
            this.tcwFontTBBtnAlignLeft.Checked = false;
            this.tcwFontTBBtnAlignCenter.Checked = false;
        }

        /// <summary>
        /// Bullets on Font Tool Strip.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwFontTBBtnBullet_Click(object sender, EventArgs e)
        {
            // This toggles from the editor's current bullet state rather than the button's, so
            // both stay consistent with the text.
            this._orichTextBoxTCEditor.SelectionBullet = !this._orichTextBoxTCEditor.SelectionBullet;
        }

        /// <summary>
        /// Undo clicked on the ToolStrip.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwEditTBBtnUndo_Click(object sender, EventArgs e)
        {
            // The editor's own undo stack is used rather than the RichTextBox default, matching
            // the UpdateUndoStack calls elsewhere.
            this._orichTextBoxTCEditor.CustomUndo();
            // Undo can change fonts and alignment under the caret, so the formatting buttons are
            // refreshed by hand.
            TCWEditor_SelectionChanged(null, null);
        }

        /// <summary>
        /// Redo clicked on the ToolStrip.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwEditTBBtnRedo_Click(object sender, EventArgs e)
        {
            // After redo, the toolbar state is refreshed the same way as after undo.
            this._orichTextBoxTCEditor.CustomRedo();
            TCWEditor_SelectionChanged(null, null);
        }

        /// <summary>
        /// Cut clicked on ToolStrip.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwEditTBBtnCut_Click(object sender, EventArgs e)
        {
            // Cut goes through the editor. Menu and button enabling is handled in
            // EditorSelectionChanged and EnableDisablePasteButton.
            this._orichTextBoxTCEditor.Cut();
        }

        /// <summary>
        /// Copy to clipboard clicked on ToolStrip.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwEditTBBtnCopy_Click(object sender, EventArgs e)
        {
            this._orichTextBoxTCEditor.Copy();
        }

        /// <summary>
        /// Clipboard paste clicked on ToolStrip.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwEditTBBtnPaste_Click(object sender, EventArgs e)
        {
            this._orichTextBoxTCEditor.Paste();
        }
        #endregion
        #endregion

        #region Menu strip Edit

        #region Menu strip Edit on Menu Strip

        /// <summary>
        /// To undo the changes made in the TC editor.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwEditMIUndo_Click(object sender, EventArgs e)
        {
            // The menu Undo mirrors the toolbar Undo, including the formatting refresh.
            this._orichTextBoxTCEditor.CustomUndo();
            TCWEditor_SelectionChanged(null, null);
        }

        /// <summary>
        /// To redo the changes made in the TC editor.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwEditMIRedo_Click(object sender, EventArgs e)
        {
            // The menu Redo mirrors the toolbar Redo, including the formatting refresh.
            this._orichTextBoxTCEditor.CustomRedo();
            TCWEditor_SelectionChanged(null, null);
        }

        /// <summary>
        /// For cutting off typed or selected portion of text from the TC Editor
        /// and storing in the clipboard.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwEditMICut_Click(object sender, EventArgs e)
        {
            this._orichTextBoxTCEditor.Cut();
        }

        /// <summary>
        /// Copy to clipboard from the TC Editor.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwEditMICopy_Click(object sender, EventArgs e)
        {
            this._orichTextBoxTCEditor.Copy();
        }

        /// <summary>
        /// Paste the clipboard data from the TC Editor.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwEditMIPaste_Click(object sender, EventArgs e)
        {
             this._orichTextBoxTCEditor.Paste();
        }
        #endregion
        #endregion

        #region Menu strip View
        #region Toolbar-File on View ToolStrip

        /// <summary>
        ///For displaying/Hiding the File Toolstrip from the View ToolStrip.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwViewMITBFile_Click(object sender, EventArgs e)
        {
            // Reading this property toggles the stored option, so it must be read exactly once per
            // click. A second read would flip it back.
            bool bVisible = TCWFileToolbarVisibleStatus;
            tcwViewMITBFile.Checked = bVisible;
            this.tcwFileToolbar.Visible = bVisible;
        }

        /// <summary>
        /// Toggles the stored visibility of the File Toolstrip and returns the new state.
        /// </summary>
        public bool TCWFileToolbarVisibleStatus
        {
            // This getter has side effects. Each read flips the stored visibility and returns the
            // new value.
            get
            {
                // 0 means hidden. When a toolbar is shown again it is moved to X 0 on its row
                // before reappearing.
                if (_oUsrWcTCWOptionManager.clsTbFile.uiEnabled == 0u)
                {
                    tcwFileToolbar.Location = new Point(0, tcwFileToolbar.Location.Y);
                    _oUsrWcTCWOptionManager.clsTbFile.uiEnabled = 1u;
                    return true;
                }
                // Any non-zero stored value is treated as visible and is reset to 0.
                _oUsrWcTCWOptionManager.clsTbFile.uiEnabled = 0u;
                return false;
            }
        }

        #endregion

        #region Toolbar-Edit on View ToolStrip

        /// <summary>
        /// For displaying/Hiding the Edit Toolstrip from the View ToolStrip.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwViewMITBEdit_Click(object sender, EventArgs e)
        {
            // This property is read only once, because each read toggles the stored option.
            bool bVisible = TCWEditToolbarVisibleStatus;
            tcwViewMITBEdit.Checked = bVisible;
            tcwEditToolbar.Visible = bVisible;
        }

        /// <summary>
        /// Toggles the stored visibility of the Edit Toolstrip and returns the new state.
        /// </summary>
        public bool TCWEditToolbarVisibleStatus
        {
            // Each read flips the Edit toolbar option between 0 and 1 and returns true when the
            // new state is visible.
            get
            {
                if (_oUsrWcTCWOptionManager.clsTbEdit.uiEnabled == 0u)
                {
                    tcwEditToolbar.Location = new Point(0, tcwEditToolbar.Location.Y);
                    _oUsrWcTCWOptionManager.clsTbEdit.uiEnabled = 1u;
                    return true;
                }
                _oUsrWcTCWOptionManager.clsTbEdit.uiEnabled = 0u;
                return false;
            }
        }
        #endregion

        #region Toolbar-Dictation on View ToolStrip

        /// <summary>
        /// For displaying/Hiding the Dictation Toolstrip from the View ToolStrip.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwViewMITBDictation_Click(object sender, EventArgs e)
        {
            // This property is read only once, because each read toggles the stored option.
            bool bVisible = TCWDictationToolbarVisibleStatus;
            tcwViewMITBDictation.Checked = bVisible;
            tcwDictationToolbar.Visible = bVisible;
        }

        /// <summary>
        /// Toggles the stored visibility of the Dictation Toolstrip and returns the new state.
        /// </summary>
        public bool TCWDictationToolbarVisibleStatus
        {
            // Each read flips the Dictation toolbar option. Showing it also moves the toolbar to X
            // 0.
            get
            {
                if (_oUsrWcTCWOptionManager.clsTbDictation.uiEnabled == 0u)
                {
                    tcwDictationToolbar.Location = new Point(0, tcwDictationToolbar.Location.Y);
                    _oUsrWcTCWOptionManager.clsTbDictation.uiEnabled = 1u;
                    return true;
                }
                _oUsrWcTCWOptionManager.clsTbDictation.uiEnabled = 0u;
                return false;
            }
        }
        #endregion

        #region Toolbar-VoiceInfo on View ToolStrip

        /// <summary>
        /// For displaying/Hiding the Voice Information on the View ToolStrip
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwViewMITBVoiceInformation_Click(object sender, EventArgs e)
        {
            // This property is read only once, because each read toggles the stored option.
            bool bVisible = TCWVoiceInfoToolbarVisibleStatus;
            tcwViewMITBVoiceInformation.Checked = bVisible;
            tcwVoiceInfoToolbar.Visible = bVisible;
        }

        /// <summary>
        /// Toggles the stored visibility of the Voice Information Toolstrip and returns the new state.
        /// </summary>
        public bool TCWVoiceInfoToolbarVisibleStatus
        {
            // Each read flips the Voice Information toolbar option. Showing it also moves the
            // toolbar to X 0.
            get
            {
                if (_oUsrWcTCWOptionManager.clsTbVoiceInfo.uiEnabled == 0u)
                {
                    tcwVoiceInfoToolbar.Location = new Point(0, tcwVoiceInfoToolbar.Location.Y);
                    _oUsrWcTCWOptionManager.clsTbVoiceInfo.uiEnabled = 1u;
                    return true;
                }
                _oUsrWcTCWOptionManager.clsTbVoiceInfo.uiEnabled = 0u;
                return false;
            }
        }
        #endregion

        #region Show Status Panel on View ToolStrip
        /// <summary>
        /// For displaying/Hiding the Status Bar on the View ToolStrip.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwViewMIStatusBar_Click(object sender, EventArgs e)
        {
            // This property is read only once, because each read toggles the stored status bar
            // option.
            bool bVisible = TCWStatusbarVisibleStatus;
            tcwViewMIStatusBar.Checked = bVisible;
            tcwStatusbarMainWnd.Visible = bVisible;

        }

        /// <summary>
        /// Toggles the stored visibility of the Status Bar and returns the new state.
        /// </summary>
        public bool TCWStatusbarVisibleStatus
        {
            // Each read flips the status bar option between 0 and 1. The status bar has no
            // position to reset.
            get
            {
                if (_oUsrWcTCWOptionManager.uiStatusBar == 0u)
                {
                    _oUsrWcTCWOptionManager.uiStatusBar = 1u;
                    return true;
                }
                _oUsrWcTCWOptionManager.uiStatusBar = 0u;
                return false;
            }
        }
        #endregion

        #region Show Information window on View ToolStrip

        /// <summary>
        /// To display the Voice Information window.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwVoiceInfoMIInformationWindow_Click(object sender, EventArgs e)
        {
            ShowInformationWindow(false);
        }
        #endregion
        #endregion

        #region Print on Menu Strip File

        /// <summary>
        /// To print the TC Editor's contents.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwFileMIPrint_Click(object sender, EventArgs e)
        {
            DoPrint();
        }
        #endregion
        #region Print Preview on File ToolStrip
        /// <summary>
        /// To check whether the user selected a valid printer.
        /// </summary>
        /// <returns>
        /// True if the printer settings are valid.
        /// </returns>
        private bool IsValidPrinter()
        {
            // Any exception reading printer settings is logged and reported as an invalid printer.
            try
            {
                // IsValid is a property of the PrinterSettings object.
                // more properties can be found in the MSDN
                return printDocument.PrinterSettings.IsValid;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "IsValidPrinter", string.Empty, ex);
            }
            return false;
        }

        /// <summary>
        /// ShowPrintPreview is to preview the text exactly as it would be dispayed, if printed.
        /// </summary>
        /// <returns>
        /// void.
        /// </returns>
        private void ShowPrintPreview()
        {
            try
            {
                // A new preview dialog is created on every call, so the Document check below
                // always finds it unset and assigns it.
                printPreviewDialog = new PrintPreviewDialog();

                // A settings check is made first so a missing printer shows a message instead of
                // an empty preview.
                if (!this.IsValidPrinter())
                {
                    // Status-change popups are suppressed around the message box as well as around
                    // the preview itself.
                    this._bCanDisplayStatusChangeDlg = false;
                    MessageBox.Show("Invalid printer settings",_sAppName,MessageBoxButtons.OK,MessageBoxIcon.Error);
                    this._bCanDisplayStatusChangeDlg = true;
                    return;
                }
                if (printPreviewDialog.Document == null)
                {
                    printPreviewDialog.Document = this.printDocument;
                }

                _bCanDisplayStatusChangeDlg = false; // Not to Open popup form when SB is running. this will enable Printpreview form grey out
                // The preview renders through the same printDocument that printing uses, so the
                // preview and the printed page come from the same drawing code.
                printPreviewDialog.ShowDialog(this);
                _bCanDisplayStatusChangeDlg = true;
            }
            catch (System.Drawing.Printing.InvalidPrinterException ipex)
            {
                // A printer that becomes invalid during rendering is reported to the user with the
                // system message.
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "ShowPrintPreview", string.Empty, ipex);
                this._bCanDisplayStatusChangeDlg = false;
                MessageBox.Show(ipex.Message, _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this._bCanDisplayStatusChangeDlg = true;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "ShowPrintPreview", string.Empty, ex);
            }
            // Popups are re-enabled on every exit path, including the generic catch, which does
            // not reset the flag itself.
            _bCanDisplayStatusChangeDlg = true;
        }

        /// <summary>
        /// To provide printer's driver support.
        /// </summary>
        /// <returns></returns>
        private void DoPrint()
        {
            try
            {
                // Popups are suppressed before the print dialog opens and stay suppressed through
                // a synchronous Print.
                _bCanDisplayStatusChangeDlg = false;
                if (printDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Printing starts only after the user confirms the dialog. Cancel prints
                    // nothing.
                    printDocument.Print();
                }
                _bCanDisplayStatusChangeDlg = true;
            }
            catch (System.Drawing.Printing.InvalidPrinterException ipex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "DoPrint", string.Empty, ipex);
                this._bCanDisplayStatusChangeDlg = false;

                MessageBox.Show(ipex.Message, _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this._bCanDisplayStatusChangeDlg = true;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "DoPrint", string.Empty, ex);
            }
            // Popups are re-enabled again here so that every path, including the generic catch,
            // ends with them allowed.
            _bCanDisplayStatusChangeDlg = true;
        }

        /// <summary>
        /// Present the print preview in the GUI screen of the application.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwFileMIPrintPreview_Click(object sender, EventArgs e)
        {
            this.ShowPrintPreview();
        }
        #endregion

        #region Tool Bar Button on File Tool Bar
        #region Print on File ToolStrip
        /// <summary>
        /// To print the TC Editor's contents.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwFileTBBtnPrint_Click(object sender, EventArgs e)
        {
            this.DoPrint();
        }
        #endregion

        #region Print Preview on File ToolStrip

        /// <summary>
        /// Present the print preview in the GUI screen of the application.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwFileTBBtnPrintPreview_Click(object sender, EventArgs e)
        {
            this.ShowPrintPreview();
        }
        #endregion

        #region Cancel on File ToolStrip
        /// <summary>
        /// For canceling the currently opened file on the Cancel button on the File ToolStrip.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void tcwFileTBBtnCancel_Click(object sender, EventArgs e)
        {
            Cancel();
        }

        #endregion
        #endregion

        #region Form Closed

        /// <summary>
        /// To do cleanup when the application is closed.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void TCWMainWnd_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The counter may not have been created if the form closes early, hence the null
                // check.
                if (TranscriptionDurationCounter != null)
                {
                    this.TranscriptionDurationCounter.Stop();
                }
                // Temporary files are removed only when file operations were set up.
                if (this.oFileOperations != null)
                {
                    this.oFileOperations.ClearAllTempFiles();
                }
                // This removes the window from the clipboard viewer chain so later clipboard
                // messages are not sent to a closed handle. It links the previous viewer to
                // nextClipboardViewer.
                VRMNative.NativeMethods.ChangeClipboardChain(this.Handle, this.nextClipboardViewer);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "TCWMainWnd_FormClosed", string.Empty, ex);
            }
        }
        #endregion

        #region TC Editor Selection Changed on Editor
        /// <summary>
        /// To track the selection changes in the TC Editor and change the font family/style accordingly.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void TCWEditor_SelectionChanged(object sender, EventArgs e)
        {
            EditorSelectionChanged();
        }

        /// <summary>
        /// To track the changes in the text in the TC Editor and change the Undo/Redo button accordingly.
        /// </summary>
        /// <param name="sender">
        /// Standard object.
        /// </param>
        /// <param name="e">
        /// Standard eventargs object.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        private void TCWEditor_TextChanged(object sender, EventArgs e)
        {
            // Undo and Redo enabling follows every text change.
            SetUndoRedo();
            // Copy to clipboard is offered only when the editor holds some text. An empty editor
            // disables both the menu item and the button.
            this.tcwFileMICopyToClipboard.Enabled = (this._orichTextBoxTCEditor.Text != string.Empty);
            this.tcwFileTBBtnCopyToClipboard.Enabled = this.tcwFileMICopyToClipboard.Enabled;
        }

        /// <summary>
        /// This function handles the undo and redo on toolstrip and menustrip in particular.
        /// </summary>
        /// <returns></returns>
        private void SetUndoRedo()
        {
            // Once the job is finished, Undo and Redo stay disabled and text changes must not turn
            // them back on.
            if (this._bStatusFinished)
            {
                return;
            }
            this.tcwEditTBBtnUndo.Enabled = this._orichTextBoxTCEditor.CanUndo;
            this.tcwEditMIUndo.Enabled = this.tcwEditTBBtnUndo.Enabled;

            this.tcwEditTBBtnRedo.Enabled = this._orichTextBoxTCEditor.CanRedo;
            this.tcwEditMIRedo.Enabled = this.tcwEditTBBtnRedo.Enabled;
        }

        /// <summary>
        /// Updates the font, style, bullet, alignment and cut/copy controls
        /// according to the current selection in the TC Editor.
        /// </summary>
        /// <returns>
        /// void.
        /// </returns>
        private void EditorSelectionChanged()
        {
            try
            {
                // Selection events fired while the form is still being built are ignored, since
                // the toolbar controls may not be ready yet.
                if (!this._bWindowInitialized)
                {
                    return;
                }

                // SelectionFont is null when the selection spans more than one font, so the else
                // branch reads the shared properties instead.
                if (this._orichTextBoxTCEditor.SelectionFont != null)
                {
                    selFont = this._orichTextBoxTCEditor.SelectionFont;
                    this.tcwFontTBCmbFontName.Text = selFont.FontFamily.Name;
                    float fFontSize = selFont.Size;
                    // A size of exactly 13 shows an empty size box, while any other size is shown
                    // as a number.
                    if (fFontSize != 13f)
                    {
                        this.tcwFontTBCmbFontSize.Text = fFontSize.ToString();
                    }
                    else
                    {
                        this.tcwFontTBCmbFontSize.Text = "";
                    }
                    this.tcwFontTBBtnBold.Checked = selFont.Bold;
                    this.tcwFontTBBtnUnderline.Checked = selFont.Underline;
                    this.tcwFontTBBtnItalic.Checked = selFont.Italic;
                }
                else
                {
                    // Mixed fonts in the selection :: read the common properties from the editor.
                    this.tcwFontTBCmbFontName.Text = "";
                    string sFontSize = "";
                    bool bBold = false;
                    bool bItalic = false;
                    bool bUnderline = false;
                    // The editor fills in only the style flags and size that the whole mixed
                    // selection shares. All of them start as off or empty.
                    this._orichTextBoxTCEditor.GetFontProperties(ref bBold, ref bItalic, ref bUnderline, ref sFontSize);
                    this.tcwFontTBCmbFontSize.Text = sFontSize;
                    this.tcwFontTBBtnBold.Checked = bBold;
                    this.tcwFontTBBtnUnderline.Checked = bUnderline;
                    this.tcwFontTBBtnItalic.Checked = bItalic;
                }
                this.tcwFontTBBtnBullet.Checked = this._orichTextBoxTCEditor.SelectionBullet;
                // A mixed selection can still report Left alignment. The RTF check below catches
                // that case.
                selAlign = this._orichTextBoxTCEditor.SelectionAlignment;

                // Mixed alignments in the selection :: no alignment button is checked.
                if ((this._orichTextBoxTCEditor.SelectedRtf.Contains("\\qr") || this._orichTextBoxTCEditor.SelectedRtf.Contains("\\qc"))
                    && this._orichTextBoxTCEditor.SelectionAlignment == HorizontalAlignment.Left)
                {
                    this.tcwFontTBBtnAlignCenter.Checked = false;
                    this.tcwFontTBBtnAlignLeft.Checked = false;
                    this.tcwFontTBBtnAlignRight.Checked = false;
                }
                else
                {
                    this.tcwFontTBBtnAlignCenter.Checked = (selAlign == HorizontalAlignment.Center);
                    this.tcwFontTBBtnAlignLeft.Checked = (selAlign == HorizontalAlignment.Left);
                    this.tcwFontTBBtnAlignRight.Checked = (selAlign == HorizontalAlignment.Right);
                }

                // Cut and copy require selected text, an unfinished job and editing permission.
                // Any one failing disables all four controls.
                bool bCanCutCopy = this._orichTextBoxTCEditor.SelectedText != string.Empty && !this._bStatusFinished && this._bEditingAllowed;
                this.tcwEditTBBtnCut.Enabled = bCanCutCopy;
                this.tcwEditMICut.Enabled = bCanCutCopy;
                this.tcwEditTBBtnCopy.Enabled = bCanCutCopy;
                this.tcwEditMICopy.Enabled = bCanCutCopy;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "EditorSelectionChanged", string.Empty, ex);
            }
        }

        #endregion

        #region Clipboard Viewer Next

        /// <summary>
        /// WndProc processes and sends the messages to the window procedure.
        /// </summary>
        /// <param name="m">
        /// Message structure.
        /// </param>
        /// <returns>
        /// void.
        /// </returns>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                // 0x308 is WM_DRAWCLIPBOARD. After updating Paste, the message must be passed to
                // the next viewer, or the windows further down the chain stop getting notified.
                case 0x308:
                    {
                        // 'message number for clipboard change -WM_DRAWCLIPBOARD
                        //The clipboard contents have changed.
                        EnableDisablePasteButton();
                        VRMNative.NativeMethods.SendMessage(nextClipboardViewer,m.Msg,m.WParam.ToInt32(),m.LParam);
                        break;
                    }
                // 0x30D is WM_CHANGECBCHAIN. Whichever window is leaving, the chain must stay
                // linked through this window.
                case 0x30D:
                    {
                        // 'message number for clipboard change -WM_CHANGECBCHAIN
                        // Each clipboard viewer window receives this message when another window is removing itself
                        // from the clipboard viewer chain.
                        if (m.WParam == this.nextClipboardViewer)
                        {
                            //If wParam is the next clipboard viewer then it is being removed and
                            //this window muse update its next clipboard viewer and
                            // pass the message to the next window in the chain, if any.
                            this.nextClipboardViewer = m.LParam;
                        }
                        else
                        {
                            VRMNative.NativeMethods.SendMessage(this.nextClipboardViewer,m.Msg,m.WParam,m.LParam);
                        }
                        break;
                    }
                default:
                    {
                        // All other messages go to the default form handling.
                        base.WndProc(ref m);
                        break;
                    }
            }
        }

        #endregion

        #region Enable and Disable some methods based on TC editor's content (Edit button)

        /// <summary>
        /// Enable Disable the Paste button on the Edit Tool bar on clipboard
        /// change message.
        /// </summary>
        /// <returns></returns>
        private void EnableDisablePasteButton()
        {
            try
            {
                // The Paste buttons are left alone once the job is finished or editing is not
                // allowed, so clipboard changes cannot re-enable what DisableControls turned off.
                if (this._bStatusFinished || !this._bEditingAllowed)
                {
                    return;
                }
                System.Windows.Forms.IDataObject dataCheck = new System.Windows.Forms.DataObject();
                // Only the clipboard's data object is used. The empty DataObject created just
                // before is replaced straight away.
                dataCheck = Clipboard.GetDataObject();
                // Paste is offered for rich text, plain text, bitmaps or TIFF. Any other clipboard
                // content disables it.
                bool canPaste = dataCheck.GetDataPresent(DataFormats.Rtf) ||
                                dataCheck.GetDataPresent(DataFormats.Text) ||
                                dataCheck.GetDataPresent(DataFormats.Bitmap) ||
                                dataCheck.GetDataPresent(DataFormats.Tiff);
                if (canPaste)
                {
                    this.tcwEditTBBtnPaste.Enabled = true;
                    this.tcwEditMIPaste.Enabled = true;
                }
                else
                {
                    this.tcwEditTBBtnPaste.Enabled = false;
                    this.tcwEditMIPaste.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "EnableDisablePasteButton", string.Empty, ex);
            }
        }

        /// <summary>
        /// To disable all the buttons irrespective of their position
        /// in the Transcription Confirmation Wizard
        /// </summary>
        /// <returns>
        /// void.
        /// </returns>
        private void DisableControls()
        {
            try
            {
                // Read-only alone is not enough. Shortcuts and key handling in the inner content
                // are also turned off so no keystroke can change the text.
                this._orichTextBoxTCEditor.ReadOnly = true;
                this._orichTextBoxTCEditor.ShortcutsEnabled = false;
                this._orichTextBoxTCEditor.RichTextContent.DisableKeyInputProcessing = true;
                // Save, Pending and Finished are disabled together, so no further status change
                // can be made from this window.
                this.tcwFileTBBtnSave.Enabled = false;
                this.tcwFileMISave.Enabled = false;
                this.tcwFileTBBtnPending.Enabled = false;
                this.tcwFileMIPending.Enabled = false;
                this.tcwFileTBBtnFinished.Enabled = false;
                this.tcwFileMIFinished.Enabled = false;
                this.tcwEditTBBtnCut.Enabled = false;
                this.tcwEditMICut.Enabled = false;
                this.tcwEditTBBtnCopy.Enabled = false;
                this.tcwEditMICopy.Enabled = false;
                this.tcwEditTBBtnPaste.Enabled = false;
                this.tcwEditMIPaste.Enabled = false;
                // Speaker selection is locked along with editing. Speed and tone remain available.
                this.tcwDictationMISpeaker.Enabled = false;
                this.tcwDictationTBBtnSelectSpeaker.Enabled = false;
                // Undo and Redo are disabled here, and SetUndoRedo returns early once the job is
                // finished, so they stay disabled.
                this.tcwEditTBBtnUndo.Enabled = false;
                this.tcwEditMIUndo.Enabled = false;
                this.tcwEditTBBtnRedo.Enabled = false;
                this.tcwEditMIRedo.Enabled = false;
                this.tcwFontTBBtnAlignCenter.Enabled = false;
                this.tcwFontTBBtnAlignLeft.Enabled = false;
                this.tcwFontTBBtnAlignRight.Enabled = false;
                this.tcwFontTBBtnBold.Enabled = false;
                this.tcwFontTBBtnItalic.Enabled = false;
                this.tcwFontTBBtnUnderline.Enabled = false;
                this.tcwFontTBBtnBullet.Enabled = false;
                this.tcwFontTBBtnColor.Enabled = false;
                this.tcwFontTBCmbFontName.Enabled = false;
                this.tcwFontTBCmbFontSize.Enabled = false;

            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "DisableControls", string.Empty, ex);
            }
        }
        #endregion
    }
}
