/*
 * Implements the transcription editor window's menu and toolbar commands: text formatting, undo
 * and redo, clipboard editing, showing and hiding toolbars, printing, saving and closing the
 * document, and reacting to clipboard and device events. Most commands act on
 * _orichTextBoxTCEditor and then bring the toolbar and menu states back in line through
 * EditorSelectionChanged and SetUndoRedo, which map editor state onto the buttons.
 * _bCanDisplayStatusChangeDlg is cleared around every modal dialog and set again afterwards, so
 * foot switch button events are ignored while a dialog is open. The visibility properties flip
 * persisted option values in _oUsrWcTCWOptionManager each time they are read. The window forwards
 * clipboard viewer chain messages in WndProc and removes itself from that chain with
 * ChangeClipboardChain when the form closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using DSS.GUIControlLib;
using static DSS.GUIControlLib.CommonMethods;
using DSS.GUIResourceLib;
using DSS.DeviceOperation ;
using VRMCommon;
using VRMNative;
using OptionManagement;

using System.Security.AccessControl;
using System.Text;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace BririRa
{
    public partial class TEWMainWnd:Form
    {
        /// <summary>
        /// Opens the toolbar customization dialog modally. Its starting icon size comes from
        /// uiIconSize: 0 means Size22 and any other value means Size32. After the dialog closes,
        /// the chosen size is compared with the starting one, and only a real change resizes the
        /// icons and stores the new option. For example, with uiIconSize 1 the dialog starts at
        /// Size32; if the user picks Size22, ChangeIconSize(Size22) runs and uiIconSize becomes 0.
        /// </summary>
        private void tcwViewMITBCustomize_Click(object sender, EventArgs e)
        {
            ToolbarCustomization ToolbarCustomize = new ToolbarCustomization(2) ;
            ToolbarCustomize.Owner = this;
            // The dialog's Custom event is routed to CustomizeToolbar, so toolbar changes made in
            // the dialog are reapplied through RestoreToolBar.
            ToolbarCustomize.Custom += new System.EventHandler(CustomizeToolbar);
            IconSize IniSettingIconSize;
            // Any nonzero stored value is treated as the large size, so a value such as 2 also
            // opens the dialog at Size32.
            if (_oUsrWcTCWOptionManager.uiIconSize == 0)
            {
                ToolbarCustomize.IconSize = IconSize.Size22;
                IniSettingIconSize = IconSize.Size22;
            }
            else
            {
                ToolbarCustomize.IconSize = IconSize.Size32;
                IniSettingIconSize = IconSize.Size32;
            }
            ToolbarCustomize.StartPosition = FormStartPosition.CenterParent;
            // Cleared while the modal dialog is open so vrEventOperation_ButtonEventNotify drops
            // foot switch events until it closes.
            _bCanDisplayStatusChangeDlg = false;
            ToolbarCustomize.ShowDialog(this);
            _bCanDisplayStatusChangeDlg = true;
            // A size other than Size22 or Size32 matches neither branch below and leaves both the
            // icons and the stored option unchanged.
            if (ToolbarCustomize.IconSize != IniSettingIconSize)
            {
                if (ToolbarCustomize.IconSize == IconSize.Size22)
                {
                    ChangeIconSize(IconSize.Size22);
                    _oUsrWcTCWOptionManager.uiIconSize = 0;
                }
                else if (ToolbarCustomize.IconSize == IconSize.Size32)
                {
                    ChangeIconSize(IconSize.Size32);
                    _oUsrWcTCWOptionManager.uiIconSize = 1;
                }
            }
        }

        public void CustomizeToolbar(object sender, System.EventArgs e)
        {
            this.RestoreToolBar(); 
        }
        /// <summary>
        /// Flips the Bold button's Checked state first and then runs the click handler. The handler
        /// reads Checked as the on/off argument, so the order of these two lines decides whether
        /// bold is applied or removed.
        /// </summary>
        public void BoldText()
        {
            this.tcwFontTBBtnBold.Checked = !this.tcwFontTBBtnBold.Checked;
            this.tcwFontTBBtnBold_Click(new Object(), new EventArgs());
        }

        /// <summary>
        /// Same toggle-then-apply sequence as BoldText, for italic.
        /// </summary>
        public void ItalicText ()
        {
            this.tcwFontTBBtnItalic.Checked = !this.tcwFontTBBtnItalic.Checked;
            this.tcwFontTBBtnItalic_Click(new Object(), new EventArgs());
        }

        /// <summary>
        /// Same toggle-then-apply sequence as BoldText, for underline.
        /// </summary>
        public void UnderlineText()
        {
            this.tcwFontTBBtnUnderline.Checked = !this.tcwFontTBBtnUnderline.Checked;
            this.tcwFontTBBtnUnderline_Click(new Object(), new EventArgs());
        }

        /// <summary>
        /// Passes the button's current Checked value to ChangeFontStyle, so the style is switched
        /// on or off to match what the button shows at the moment of the call.
        /// </summary>
        private void tcwFontTBBtnBold_Click(object sender, System.EventArgs e)
        {
            this._orichTextBoxTCEditor.ChangeFontStyle(FontStyle.Bold, tcwFontTBBtnBold.Checked);

            
        }

        private void tcwFontTBBtnItalic_Click(object sender, System.EventArgs e)
        {
            this._orichTextBoxTCEditor.ChangeFontStyle(FontStyle.Italic, tcwFontTBBtnItalic.Checked);
            
        }

        private void tcwFontTBBtnUnderline_Click(object sender, System.EventArgs e)
        {
            this._orichTextBoxTCEditor.ChangeFontStyle(FontStyle.Underline, tcwFontTBBtnUnderline.Checked);
        }

        /// <summary>
        /// Opens the dialog seeded with the current selection color and with the custom colors kept
        /// from its previous use. The color is applied to the selection only on OK. The custom
        /// palette is stored again whether or not the user confirmed.
        /// </summary>
        private void tcwFontTBBtnColor_Click(object sender, System.EventArgs e)
        {
            try
            {
                //Displays a color dialog box and set the color of the selected text to the
                //color chosen by the user.
                System.Windows.Forms.ColorDialog colorDialog1 = new ColorDialog();

                colorDialog1.AllowFullOpen = true;
                colorDialog1.ShowHelp = false;
                colorDialog1.Color = this._orichTextBoxTCEditor.SelectionColor;
                // narrCustomColors is null until the dialog has been closed once, so the first
                // dialog opens with its default custom palette.
                if (narrCustomColors != null)
                {
                    colorDialog1.CustomColors = narrCustomColors;
                }

                _bCanDisplayStatusChangeDlg = false;
                if (colorDialog1.ShowDialog() == DialogResult.OK)
                {
                    this._orichTextBoxTCEditor.SelectionColor = colorDialog1.Color;
                    // Runs only when a color was actually applied, so cancelling leaves the undo
                    // stack untouched.
                    this._orichTextBoxTCEditor.UpdateUndoStack();
                }
                _bCanDisplayStatusChangeDlg = true;
                // Keeps a copy of the palette so the next color dialog opens with the same custom
                // colors.
                narrCustomColors = (int[])colorDialog1.CustomColors.Clone();
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName,
                    "tcwFontTBBtnColor_Click", ex.Message);
                // Restores the flag if an exception was thrown after it was cleared but before it
                // could be set again.
                _bCanDisplayStatusChangeDlg = true;
            }
        }

        /// <summary>
        /// Sets left alignment on the selection and unchecks the other two alignment buttons. The
        /// clicked button's own Checked state is not set here; EditorSelectionChanged recomputes
        /// all three from the selection.
        /// </summary>
        private void tcwFontTBBtnAlignLeft_Click(object sender, System.EventArgs e)
        {
            this._orichTextBoxTCEditor.SelectionAlignment = HorizontalAlignment.Left;
            tcwFontTBBtnAlignCenter.Checked = false;
            tcwFontTBBtnAlignRight.Checked = false;
        }

        /// <summary>
        /// Center counterpart of the left alignment handler; it unchecks left and right.
        /// </summary>
        private void tcwFontTBBtnAlignCenter_Click(object sender, System.EventArgs e)
        {
            this._orichTextBoxTCEditor.SelectionAlignment = HorizontalAlignment.Center;
            tcwFontTBBtnAlignLeft.Checked = false;
            tcwFontTBBtnAlignRight.Checked = false;
        }

        /// <summary>
        /// Right counterpart of the left alignment handler; it unchecks left and center.
        /// </summary>
        private void tcwFontTBBtnAlignRight_Click(object sender, System.EventArgs e)
        {
            this._orichTextBoxTCEditor.SelectionAlignment = HorizontalAlignment.Right;

            tcwFontTBBtnAlignLeft.Checked = false;
            tcwFontTBBtnAlignCenter.Checked = false;
        }

        /// <summary>
        /// Toggles bullets from the selection's current state, so a selection reported as bulleted
        /// loses its bullets.
        /// </summary>
        private void tcwFontTBBtnBullet_Click(object sender, System.EventArgs e)
        {
            this._orichTextBoxTCEditor.SelectionBullet = !this._orichTextBoxTCEditor.SelectionBullet;
        }

        /// <summary>
        /// After CustomUndo, calls the selection handler directly so the font, alignment and
        /// cut/copy buttons reflect the restored text. The undo and redo buttons themselves are
        /// refreshed through TextChanged and SetUndoRedo.
        /// </summary>
        private void tcwEditTBBtnUndo_Click(object sender, System.EventArgs e)
        {
            this._orichTextBoxTCEditor.CustomUndo();
            TCWEditor_SelectionChanged(null, null);            
        }

        /// <summary>
        /// Redo counterpart of the undo handler, with the same refresh of the formatting buttons
        /// afterwards.
        /// </summary>
        private void tcwEditTBBtnRedo_Click(object sender, System.EventArgs e)
        {
            this._orichTextBoxTCEditor.CustomRedo();
            TCWEditor_SelectionChanged(null, null);
        }

        /// <summary>
        /// The toolbar and menu cut, copy and paste handlers call the editor's standard clipboard
        /// methods directly. Whether they are available is controlled by EditorSelectionChanged and
        /// EnableDisablePasteButton.
        /// </summary>
        private void tcwEditTBBtnCut_Click(object sender, System.EventArgs e)
        {
            this._orichTextBoxTCEditor.Cut();
        }

        private void tcwEditTBBtnCopy_Click(object sender, System.EventArgs e)
        {
            this._orichTextBoxTCEditor.Copy();
        }

        private void tcwEditTBBtnPaste_Click(object sender, System.EventArgs e)
        {
            this._orichTextBoxTCEditor.Paste();
        }

        /// <summary>
        /// Menu equivalent of the toolbar undo, doing the same work so that both entry points
        /// behave the same way.
        /// </summary>
        private void tcwEditMIUndo_Click(object sender, System.EventArgs e)
        {
            this._orichTextBoxTCEditor.CustomUndo();
            TCWEditor_SelectionChanged(null, null);
        }
        
        private void tcwEditMIRedo_Click(object sender, System.EventArgs e)
        {
            this._orichTextBoxTCEditor.CustomRedo();
            TCWEditor_SelectionChanged(null, null);
        }
        
        private void tcwEditMICut_Click(object sender, System.EventArgs e)
        {
            this._orichTextBoxTCEditor.Cut();
        }
        
        private void tcwEditMICopy_Click(object sender, System.EventArgs e)
        {
            this._orichTextBoxTCEditor.Copy();
        }
        
        private void tcwEditMIPaste_Click(object sender, System.EventArgs e)
        {            
            this._orichTextBoxTCEditor.Paste();
        }

        /// <summary>
        /// Reading TCWFileToolbarVisibleStatus flips the stored option and returns the new
        /// visibility. The menu check mark and the toolbar both follow that value, so each click
        /// alternates between showing and hiding.
        /// </summary>
        private void tcwViewMITBFile_Click(object sender, System.EventArgs e)
        {
            bool show = TCWFileToolbarVisibleStatus;

            tcwViewMITBFile.Checked = show;
            tcwFileToolbar.Visible = show;
        }

        /// <summary>
        /// This getter has a side effect: every read toggles clsTbFile.uiEnabled between 0 and 1
        /// and returns true only when it switches the toolbar on. For example, a value of 0 becomes
        /// 1 and returns true, and the next read sets it to 0 and returns false. Any nonzero value
        /// counts as enabled.
        /// </summary>
        public bool TCWFileToolbarVisibleStatus
        {
            get
            {
                if (_oUsrWcTCWOptionManager.clsTbFile.uiEnabled == 0)
                {
                    // When the toolbar is being shown, it is moved to the left edge (x = 0) of its
                    // current row before it becomes visible.
                    this.tcwFileToolbar.Location = new System.Drawing.Point(0, this.tcwFileToolbar.Location.Y);
                    _oUsrWcTCWOptionManager.clsTbFile.uiEnabled = 1;
                    return true;
                }
                else
                {
                    _oUsrWcTCWOptionManager.clsTbFile.uiEnabled = 0;
                    return false;
                }
            }
        }

        private void tcwViewMITBEdit_Click(object sender, System.EventArgs e)
        {
            // The initial true is always overwritten by the property read on the next line, which
            // also flips the stored option.
            bool show = true;
            show = TCWEditToolbarVisibleStatus;            
            tcwViewMITBEdit.Checked = show;
            tcwEditToolbar.Visible = show;
        }

        /// <summary>
        /// Same toggle-on-read pattern as the file toolbar, using clsTbEdit.uiEnabled and resetting
        /// the edit toolbar to x = 0 when it is shown.
        /// </summary>
        public bool TCWEditToolbarVisibleStatus
        {
            get
            {
                if (_oUsrWcTCWOptionManager.clsTbEdit.uiEnabled == 0)
                {
                    this.tcwEditToolbar.Location = new System.Drawing.Point(0, this.tcwEditToolbar.Location.Y);
                    _oUsrWcTCWOptionManager.clsTbEdit.uiEnabled = 1;
                    return true;
                }
                else
                {
                    _oUsrWcTCWOptionManager.clsTbEdit.uiEnabled = 0;
                    return false;
                }
            }
        }

        private void tcwViewMITBDictation_Click(object sender, System.EventArgs e)
        {
            bool show = true;
            show = TCWDictationToolbarVisibleStatus;
            tcwViewMITBDictation.Checked = show;
            tcwDictationToolbar.Visible = show;
        }

        /// <summary>
        /// Same toggle-on-read pattern, using clsTbDictation.uiEnabled for the dictation toolbar.
        /// </summary>
        public bool TCWDictationToolbarVisibleStatus
        {
            get
            {
                if (_oUsrWcTCWOptionManager.clsTbDictation.uiEnabled == 0)
                {
                    this.tcwDictationToolbar.Location = new System.Drawing.Point(0, this.tcwDictationToolbar.Location.Y);
                    _oUsrWcTCWOptionManager.clsTbDictation.uiEnabled = 1;
                    return true;
                }
                else
                {
                    _oUsrWcTCWOptionManager.clsTbDictation.uiEnabled = 0;
                    return false;
                }
            }
        }

        private void tcwViewMITBVoiceInformation_Click(object sender, System.EventArgs e)
        {
            bool show = true;
            show = TCWVoiceInfoToolbarVisibleStatus;            
            tcwViewMITBVoiceInformation.Checked = show;
            tcwVoiceInfoToolbar.Visible = show;
        }

        /// <summary>
        /// Same toggle-on-read pattern, using clsTbVoiceInfo.uiEnabled for the voice information
        /// toolbar.
        /// </summary>
        public bool TCWVoiceInfoToolbarVisibleStatus
        {
            get
            {
                if (_oUsrWcTCWOptionManager.clsTbVoiceInfo.uiEnabled == 0)
                {
                    this.tcwVoiceInfoToolbar.Location = new System.Drawing.Point(0, this.tcwVoiceInfoToolbar.Location.Y);
                    _oUsrWcTCWOptionManager.clsTbVoiceInfo.uiEnabled = 1;
                    return true;
                }
                else
                {
                    _oUsrWcTCWOptionManager.clsTbVoiceInfo.uiEnabled = 0;
                    return false;
                }
            }
        }

        private void tcwViewMIStatusBar_Click(object sender, System.EventArgs e)
        {
            bool show = true;
            show = TCWStatusbarVisibleStatus;            
            tcwViewMIStatusBar.Checked = show;
            tcwStatusbarMainWnd.Visible = show;
        }

        /// <summary>
        /// Toggles uiStatusBar on every read and returns true when turning the status bar on.
        /// Unlike the toolbar properties, it does not reposition anything.
        /// </summary>
        public bool TCWStatusbarVisibleStatus
        {
            get
            {
                if (_oUsrWcTCWOptionManager.uiStatusBar == 0)
                {
                    _oUsrWcTCWOptionManager.uiStatusBar = 1;
                    return true;
                }
                else
                {
                    _oUsrWcTCWOptionManager.uiStatusBar = 0;
                    return false;
                }
            }
        }
        /// <summary>
        /// Currently does nothing when the menu item is clicked.
        /// </summary>
        private void tcwVoiceInfoMIInformationWindow_Click(object sender, System.EventArgs e)
        {
            
        }

        private void tcwFileMIPrint_Click(object sender, System.EventArgs e)
        {
            DoPrint();
        }

        /// <summary>
        /// Returns the printer settings' IsValid flag. Any exception while querying the printer is
        /// logged and reported as an invalid printer.
        /// </summary>
        private bool IsValidPrinter()
        {
            try
            {
                return printDocument.PrinterSettings.IsValid;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName,
                    "IsValidPrinter", ex.Message);
            }
            return false;
        }
        
        /// <summary>
        /// Creates a new preview dialog on every call, so its Document is always null at the check
        /// below and is always set to printDocument. If the printer is invalid, an error box is
        /// shown and the method returns before any preview.
        /// </summary>
        private void ShowPrintPreview()
        {
            try
            {
                printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
                if (IsValidPrinter() == false)
                {
                    _bCanDisplayStatusChangeDlg = false;
                    MessageBox.Show("Invalid printer settings", _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _bCanDisplayStatusChangeDlg = true;
                    return;
                }


                if (printPreviewDialog.Document == null)
                {
                    printPreviewDialog.Document = printDocument;
                }
                _bCanDisplayStatusChangeDlg = false;
                printPreviewDialog.ShowDialog(this);
                _bCanDisplayStatusChangeDlg = true;
            }
            catch (Exception pex)
            {
                // Only an InvalidPrinterException is shown to the user; every other failure is
                // logged only.
                if (pex is InvalidPrinterException)
                {
                    VRLog.Output(VRLog.LogType.Error, ModuleName,
                        "ShowPrintPreview", pex.Message);
                    _bCanDisplayStatusChangeDlg = false;
                    MessageBox.Show(pex.Message, _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _bCanDisplayStatusChangeDlg = true;
                }
                else
                {
                    VRLog.Output(VRLog.LogType.Error, ModuleName,
                        "ShowPrintPreview", pex.Message);
                }
            }
            // Final reset so the flag ends up true on every path, including early returns and
            // caught exceptions.
            _bCanDisplayStatusChangeDlg = true;
        }

        /// <summary>
        /// Shows the print dialog and prints only on OK. The pages themselves are produced by
        /// printDocument_BeginPrint and printDocument_PrintPage.
        /// </summary>
        private void DoPrint()
        {
            try
            {
                _bCanDisplayStatusChangeDlg = false;
                if (printDialog.ShowDialog(this) == DialogResult.OK)
                {
                    printDocument.Print();
                }
                _bCanDisplayStatusChangeDlg = true;
            }
            catch (Exception pex)
            {
                if (pex is InvalidPrinterException)
                {
                    VRLog.Output(VRLog.LogType.Error, ModuleName,
                        "DoPrint", pex.Message);
                    _bCanDisplayStatusChangeDlg = false;
                    MessageBox.Show(pex.Message, _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _bCanDisplayStatusChangeDlg = true;
                }
                else
                {
                    VRLog.Output(VRLog.LogType.Error, ModuleName,
                        "DoPrint", pex.Message);
                }
            }
            _bCanDisplayStatusChangeDlg = true;
        }

        private void tcwFileMIPrintPreview_Click(object sender, System.EventArgs e)
        {
            ShowPrintPreview();
        }

        private void tcwFileTBBtnPrint_Click(object sender, System.EventArgs e)
        {
            DoPrint();
        }
        
        private void tcwFileTBBtnPrintPreview_Click(object sender, System.EventArgs e)
        {
            ShowPrintPreview();
        }

        private void tcwFileTBBtnCancel_Click(object sender, System.EventArgs e)
        {
            Cancel();
        }

        /// <summary>
        /// On close, deletes the temporary files if oFileOperations exists. It then calls
        /// ChangeClipboardChain with nextClipboardViewer so the viewers after this window stay
        /// linked once it leaves the chain. Failures are logged and do not stop the close.
        /// </summary>
        private void TEWMainWnd_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (oFileOperations != null)
                {
                    oFileOperations.ClearAllTempFiles();
                }
                
                NativeMethods.ChangeClipboardChain(this.Handle, nextClipboardViewer);
            }
            catch(Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName,
                    "TEWMainWnd_FormClosed", ex.Message);
            }
        }

        private void TCWEditor_SelectionChanged(object sender, System.EventArgs e)
        {
            EditorSelectionChanged();
        }

        /// <summary>
        /// Refreshes the undo and redo states on every text change. Copy to clipboard is enabled
        /// only while the editor holds some text: an empty document disables both the menu item and
        /// the toolbar button.
        /// </summary>
        private void TCWEditor_TextChanged(object sender, System.EventArgs e)
        {
            SetUndoRedo();
            this.tcwFileMICopyToClipboard.Enabled = (this._orichTextBoxTCEditor.Text != string.Empty );
            this.tcwFileTBBtnCopyToClipboard.Enabled = this.tcwFileMICopyToClipboard.Enabled; 
        }

        /// <summary>
        /// Returns early once the document is finished, so text changes cannot re-enable undo and
        /// redo after they have been disabled. Otherwise each button and its menu item mirror
        /// CanUndo and CanRedo.
        /// </summary>
        private void SetUndoRedo()
        {
           
            if (_bStatusFinished == true)
            {
                return;
            }
            this.tcwEditTBBtnUndo.Enabled = this._orichTextBoxTCEditor.CanUndo;
            this.tcwEditMIUndo.Enabled = this.tcwEditTBBtnUndo.Enabled;
            this.tcwEditTBBtnRedo.Enabled = this._orichTextBoxTCEditor.CanRedo;
            this.tcwEditMIRedo.Enabled = this.tcwEditTBBtnRedo.Enabled;
        }

        /// <summary>
        /// Mirrors the selection's formatting onto the font, alignment, bullet, cut and copy
        /// controls. RichTextBox.SelectionFont is null when the selection mixes fonts. In that case
        /// the name box is cleared, and the bold, italic, underline and size values are taken from
        /// GetFontProperties instead.
        /// </summary>
        private void EditorSelectionChanged()
        {
            try
            {
                if (this._bWindowInitialized == false)      // need so as to call when window is being Initialized
                    return;

                if (this._orichTextBoxTCEditor.SelectionFont != null)
                {
                    selFont = this._orichTextBoxTCEditor.SelectionFont;

                    tcwFontTBCmbFontName.Text = selFont.FontFamily.Name;

                    float fontsize = selFont.Size;
                    // A size of exactly 13 is shown as an empty size box; any other size is shown
                    // as text, for example 10.5 becomes "10.5".
                    if (fontsize != 13)
                        this.tcwFontTBCmbFontSize.Text = fontsize.ToString();
                    else
                        this.tcwFontTBCmbFontSize.Text = "";

                    tcwFontTBBtnBold.Checked = selFont.Bold;
                    tcwFontTBBtnUnderline.Checked = selFont.Underline;
                    tcwFontTBBtnItalic.Checked = selFont.Italic;

                }
                else
                {
                    tcwFontTBCmbFontName.Text = "";

                    string sFontSize = "";
                    bool bBold = false;
                    bool bItalic = false;
                    bool bUnderline = false;
                    _orichTextBoxTCEditor.GetFontProperties(ref bBold, ref bItalic, ref bUnderline, ref sFontSize);
                    this.tcwFontTBCmbFontSize.Text = sFontSize;
                    tcwFontTBBtnBold.Checked = bBold;
                    tcwFontTBBtnUnderline.Checked = bUnderline;
                    tcwFontTBBtnItalic.Checked = bItalic;
                }

                tcwFontTBBtnBullet.Checked = this._orichTextBoxTCEditor.SelectionBullet;

                selAlign = this._orichTextBoxTCEditor.SelectionAlignment;
                // \qr and \qc are the RTF paragraph control words for right and centered
                // alignment. If the selected RTF contains either one while SelectionAlignment
                // reports Left, the code treats the selection as mixed and clears all three
                // alignment buttons. Otherwise exactly one button is checked to match the
                // alignment.
                if (this._orichTextBoxTCEditor.SelectedRtf.Contains(@"\qr") ||
                    this._orichTextBoxTCEditor.SelectedRtf.Contains(@"\qc"))
                {
                    if (this._orichTextBoxTCEditor.SelectionAlignment == HorizontalAlignment.Left)
                    {
                        tcwFontTBBtnAlignCenter.Checked = false;
                        tcwFontTBBtnAlignLeft.Checked = false;
                        tcwFontTBBtnAlignRight.Checked = false;
                    }
                    else
                    {
                        tcwFontTBBtnAlignCenter.Checked = (selAlign == HorizontalAlignment.Center);
                        tcwFontTBBtnAlignLeft.Checked = (selAlign == HorizontalAlignment.Left);
                        tcwFontTBBtnAlignRight.Checked = (selAlign == HorizontalAlignment.Right);
                    }
                }
                else
                {
                    tcwFontTBBtnAlignCenter.Checked = (selAlign == HorizontalAlignment.Center);
                    tcwFontTBBtnAlignLeft.Checked = (selAlign == HorizontalAlignment.Left);
                    tcwFontTBBtnAlignRight.Checked = (selAlign == HorizontalAlignment.Right);
                }

                // Cut and copy are enabled only when text is selected, the document is not
                // finished and editing is allowed. Paste is handled separately, from clipboard
                // changes in EnableDisablePasteButton.
                bool bEnableEditActions = ((this._orichTextBoxTCEditor.SelectedText != string.Empty) && (this._bStatusFinished == false
                    && _bEditingAllowed == true));

                this.tcwEditTBBtnCut.Enabled = bEnableEditActions;
                this.tcwEditMICut.Enabled = bEnableEditActions;
                this.tcwEditTBBtnCopy.Enabled = bEnableEditActions;
                this.tcwEditMICopy.Enabled = bEnableEditActions;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName,
                    "EditorSelectionChanged", ex.Message);
            }
        }
        /// <summary>
        /// Takes part in the clipboard viewer chain. WM_DRAWCLIPBOARD means the clipboard content
        /// changed: the paste buttons are refreshed and the message is passed on to the next
        /// viewer. Neither clipboard message reaches base.WndProc; all other messages do.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch ((int)m.Msg)
            {
                case NativeMethods.WM_DRAWCLIPBOARD:
                    EnableDisablePasteButton();
                    NativeMethods.SendMessage(nextClipboardViewer, m.Msg, (int)m.WParam, m.LParam);
                    break;
                // If the window being removed is this window's direct successor, LParam (the
                // successor that follows it) becomes the new next viewer. Otherwise the notice is
                // forwarded down the chain.
                case NativeMethods.WM_CHANGECBCHAIN:
                    if (m.WParam == nextClipboardViewer)
                        nextClipboardViewer = m.LParam;
                    else
                        NativeMethods.SendMessage(nextClipboardViewer, m.Msg, m.WParam, m.LParam);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
        /// <summary>
        /// Does nothing once the document is finished or editing is not allowed, so paste stays
        /// disabled in those states. Otherwise paste is enabled when the clipboard holds RTF, text,
        /// bitmap or TIFF data.
        /// </summary>
        private void EnableDisablePasteButton()
        {
            try
            {
                if ((_bStatusFinished == true) || (_bEditingAllowed == false))
                { return; }

                // The new DataObject is immediately replaced by the clipboard's own data object on
                // the next line.
                System.Windows.Forms.IDataObject data = new System.Windows.Forms.DataObject();
                data = System.Windows.Forms.Clipboard.GetDataObject();
                bool bDataPresent = data.GetDataPresent(DataFormats.Rtf)
                    || data.GetDataPresent(DataFormats.Text)
                    || data.GetDataPresent(DataFormats.Bitmap)
                    || data.GetDataPresent(DataFormats.Tiff);
                this.tcwEditTBBtnPaste.Enabled = bDataPresent;
                this.tcwEditMIPaste.Enabled = bDataPresent;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName,
                    "EnableDisablePasteButton", ex.Message);
            }            
        }

        /// <summary>
        /// Makes the editor read-only and switches off its shortcuts and key processing. It then
        /// disables the save, pending, finished, edit, speaker and formatting controls. Later
        /// events can re-enable undo, redo and paste only where the _bStatusFinished and
        /// _bEditingAllowed checks in SetUndoRedo and EnableDisablePasteButton do not block them.
        /// </summary>
        private void DisableControls()
        {
            try
            {
                this._orichTextBoxTCEditor.ReadOnly = true;
                this._orichTextBoxTCEditor.ShortcutsEnabled = false;
                this._orichTextBoxTCEditor.RichTextContent.DisableKeyInputProcessing = true;
                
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

                this.tcwDictationMISpeaker.Enabled = false;
                this.tcwDictationTBBtnSelectSpeaker.Enabled = false;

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
                VRLog.Output(VRLog.LogType.Error, ModuleName,
                    "DisableControls", ex.Message);
            }
        }

        /// <summary>
        /// Resets the character position to 0 at the start of every print job or preview, so each
        /// run starts again from the beginning of the text.
        /// </summary>
        private void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            checkPrint = 0;
        }

        /// <summary>
        /// The editor's Print renders a page starting at checkPrint and returns the index of the
        /// first character that did not fit. More pages are requested while that index is below
        /// TextLength. For example, with TextLength 5000 and a first page returning 2100, a second
        /// page starts at 2100.
        /// </summary>
        private void printDocument_PrintPage(System.Object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            checkPrint = this._orichTextBoxTCEditor.Print(checkPrint,
                this._orichTextBoxTCEditor.TextLength, e);

            // Check for more pages

            if (checkPrint < this._orichTextBoxTCEditor.TextLength)
            {
                e.HasMorePages = true;
            }
            else
                e.HasMorePages = false;
        }
        /// <summary>
        /// Handles Undo, Redo and Find requests coming from the edit operations object. Undo and
        /// Redo are ignored once the document is finished. The method returns true in every case,
        /// including after a logged exception.
        /// </summary>
        private bool oEditOperations_OnEdit(EditorOperation action)
        {
            try
            {
                if (action == EditorOperation.Undo)
                {
                    if (_bStatusFinished == true)
                        return true;

                    this._orichTextBoxTCEditor.CustomUndo();
                    // A successful undo always leaves something to redo, so redo is enabled
                    // without checking. Undo stays enabled only while CanUndo is still true.
                    this.tcwEditTBBtnRedo.Enabled = true;
                    this.tcwEditMIRedo.Enabled = true;
                    if (this._orichTextBoxTCEditor.CanUndo == false)
                    {
                        this.tcwEditTBBtnUndo.Enabled = false;
                        this.tcwEditMIUndo.Enabled = false;
                    }
                    else
                    {
                        this.tcwEditTBBtnUndo.Enabled = true;
                        this.tcwEditMIUndo.Enabled = true;
                    }
                    TCWEditor_SelectionChanged(null, null);
                }
                else if (action == EditorOperation.Redo)
                {
                    if (_bStatusFinished == true)
                        return true;

                    this._orichTextBoxTCEditor.CustomRedo();
                    // Mirror image of the undo case: after a redo, undo is always enabled and redo
                    // follows CanRedo.
                    this.tcwEditTBBtnUndo.Enabled = true;
                    this.tcwEditMIUndo.Enabled = true;
                    if (this._orichTextBoxTCEditor.CanRedo == false)
                    {
                        this.tcwEditTBBtnRedo.Enabled = false;
                        this.tcwEditMIRedo.Enabled = false;
                    }
                    else
                    {
                        this.tcwEditTBBtnRedo.Enabled = true;
                        this.tcwEditMIRedo.Enabled = true;
                    }
                    TCWEditor_SelectionChanged(null, null);
                }
                else if (action == EditorOperation.Find)
                {
                    this.ShowFindWindow();
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName,
                    "EnableDisableControls", ex.Message);
            }           
            return true;
        }

        /// <summary>
        /// Deletes both the target file and DocumentSavePathWithoutTimeData, then saves the editor
        /// content unless bCheckEmptyDocument is set and the editor is empty. Insertheader then
        /// writes DocumentSavePathWithoutTimeData. When no content was saved, that file is copied
        /// to the target path. Returns false after logging any exception.
        /// </summary>
        private bool SaveEditorContent(string sDocumentsavePath, bool bCheckEmptyDocument)
        {
            try
            {
                //if file already exist, delete it
                if (File.Exists(sDocumentsavePath))
                    File.Delete(sDocumentsavePath);

                // Removed beforehand so Insertheader starts from a fresh file.
                if (File.Exists(oFileOperations.DocumentSavePathWithoutTimeData))
                    File.Delete(oFileOperations.DocumentSavePathWithoutTimeData);

                // When bCheckEmptyDocument is false, the content is saved with SaveData even if
                // the editor is empty. When it is true, SaveDataEx is used for non-empty content.
                // For example, with the flag set and empty text, nothing is saved here and the
                // header file is copied instead.
                bool bCheckForEmptyContent = true;
                if (bCheckEmptyDocument)
                {
                    bCheckForEmptyContent = (_orichTextBoxTCEditor.Text != String.Empty);
                }                

                //content exist, so save it
                if (bCheckForEmptyContent)
                {
                    if (bCheckEmptyDocument)
                    {
                        _orichTextBoxTCEditor.SaveDataEx(sDocumentsavePath);
                    }
                    else
                    {
                        _orichTextBoxTCEditor.SaveData(sDocumentsavePath);
                    }                    
                }

                // Inserting the header
                _orichTextBoxTCEditor.Insertheader(oFileOperations.DocumentSavePathWithoutTimeData);
                //In empty file according condition there will be no data to save
                //instead copying the data

                if(bCheckForEmptyContent == false)
                {
                    // File.Copy does not overwrite an existing file; the target was deleted at the
                    // start, so this copy can create it.
                    System.IO.File.Copy(oFileOperations.DocumentSavePathWithoutTimeData, sDocumentsavePath);
                }
            }
            catch (IOException ioex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName,
                    "SaveEditorContent", ioex.Message);
                return false;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName,
                    "SaveEditorContent", ex.Message);
                return false;
            }

            return true;
        }

        private void tcwFileMICancel_Click(object sender, System.EventArgs e)
        {
            Cancel();
        }
        private void tcwFileMIPending_Click(object sender, System.EventArgs e)
        {
            Pending();
        }

        private void tcwFileTBBtnPending_Click(object sender, System.EventArgs e)
        {
            Pending();
        }

        private void tcwFileMISave_Click(object sender, System.EventArgs e)
        {
            SaveTranscript();
        }

        private void tcwFileTBBtnSave_Click(object sender, System.EventArgs e)
        {
            SaveTranscript();
        }

        /// <summary>
        /// Saves through oFileOperations.Save(false) and shows the glossary error string in a
        /// message box when the save reports failure. The window stays open either way.
        /// </summary>
        private void SaveTranscript()
        {
            if (oFileOperations.Save(false) == false)
            {
                MessageBox.Show(Glossary.GetString(3269),
                                _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tcwFileMIFinished_Click(object sender, System.EventArgs e)
        {
            Finished();
        }

        private void tcwFileTBBtnFinished_Click(object sender, System.EventArgs e)
        {
            Finished();
        }

        /// <summary>
        /// Any property change reported by the voice recognition events updates the window title.
        /// </summary>
        private void vrEventOperation_PropertyChangeNotify()
        {
            UpdateAppTitle();
        }

        /// <summary>
        /// Only foot switch connection changes affect this window; events from other device types
        /// are ignored.
        /// </summary>
        private void vrEventOperation_DeviceConnectionNotify(DeviceTypeKind deviceType, DeviceController.DeviceConnectEvent connectEvent)
        {
            if (deviceType == DeviceTypeKind.FootSwitch)
            {
                ShowFootSwitchImage();
            }
        }

        private void ShowFootSwitchImage()
        {
            //if foot switch is not connected, it will be hidden
            //otherwise at start of dictation it will be displayed
            tcwSLFootSwitch.Visible = VoiceRecognitionEventOperation.CheckFootSwitch();
        }

        /// <summary>
        /// Ignores button events while a modal dialog has cleared _bCanDisplayStatusChangeDlg, and
        /// always ignores them in the MoRecorder module. For a foot switch, PlayStopToggle is never
        /// dispatched from here. A push of any other command on ButtonType runs the push action.
        /// Every other combination, such as a release, runs the release action.
        /// </summary>
        private void vrEventOperation_ButtonEventNotify(DeviceTypeKind deviceType, ButtonType buttonType, ButtonNotifyEventKind buttonEvent, uint commandType)
        {
            if (_bCanDisplayStatusChangeDlg == false)
            {
                return;
            }

            if (_oModuleType == ModuleType.MoRecorder)
            {
                return;
            }

            // commandType is cast without a range check, so a value outside the defined
            // PedalCommand values passes through and reaches the release action.
            PedalCommand command = (PedalCommand)((int)commandType);
            if (deviceType == DeviceTypeKind.FootSwitch)
            {
                if (command == PedalCommand.PlayStopToggle)
                {
                    if (buttonType == ButtonType.ButtonType)
                    {
                        //not need to press, as automatically switches

                        return;
                    }
                }
                else if (buttonType == ButtonType.ButtonType && buttonEvent == ButtonNotifyEventKind.PushButton)
                {
                    ExecuteFootSwitchActionOnPush(command);
                }
                else
                {
                    ExecuteFootSwitchActionOnRelease(command);
                }
            }
        }

        /// <summary>
        /// Runs a device operation only when a hotkey has been set; otherwise nothing happens.
        /// </summary>
        private void ProcessDeviceOperation()
        {
            if (hotkey != null)
            {
                VRMDeviceOperation oOperation = new VRMDeviceOperation();
                oOperation.HotKey = hotkey;

                oOperation.Process();
            }
        }

        /// <summary>
        /// Closes at once when the document is finished or unmodified, unless the cancel came from
        /// the dictation file operation window. Otherwise oFileOperations.Cancel decides, and
        /// bFinishFlg is set and the window closes only when it returns true. The flag is set again
        /// before Close and once more at the end for the path where nothing closes.
        /// </summary>
        public void Cancel()
        {
            try
            {
                _bCanDisplayStatusChangeDlg = false;
                //Close directly unless the document was modified or cancel was pressed from dictation file operation window
                if (((_bStatusFinished == true) || (_orichTextBoxTCEditor.Modified == false))
                    && (CancelFromOperateDictationFile == false))
                {
                    _bCanDisplayStatusChangeDlg = true;
                    Close();
                }
                else if (oFileOperations.Cancel(this))
                {
                    bFinishFlg = true;
                    _bCanDisplayStatusChangeDlg = true;
                    Close();
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName,
                    "Cancel", ex.Message);
            }
            _bCanDisplayStatusChangeDlg = true;
        }

        /// <summary>
        /// Interprets the result of oFileOperations.Finished. 1 means saved: the status becomes
        /// Received, bFinishFlg is set and the window closes. 0 marks the finish as cancelled
        /// through CancellFinish. 2 shows the glossary error message. Any other value changes
        /// nothing.
        /// </summary>
        public void Finished()
        {
            try
            {
                _bCanDisplayStatusChangeDlg = false;
                int iSaveStatus = oFileOperations.Finished(this);
                if (iSaveStatus == 1)
                {
                    DictationStatus = DSS.DictationStatus.Received;
                    bFinishFlg = true;
                    _bCanDisplayStatusChangeDlg = true;
                    Close();
                }
                else if (iSaveStatus == 0)
                {
                    //cancelled in save dialog/messagebox
                    CancellFinish = true;
                }
                else if (iSaveStatus == 2)
                {
                    MessageBox.Show(Glossary.GetString(3269),
                                    _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception fex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName,
                    "Finished", fex.Message);
            }
            _bCanDisplayStatusChangeDlg = true;
        }

        /// <summary>
        /// On success, sets the Pending status, sets bFinishFlg and closes; on failure, shows the
        /// glossary error message. Unlike Cancel and Finished, it does not change
        /// _bCanDisplayStatusChangeDlg around its message box.
        /// </summary>
        public void Pending()
        {
            try
            {
                if (oFileOperations.Pending())
                {
                    DictationStatus = DSS.DictationStatus.Pending;                    
                    bFinishFlg = true;
                    Close();
                }
                else
                {                    
                    MessageBox.Show(Glossary.GetString(3269),
                                    _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }               
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName,
                    "Pending", ex.Message);
            }
        }
        /// <summary>
        /// Runs only when the saved document is not in use by another process. It strips empty
        /// bookmarks from that file, and if the file still exists afterwards, passes it to
        /// VREventOperation.SaveDocument. Any failure is logged and the method returns normally.
        /// </summary>
        private void RemoveEmptyBookmarks()
        {
            try
            {
                if (IsFileBeingUsedByAnotherProcess(oFileOperations.DocumentSavePath) == false)
                {
                    _orichTextBoxTCEditor.RemoveEmptyBookmarksFromFile(oFileOperations.DocumentSavePath);
                    if (File.Exists(oFileOperations.DocumentSavePath))
                    {
                        oFileOperations.VREventOperation.SaveDocument(oFileOperations.DocumentSavePath);
                    }
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName,
                    "RemoveEmptyBookmarks", ex.Message);
            }
        }
    }
}
