/*
 * Rebuilds the five toolbars of the main window (file, edit, voice info, dictation and font) from
 * the visibility and order values stored in _oUsrWcTCWOptionManager. It also keeps each toolbar's
 * right-click menu check marks in step with those values. RestoreToolBar walks every toolbar item,
 * collects the visible ones with their saved order in one shared list, and passes that list to
 * CommonMethods.RealizeToolButton once per toolbar. Toolbars left with no items are then sized by
 * hand. The context-menu handlers turn a clicked menu item into its position. The MuchTB methods
 * then either remove the button and reload settings, or write a new visible state with an
 * end-of-toolbar order, and both paths finish by calling RestoreToolBar again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using DSS.GUIControlLib;


namespace BririRa
{
    /// <summary>
    /// TCWMainWnd에 UI 관련 함수를 추가
    /// </summary>
    public partial class TEWMainWnd : Form
    {
        #region ToolBar
        /// <summary>
        /// tool bar를 복구한다.
        /// </summary>
        public void RestoreToolBar()
        {
            try
            {
                // Every visibility and order value read below comes from the option manager, so
                // without it nothing can be restored. The method logs the problem and leaves all
                // toolbars exactly as they are.
                if (_oUsrWcTCWOptionManager == null)
                {
                    Log.Output(Log.LogType.Error, ModuleName, "RestoreToolBar", "UsrWcTCWOptionManager instance is null");
                    return;
                }

                // One list serves all five toolbars. Visible items are added with their stored
                // order, the list is handed to RealizeToolButton for one toolbar, and it is
                // cleared before the next toolbar starts.
                List<ToolStripItem> bindItems = new List<ToolStripItem>();

                #region FileToolbar
                // CopyToClipboard
                if (_oUsrWcTCWOptionManager.clsTbFile.uiCopyToClipboard == (uint)TOOLBARVISIBLE.Visible)
                {
                    // Only a value equal to TOOLBARVISIBLE.Visible shows the button; any other
                    // stored value takes the else branch and hides it. The check mark at context
                    // menu position 0 mirrors the choice, so the file menu's item positions must
                    // stay in the same order as these blocks.
                    tcwFileTBBtnCopyToClipboard.Visible = true;
                    // SetToolButtonIndex receives the shared list, the button and its saved order.
                    // Hidden buttons never reach this call, so only visible ones take part in
                    // RealizeToolButton for this toolbar.
                    CommonMethods.SetToolButtonIndex(bindItems, tcwFileTBBtnCopyToClipboard, _oUsrWcTCWOptionManager.clsTbFile.uiCopyToClipboardOrder);
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[0]).Checked = true;
                }
                else
                {
                    // Hiding also clears the matching menu check, so the menu shows the state
                    // restored here rather than the last click.
                    tcwFileTBBtnCopyToClipboard.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[0]).Checked = false;
                }

                // Save
                if (_oUsrWcTCWOptionManager.clsTbFile.uiSave == (uint)TOOLBARVISIBLE.Visible)
                {
                    // Save sits at menu position 1. Case 1 in MuchTBFile writes the same two
                    // fields, uiSave and uiSaveOrder, that are read here.
                    tcwFileTBBtnSave.Visible = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwFileTBBtnSave, _oUsrWcTCWOptionManager.clsTbFile.uiSaveOrder);
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[1]).Checked = true;
                }
                else
                {
                    tcwFileTBBtnSave.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[1]).Checked = false;
                }

                // Finished
                if (_oUsrWcTCWOptionManager.clsTbFile.uiFinished == (uint)TOOLBARVISIBLE.Visible)
                {
                    // Finished uses menu position 2 and case 2 in MuchTBFile. The order value
                    // stored there is the one passed on to SetToolButtonIndex here.
                    tcwFileTBBtnFinished.Visible = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwFileTBBtnFinished, _oUsrWcTCWOptionManager.clsTbFile.uiFinishedOrder);
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[2]).Checked = true;
                }
                else
                {
                    tcwFileTBBtnFinished.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[2]).Checked = false;
                }

                // Pending
                if (_oUsrWcTCWOptionManager.clsTbFile.uiPending == (uint)TOOLBARVISIBLE.Visible)
                {
                    // Pending uses menu position 3 and case 3 in MuchTBFile.
                    tcwFileTBBtnPending.Visible = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwFileTBBtnPending, _oUsrWcTCWOptionManager.clsTbFile.uiPendingOrder);
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[3]).Checked = true;
                }
                else
                {
                    tcwFileTBBtnPending.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[3]).Checked = false;
                }

                // Print
                if (_oUsrWcTCWOptionManager.clsTbFile.uiPrint == (uint)TOOLBARVISIBLE.Visible)
                {
                    // Print uses menu position 4. Here the check mark is set before the order is
                    // registered, but the same three steps happen as in the blocks above.
                    tcwFileTBBtnPrint.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[4]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwFileTBBtnPrint, _oUsrWcTCWOptionManager.clsTbFile.uiPrintOrder);
                }
                else
                {
                    tcwFileTBBtnPrint.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[4]).Checked = false;
                }

                //PrintPreview
                if (_oUsrWcTCWOptionManager.clsTbFile.uiPrintPreview == (uint)TOOLBARVISIBLE.Visible)
                {
                    // PrintPreview uses menu position 5 and case 5 in MuchTBFile.
                    tcwFileTBBtnPrintPreview.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[5]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwFileTBBtnPrintPreview, _oUsrWcTCWOptionManager.clsTbFile.uiPrintPreviewOrder);
                }
                else
                {
                    tcwFileTBBtnPrintPreview.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[5]).Checked = false;
                }

                // Cancel
                if (_oUsrWcTCWOptionManager.clsTbFile.uiCancel == (uint)TOOLBARVISIBLE.Visible)
                {
                    // Cancel is the last file entry, at position 6. The file context menu must
                    // therefore hold at least seven items; otherwise the indexed lookup throws and
                    // the catch at the end stops the whole restore.
                    tcwFileTBBtnCancel.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[6]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwFileTBBtnCancel, _oUsrWcTCWOptionManager.clsTbFile.uiCancelOrder);
                }
                else
                {
                    tcwFileTBBtnCancel.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[6]).Checked = false;
                }
                // Applies the collected file buttons to tcwFileToolbar. It must run before
                // bindItems is cleared and before the Items.Count checks further down, which read
                // the toolbar as it stands after this call.
                CommonMethods.RealizeToolButton(bindItems, tcwFileToolbar);
                // Clearing keeps the file buttons out of the list built for the edit toolbar.
                bindItems.Clear();
                #endregion FileToolbar

                #region EditToolbar
                // Undo
                if (_oUsrWcTCWOptionManager.clsTbEdit.uiUndo == (uint)TOOLBARVISIBLE.Visible)
                {
                    // The edit toolbar follows the same pattern. Undo, Redo, Cut, Copy, Paste and
                    // Find sit at menu positions 0 to 5, matching cases 0 to 5 in MuchTBEdit.
                    tcwEditTBBtnUndo.Visible = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwEditTBBtnUndo, _oUsrWcTCWOptionManager.clsTbEdit.uiUndoOrder);
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[0]).Checked = true;
                }
                else
                {
                    tcwEditTBBtnUndo.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[0]).Checked = false;
                }

                // Redo
                if (_oUsrWcTCWOptionManager.clsTbEdit.uiRedo == (uint)TOOLBARVISIBLE.Visible)
                {
                    // Redo uses menu position 1 and case 1 in MuchTBEdit.
                    tcwEditTBBtnRedo.Visible = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwEditTBBtnRedo, _oUsrWcTCWOptionManager.clsTbEdit.uiRedoOrder);
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[1]).Checked = true;
                }
                else
                {
                    tcwEditTBBtnRedo.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[1]).Checked = false;
                }

                // Cut
                if (_oUsrWcTCWOptionManager.clsTbEdit.uiCut == (uint)TOOLBARVISIBLE.Visible)
                {
                    // Cut uses menu position 2 and case 2 in MuchTBEdit.
                    tcwEditTBBtnCut.Visible = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwEditTBBtnCut, _oUsrWcTCWOptionManager.clsTbEdit.uiCutOrder);
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[2]).Checked = true;
                }
                else
                {
                    tcwEditTBBtnCut.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[2]).Checked = false;
                }

                // Copy
                if (_oUsrWcTCWOptionManager.clsTbEdit.uiCopy == (uint)TOOLBARVISIBLE.Visible)
                {
                    // Copy uses menu position 3 and case 3 in MuchTBEdit.
                    tcwEditTBBtnCopy.Visible = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwEditTBBtnCopy, _oUsrWcTCWOptionManager.clsTbEdit.uiCopyOrder);
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[3]).Checked = true;
                }
                else
                {
                    tcwEditTBBtnCopy.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[3]).Checked = false;
                }

                // Paste
                if (_oUsrWcTCWOptionManager.clsTbEdit.uiPaste == (uint)TOOLBARVISIBLE.Visible)
                {
                    // Paste uses menu position 4 and case 4 in MuchTBEdit.
                    tcwEditTBBtnPaste.Visible = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwEditTBBtnPaste, _oUsrWcTCWOptionManager.clsTbEdit.uiPasteOrder);
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[4]).Checked = true;
                }
                else
                {
                    tcwEditTBBtnPaste.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[4]).Checked = false;
                }

                // Find
                if (_oUsrWcTCWOptionManager.clsTbEdit.uiFind == (uint)TOOLBARVISIBLE.Visible)
                {
                    // Find is the last edit entry, at position 5, so the edit context menu needs
                    // at least six items.
                    tcwEditTBBtnFind.Visible = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwEditTBBtnFind, _oUsrWcTCWOptionManager.clsTbEdit.uiFindOrder);
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[5]).Checked = true;
                }
                else
                {
                    tcwEditTBBtnFind.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[5]).Checked = false;
                }
                // Applies the edit buttons to their toolbar, then empties the list for the voice
                // info toolbar.
                CommonMethods.RealizeToolButton(bindItems, tcwEditToolbar);
                bindItems.Clear();
                #endregion EditToolbar

                #region VoiceInfoToolbar
                // VoiceInformation
                if (_oUsrWcTCWOptionManager.clsTbVoiceInfo.uiInformation == (uint)TOOLBARVISIBLE.Visible)
                {
                    // The voice info toolbar has a single information-window button, at menu
                    // position 0.
                    tcwVoiceInfoTBBtnInformationWindow.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuVoiceInfo.Items[0]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwVoiceInfoTBBtnInformationWindow, _oUsrWcTCWOptionManager.clsTbVoiceInfo.uiInformationOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuVoiceInfo.Items[0]).Checked = false;
                    tcwVoiceInfoTBBtnInformationWindow.Visible = false;
                }
                // This runs after the branch, so the button ends up disabled whether it was shown
                // or hidden.
                tcwVoiceInfoTBBtnInformationWindow.Enabled = false;
                // Realizes the voice info toolbar. The list holds at most this one button.
                CommonMethods.RealizeToolButton(bindItems, tcwVoiceInfoToolbar);
                bindItems.Clear();
                #endregion VoiceInfoToolbar

                #region DictationToolbar
                // Play & Stop
                if (_oUsrWcTCWOptionManager.clsTbDictation.uiPlayStop == (uint)TOOLBARVISIBLE.Visible)
                {
                    // The dictation toolbar has nine buttons at menu positions 0 to 8: play/stop,
                    // home, rewind, fast forward, end, volume, speed, tone and select speaker.
                    tcwDictationTBBtnPlayStop.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[0]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwDictationTBBtnPlayStop, _oUsrWcTCWOptionManager.clsTbDictation.uiPlayStopOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[0]).Checked = false;
                    tcwDictationTBBtnPlayStop.Visible = false;
                }
                // Each dictation button is disabled right after its visibility is set, shown or
                // hidden. A restore therefore always leaves every dictation button disabled; this
                // method enables none of them.
                tcwDictationTBBtnPlayStop.Enabled = false;

                // Home
                if (_oUsrWcTCWOptionManager.clsTbDictation.uiHome == (uint)TOOLBARVISIBLE.Visible)
                {
                    tcwDictationTBBtnHome.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[1]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwDictationTBBtnHome, _oUsrWcTCWOptionManager.clsTbDictation.uiHomeOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[1]).Checked = false;
                    tcwDictationTBBtnHome.Visible = false;
                }
                // Same rule for Home: it is visible or hidden according to settings, but always
                // disabled after a restore.
                tcwDictationTBBtnHome.Enabled = false;

                // Rewind
                if (_oUsrWcTCWOptionManager.clsTbDictation.uiRewind == (uint)TOOLBARVISIBLE.Visible)
                {
                    tcwDictationTBBtnRewind.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[2]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwDictationTBBtnRewind, _oUsrWcTCWOptionManager.clsTbDictation.uiRewindOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[2]).Checked = false;
                    tcwDictationTBBtnRewind.Visible = false;
                }
                tcwDictationTBBtnRewind.Enabled = false;

                // FastForward
                if (_oUsrWcTCWOptionManager.clsTbDictation.uiFastForward == (uint)TOOLBARVISIBLE.Visible)
                {
                    tcwDictationTBBtnFastForward.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[3]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwDictationTBBtnFastForward, _oUsrWcTCWOptionManager.clsTbDictation.uiFastForwardOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[3]).Checked = false;
                    tcwDictationTBBtnFastForward.Visible = false;
                }
                tcwDictationTBBtnFastForward.Enabled = false;

                //End
                if (_oUsrWcTCWOptionManager.clsTbDictation.uiEnd == (uint)TOOLBARVISIBLE.Visible)
                {
                    tcwDictationTBBtnEnd.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[4]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwDictationTBBtnEnd, _oUsrWcTCWOptionManager.clsTbDictation.uiEndOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[4]).Checked = false;
                    tcwDictationTBBtnEnd.Visible = false;
                }
                // End follows the same always-disabled rule, at menu position 4.
                tcwDictationTBBtnEnd.Enabled = false;

                // Volume
                if (_oUsrWcTCWOptionManager.clsTbDictation.uiVolume == (uint)TOOLBARVISIBLE.Visible)
                {
                    tcwDictationTBBtnVolume.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[5]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwDictationTBBtnVolume, _oUsrWcTCWOptionManager.clsTbDictation.uiVolumeOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[5]).Checked = false;
                    tcwDictationTBBtnVolume.Visible = false;
                }
                tcwDictationTBBtnVolume.Enabled = false;

                // Speed
                if (_oUsrWcTCWOptionManager.clsTbDictation.uiSpeed == (uint)TOOLBARVISIBLE.Visible)
                {
                    tcwDictationTBBtnSpeed.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[6]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwDictationTBBtnSpeed, _oUsrWcTCWOptionManager.clsTbDictation.uiSpeedOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[6]).Checked = false;
                    tcwDictationTBBtnSpeed.Visible = false;
                }
                // Speed follows the same rule, at menu position 6.
                tcwDictationTBBtnSpeed.Enabled = false;

                // Tone
                if (_oUsrWcTCWOptionManager.clsTbDictation.uiTone == (uint)TOOLBARVISIBLE.Visible)
                {
                    tcwDictationTBBtnTone.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[7]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwDictationTBBtnTone, _oUsrWcTCWOptionManager.clsTbDictation.uiToneOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[7]).Checked = false;
                    tcwDictationTBBtnTone.Visible = false;
                }
                tcwDictationTBBtnTone.Enabled = false;

                // Select Speaker
                if (_oUsrWcTCWOptionManager.clsTbDictation.uiSelectSpeaker == (uint)TOOLBARVISIBLE.Visible)
                {
                    tcwDictationTBBtnSelectSpeaker.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[8]).Checked = true;
                    // Select Speaker is the last dictation entry, at position 8, so the dictation
                    // context menu needs at least nine items.
                    CommonMethods.SetToolButtonIndex(bindItems, tcwDictationTBBtnSelectSpeaker, _oUsrWcTCWOptionManager.clsTbDictation.uiSelectSpeakerOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[8]).Checked = false;
                    tcwDictationTBBtnSelectSpeaker.Visible = false;

                }
                tcwDictationTBBtnSelectSpeaker.Enabled = false;

                // The voice info and dictation menus are disabled together with their buttons.
                // After this method returns, neither group has an enabled control.
                tcwVoiceInfoMenu.Enabled = false;
                tcwDictationMenu.Enabled = false;
                // Realizes the dictation toolbar with the visible buttons collected above, then
                // clears the list for the font toolbar.
                CommonMethods.RealizeToolButton(bindItems, tcwDictationToolbar);
                bindItems.Clear();
                #endregion DictationToolbar

                #region FontToolbar
                // FontName
                if (_oUsrWcTCWOptionManager.clsTbFormatting.uiFont == (uint)TOOLBARVISIBLE.Visible)
                {
                    // The font toolbar mixes two combo boxes (font name and size) with buttons,
                    // giving ten entries at menu positions 0 to 9. The combo boxes go into the
                    // same ordered list as the buttons.
                    tcwFontTBCmbFontName.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[0]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwFontTBCmbFontName, _oUsrWcTCWOptionManager.clsTbFormatting.uiFontOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[0]).Checked = false;
                    tcwFontTBCmbFontName.Visible = false;
                }

                // FontSize
                if (_oUsrWcTCWOptionManager.clsTbFormatting.uiFontSize == (uint)TOOLBARVISIBLE.Visible)
                {
                    tcwFontTBCmbFontSize.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[1]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwFontTBCmbFontSize, _oUsrWcTCWOptionManager.clsTbFormatting.uiFontSizeOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[1]).Checked = false;
                    tcwFontTBCmbFontSize.Visible = false;
                }

                // Bold
                if (_oUsrWcTCWOptionManager.clsTbFormatting.uiBold == (uint)TOOLBARVISIBLE.Visible)
                {
                    // Bold uses menu position 2; the formatting settings use the same Visible
                    // comparison as the other toolbars.
                    tcwFontTBBtnBold.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[2]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwFontTBBtnBold, _oUsrWcTCWOptionManager.clsTbFormatting.uiBoldOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[2]).Checked = false;
                    tcwFontTBBtnBold.Visible = false;
                }

                // Italic
                if (_oUsrWcTCWOptionManager.clsTbFormatting.uiItalic == (uint)TOOLBARVISIBLE.Visible)
                {
                    tcwFontTBBtnItalic.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[3]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwFontTBBtnItalic, _oUsrWcTCWOptionManager.clsTbFormatting.uiItalicOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[3]).Checked = false;
                    tcwFontTBBtnItalic.Visible = false;
                }

                // Underline
                if (_oUsrWcTCWOptionManager.clsTbFormatting.uiUnderline == (uint)TOOLBARVISIBLE.Visible)
                {
                    tcwFontTBBtnUnderline.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[4]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwFontTBBtnUnderline, _oUsrWcTCWOptionManager.clsTbFormatting.uiUnderlineOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[4]).Checked = false;
                    tcwFontTBBtnUnderline.Visible = false;
                }

                // Left align
                if (_oUsrWcTCWOptionManager.clsTbFormatting.uiAlignLeft == (uint)TOOLBARVISIBLE.Visible)
                {
                    tcwFontTBBtnAlignLeft.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[5]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwFontTBBtnAlignLeft, _oUsrWcTCWOptionManager.clsTbFormatting.uiAlignLeftOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[5]).Checked = false;
                    tcwFontTBBtnAlignLeft.Visible = false;
                }

                // Center
                if (_oUsrWcTCWOptionManager.clsTbFormatting.uiCenter == (uint)TOOLBARVISIBLE.Visible)
                {
                    // Center reads uiCenter and uiCenterOrder. It sits at menu position 6, between
                    // left and right align.
                    tcwFontTBBtnAlignCenter.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[6]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwFontTBBtnAlignCenter, _oUsrWcTCWOptionManager.clsTbFormatting.uiCenterOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[6]).Checked = false;
                    tcwFontTBBtnAlignCenter.Visible = false;
                }

                // Right align
                if (_oUsrWcTCWOptionManager.clsTbFormatting.uiAlignRight == (uint)TOOLBARVISIBLE.Visible)
                {
                    tcwFontTBBtnAlignRight.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[7]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwFontTBBtnAlignRight, _oUsrWcTCWOptionManager.clsTbFormatting.uiAlignRightOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[7]).Checked = false;
                    tcwFontTBBtnAlignRight.Visible = false;
                }

                // Bullets
                if (_oUsrWcTCWOptionManager.clsTbFormatting.uiBullets == (uint)TOOLBARVISIBLE.Visible)
                {
                    tcwFontTBBtnBullet.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[8]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwFontTBBtnBullet, _oUsrWcTCWOptionManager.clsTbFormatting.uiBulletsOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[8]).Checked = false;
                    tcwFontTBBtnBullet.Visible = false;
                }

                // Font Color
                if (_oUsrWcTCWOptionManager.clsTbFormatting.uiFontColor == (uint)TOOLBARVISIBLE.Visible)
                {
                    // Font color is the last font entry, at position 9, so the font context menu
                    // needs at least ten items.
                    tcwFontTBBtnColor.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[9]).Checked = true;
                    CommonMethods.SetToolButtonIndex(bindItems, tcwFontTBBtnColor, _oUsrWcTCWOptionManager.clsTbFormatting.uiFontColorOrder);
                }
                else
                {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[9]).Checked = false;
                    tcwFontTBBtnColor.Visible = false;
                }
                // Realizes the font toolbar. The list is not cleared afterwards; it is a local
                // that ends with the method.
                CommonMethods.RealizeToolButton(bindItems, tcwFontToolbar);
                #endregion

                //FileToolbar Size Setting
                //현재 toolbar buttonimage 크기에 맞춰서 사이즈 설정. (설정하지 않으면 관리창에 버튼을 보여주지 않는 toolbar 가 버튼을 보여주지 않고 텍스트만 보여짐.)
                int TBHeight = 0;
                // The height used for an empty toolbar depends on the current icon size: 29 pixels
                // for small icons and 39 otherwise. For example, with small icons an empty toolbar
                // becomes a 5 by 29 strip.
                if (iconSize == CommonMethods.IconSize.Small)
                    TBHeight = 29;
                else
                    TBHeight = 39;

                // A toolbar with no items gets AutoSize turned off and a fixed 5-pixel-wide strip
                // of TBHeight. With at least one item, AutoSize is switched back on, so a toolbar
                // that regains buttons on a later restore grows again.
                if (tcwFileToolbar.Items.Count < 1)
                {
                    tcwFileToolbar.AutoSize = false;
                    tcwFileToolbar.Size = new Size(5, TBHeight);
                }
                else
                    tcwFileToolbar.AutoSize = true;

                // The same empty-toolbar rule applied to the edit toolbar.
                if (tcwEditToolbar.Items.Count < 1)
                {
                    tcwEditToolbar.AutoSize = false;
                    tcwEditToolbar.Size = new Size(5, TBHeight);
                }
                else
                    tcwEditToolbar.AutoSize = true;

                // The same rule for the voice info toolbar, which is empty whenever its single
                // button is hidden.
                if (tcwVoiceInfoToolbar.Items.Count < 1)
                {
                    tcwVoiceInfoToolbar.AutoSize = false;
                    tcwVoiceInfoToolbar.Size = new Size(5, TBHeight);
                }
                else
                    tcwVoiceInfoToolbar.AutoSize = true;

                // The same rule for the dictation toolbar.
                if (tcwDictationToolbar.Items.Count < 1)
                {
                    tcwDictationToolbar.AutoSize = false;
                    tcwDictationToolbar.Size = new Size(5, TBHeight);
                }
                else
                    tcwDictationToolbar.AutoSize = true;

                // The same rule for the font toolbar, whose items include the two combo boxes.
                if (tcwFontToolbar.Items.Count < 1)
                {
                    tcwFontToolbar.AutoSize = false;
                    tcwFontToolbar.Size = new Size(5, TBHeight);
                }
                else
                    tcwFontToolbar.AutoSize = true;
            }
            catch (Exception ex)
            {
                // Any exception during the restore is logged with its message only, for example a
                // context menu with too few items. Toolbars already processed keep their new state
                // and the rest stay as before. The catch logs through VRLog, while the null check
                // above uses Log.
                VRLog.Output(VRLog.LogType.Error, ModuleName, "RestoreToolBar", ex.Message);
            }
        }


        /// <summary>
        /// File toolbar 사용자 정의 메뉴 클릭시 발생하는 이벤트
        /// </summary>
        /// <param name="sender">이벤트 발생시킨 object</param>
        /// <param name="e">전달 이벤트</param>
        private void FileContextEvent(object sender, EventArgs e)
        {
            // Only menu item senders are handled; any other sender returns without changing
            // anything.
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
                return;

            // The position is found by text, not by reference: the first item whose Text equals
            // the clicked item's text wins. If no text matches, the loop ends with index equal to
            // the item count.
            int index = 0;
            for (index = 0; index < tcwContextMenuFile.Items.Count; index++)
            {
                if (tcwContextMenuFile.Items[index].Text == menuItem.Text)
                    break;
            }

            // Passes the clicked item's Checked value as it reads now. MuchTBFile treats true as a
            // request to hide the button and false as a request to show it.
            MuchTBFile(index, menuItem.Checked);
        }

        /// <summary>
        /// File Toolbar Context Menu에 대응되는 버튼의 보이기/감추기
        /// </summary>
        /// <param name="index">버튼의 인덱스</param>
        /// <param name="check">체크 표시 여부</param>
        private void MuchTBFile(int index, bool check)
        {
            try
            {
                // A button being shown gets the current item count as its order, which places it
                // after every item already on the toolbar. Example: with Save and Print showing,
                // Count is 2, so showing Cancel stores uiCancelOrder = 2.
                uint newIndex = (uint)tcwFileToolbar.Items.Count;
                uint newVisible = 0;

                // Hide path: no option fields are written here. Instead the matching button is
                // removed from the toolbar, then ReadFileToolbarInfo runs before RestoreToolBar.
                if (check)
                {
                    int count = tcwFileToolbar.Items.Count;
                    for (int i = 0; i < count; i++)
                    {
                        // Only ToolStripButton items are compared; other item types are skipped.
                        // The button is matched to the menu item by Text, so the two texts must be
                        // equal for the hide to find the button.
                        ToolStripButton button = tcwFileToolbar.Items[i] as ToolStripButton;
                        if (button == null)
                            continue;

                        if (tcwContextMenuFile.Items[index].Text == button.Text)
                        {
                            tcwFileToolbar.Items.Remove(button);
                            // The loop stops right after the removal, so it never indexes past the
                            // shortened collection using the count captured before the loop.
                            break;
                        }
                    }

                    // Reloads the file toolbar settings before the rebuild. RestoreToolBar then
                    // reads whatever ReadFileToolbarInfo leaves in the option manager.
                    ReadFileToolbarInfo();
                    RestoreToolBar();

                    // Returning here skips the switch, so the hide path never writes visibility or
                    // order fields itself.
                    return;
                }
                else
                    newVisible = (uint)TOOLBARVISIBLE.Visible;

                // Show path: the case number is the menu position found by FileContextEvent. Each
                // case writes the Visible flag and the end-of-toolbar order for the button that
                // RestoreToolBar reads at that same position. An index with no case, such as the
                // item count when no text matched, writes nothing; only the restore runs.
                switch (index)
                {
                    case 0:
                        _oUsrWcTCWOptionManager.clsTbFile.uiCopyToClipboard = (uint)newVisible;
                        _oUsrWcTCWOptionManager.clsTbFile.uiCopyToClipboardOrder = (uint)newIndex;
                        break;

                    case 1:
                        _oUsrWcTCWOptionManager.clsTbFile.uiSave = (uint)newVisible;
                        _oUsrWcTCWOptionManager.clsTbFile.uiSaveOrder = (uint)newIndex;
                        break;

                    case 2:
                        _oUsrWcTCWOptionManager.clsTbFile.uiFinished = (uint)newVisible;
                        _oUsrWcTCWOptionManager.clsTbFile.uiFinishedOrder = (uint)newIndex;
                        break;

                    case 3:
                        _oUsrWcTCWOptionManager.clsTbFile.uiPending = (uint)newVisible;
                        _oUsrWcTCWOptionManager.clsTbFile.uiPendingOrder = (uint)newIndex;
                        break;

                    case 4:
                        _oUsrWcTCWOptionManager.clsTbFile.uiPrint = (uint)newVisible;
                        _oUsrWcTCWOptionManager.clsTbFile.uiPrintOrder = (uint)newIndex;
                        break;

                    case 5: 
                        _oUsrWcTCWOptionManager.clsTbFile.uiPrintPreview = (uint)newVisible;
                        _oUsrWcTCWOptionManager.clsTbFile.uiPrintPreviewOrder = (uint)newIndex;
                        break;

                    case 6: 
                        _oUsrWcTCWOptionManager.clsTbFile.uiCancel = (uint)newVisible;
                        _oUsrWcTCWOptionManager.clsTbFile.uiCancelOrder = (uint)newIndex;
                        break;
                }
                // Rebuilds all five toolbars, not only the file one, so the new button appears at
                // once in its stored position.
                RestoreToolBar();
            }
            catch (Exception ex)
            {
                // Errors are logged with their message only, for example an index outside the
                // context menu in the hide path. The toolbar is left in whatever state it had
                // reached.
                VRLog.Output(VRLog.LogType.Error, ModuleName, "MuchTBFile", ex.Message);
            }
        }

        /// <summary>
        /// Edit toolbar 사용자 정의 메뉴 클릭시 발생하는 이벤트
        /// </summary>
        /// <param name="sender">이벤트 발생시킨 object</param>
        /// <param name="e">전달 이벤트</param>
        private void EditContextEvent(object sender, EventArgs e)
        {
            // Only menu item senders are handled; any other sender returns without a change.
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
                return;

            // The edit menu position is found by text with the same first-match rule as
            // FileContextEvent. Index equals the item count when nothing matches.
            int index = 0;
            for (index = 0; index < tcwContextMenuEdit.Items.Count; index++)
            {
                if (tcwContextMenuEdit.Items[index].Text == menuItem.Text)
                    break;
            }

           // Passes the current Checked value: true leads to hiding and false to showing, as in
           // MuchTBFile.
           MuchTBEdit(index, menuItem.Checked);
        }

        /// <summary>
        /// Edit Toolbar Context Menu에 대응되는 버튼의 보이기/감추기
        /// </summary>
        /// <param name="index">버튼의 인덱스</param>
        /// <param name="check">체크 표시 여부</param>
        private void MuchTBEdit(int index, bool check)
        {
            // A newly shown edit button gets the current item count as its order, which appends it
            // after the existing items.
            uint newIndex = (uint)tcwEditToolbar.Items.Count;
            uint newVisible = 0;

            // The hide path mirrors MuchTBFile but reloads through ReadEditvrToolbarInfo. Unlike
            // MuchTBFile, this method has no try/catch, so an exception thrown here reaches
            // EditContextEvent and the code that raised the event. RestoreToolBar still catches
            // its own exceptions.
            if (check)
            {
                int count = tcwEditToolbar.Items.Count;
                for (int i = 0; i < count; i++)
                {
                    // Non-button items are skipped, and the match is by Text against the menu item
                    // at the given position.
                    ToolStripButton button = tcwEditToolbar.Items[i] as ToolStripButton;
                    if (button == null)
                        continue;

                    if (tcwContextMenuEdit.Items[index].Text == button.Text)
                    {
                        tcwEditToolbar.Items.Remove(button);
                        break;
                    }
                }

                // Reloads the edit toolbar settings, then rebuilds every toolbar from them.
                ReadEditvrToolbarInfo();
                RestoreToolBar();

                return;
            }
            else
                newVisible = (uint)TOOLBARVISIBLE.Visible;

            // Show path: cases 0 to 5 match the edit menu positions read in RestoreToolBar. Each
            // case writes the Visible flag and the append-at-end order. An unmatched index writes
            // nothing.
            switch (index)
            {
                case 0:
                    _oUsrWcTCWOptionManager.clsTbEdit.uiUndo = (uint)newVisible;
                    _oUsrWcTCWOptionManager.clsTbEdit.uiUndoOrder = (uint)newIndex;
                    break;

                case 1:
                    _oUsrWcTCWOptionManager.clsTbEdit.uiRedo = (uint)newVisible;
                    _oUsrWcTCWOptionManager.clsTbEdit.uiRedoOrder = (uint)newIndex;
                    break;

                case 2:
                    _oUsrWcTCWOptionManager.clsTbEdit.uiCut = (uint)newVisible;
                    _oUsrWcTCWOptionManager.clsTbEdit.uiCutOrder = (uint)newIndex;
                    break;

                case 3:
                    _oUsrWcTCWOptionManager.clsTbEdit.uiCopy = (uint)newVisible;
                    _oUsrWcTCWOptionManager.clsTbEdit.uiCopyOrder = (uint)newIndex;
                    break;

                case 4:
                    _oUsrWcTCWOptionManager.clsTbEdit.uiPaste = (uint)newVisible;
                    _oUsrWcTCWOptionManager.clsTbEdit.uiPasteOrder = (uint)newIndex;
                    break;

                case 5:
                    _oUsrWcTCWOptionManager.clsTbEdit.uiFind = (uint)newVisible;
                    _oUsrWcTCWOptionManager.clsTbEdit.uiFindOrder = (uint)newIndex;
                    break;
            }
            // Rebuilds all toolbars so the shown edit button takes its new place.
            RestoreToolBar();
        }

        /// <summary>
        /// VoiceInfo toolbar 사용자 정의 메뉴 클릭시 발생하는 이벤트
        /// </summary>
        /// <param name="sender">이벤트 발생시킨 object</param>
        /// <param name="e">전달 이벤트</param>
        private void VoiceInfoContextEvent(object sender, EventArgs e)
        {
            // Only menu item senders are handled; any other sender returns without a change.
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
                return;

            // Finds the voice info menu position by text, first match first, ending at the item
            // count when nothing matches.
            int index = 0;
            for (index = 0; index < tcwContextMenuVoiceInfo.Items.Count; index++)
            {
                if (tcwContextMenuVoiceInfo.Items[index].Text == menuItem.Text)
                    break;
            }

            // Hands the position and the current Checked value to MuchTBVoice, in the same way the
            // file and edit handlers call their MuchTB methods.
            MuchTBVoice(index, menuItem.Checked);
        }
        #endregion
    }
}
