/*
 * Keeps the window's five toolbars (file, edit, voice info, dictation, font) and their context
 * menus in step with the on/off flags and order numbers held in _oUsrWcTCWOptionManager.
 * RestoreToolBar reads every flag, shows or hides each control, ticks or unticks the matching
 * context menu entry, collects the shown controls with their stored order into a list, and passes
 * that list to CommonMethods.RealizeToolButton for each toolbar in turn. The context menu handlers
 * find the clicked entry by its text and pass its position and Checked state to a per-toolbar
 * method. That method either removes a button from the toolbar or writes a flag of 1 and an order
 * into the options, then calls RestoreToolBar so the toolbars are rebuilt from the options. Each
 * context menu's entry positions must stay in the same order as the Items[n] indexes and switch
 * cases used here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Compression;
using System.Windows.Forms;
using DSS.GUIControlLib;
using static DSS.GUIControlLib.CommonMethods;
using Microsoft.Win32.SafeHandles;
namespace BririRa {
    public partial class TCWMainWnd : Form {
        /// <summary>
        /// Rebuilds all five toolbars from the option flags, so calling it twice with unchanged
        /// options gives the same result. The context menu handlers below call it after each
        /// change.
        /// </summary>
        public void RestoreToolBar() {
            try {
                // Without the option manager there is nothing to read, so it logs through Log and
                // returns before any button, menu entry or toolbar is touched.
                if(_oUsrWcTCWOptionManager == null) {
                    Log.Output(Log.LogType.Error,"TCWMainWnd","RestoreToolBar","UsrWcTCWOptionManager instance is null");
                    return;
                }
                // Collects the visible controls of one toolbar at a time together with their
                // stored order. It is cleared after each RealizeToolButton call, so controls from
                // one toolbar are never passed along with the next toolbar.
                List<ToolStripItem> items = new List<ToolStripItem>();
                // A flag counts as on only when it is exactly 1; 0 or any other value takes the
                // else path and hides the button. Context menu entry 0 belongs to this button, and
                // MuchTBFile uses case 0 for the same button, so the three must be kept in the
                // same position.
                if(_oUsrWcTCWOptionManager.clsTbFile.uiCopyToClipboard == 1) {
                    tcwFileTBBtnCopyToClipboard.Visible = true;
                    // Only controls whose flag is on are added to the list with their order, so a
                    // hidden control is never passed to RealizeToolButton. When the button is
                    // turned on from the context menu, this order is the toolbar item count that
                    // MuchTBFile wrote.
                    CommonMethods.SetToolButtonIndex(items,tcwFileTBBtnCopyToClipboard,_oUsrWcTCWOptionManager.clsTbFile.uiCopyToClipboardOrder);
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[0]).Checked = true;
                } else {
                    // The hidden path also unticks the menu entry, so the tick always mirrors the
                    // flag and not the button's earlier state.
                    tcwFileTBBtnCopyToClipboard.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[0]).Checked = false;
                }
                // Save is tied to file menu entry 1 and case 1 in MuchTBFile.
                if(_oUsrWcTCWOptionManager.clsTbFile.uiSave == 1) {
                    tcwFileTBBtnSave.Visible = true;
                    CommonMethods.SetToolButtonIndex(items,tcwFileTBBtnSave,_oUsrWcTCWOptionManager.clsTbFile.uiSaveOrder);
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[1]).Checked = true;
                } else {
                    tcwFileTBBtnSave.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[1]).Checked = false;
                }
                // Finished is tied to entry 2 and case 2.
                if(_oUsrWcTCWOptionManager.clsTbFile.uiFinished == 1) {
                    tcwFileTBBtnFinished.Visible = true;
                    CommonMethods.SetToolButtonIndex(items,tcwFileTBBtnFinished,_oUsrWcTCWOptionManager.clsTbFile.uiFinishedOrder);
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[2]).Checked = true;
                } else {
                    tcwFileTBBtnFinished.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[2]).Checked = false;
                }
                // Pending is tied to entry 3 and case 3.
                if(_oUsrWcTCWOptionManager.clsTbFile.uiPending == 1) {
                    tcwFileTBBtnPending.Visible = true;
                    CommonMethods.SetToolButtonIndex(items,tcwFileTBBtnPending,_oUsrWcTCWOptionManager.clsTbFile.uiPendingOrder);
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[3]).Checked = true;
                } else {
                    tcwFileTBBtnPending.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[3]).Checked = false;
                }
                // Print is tied to entry 4 and case 4. This branch and the following ones set the
                // tick before adding to the list, the reverse of the branches above.
                if(_oUsrWcTCWOptionManager.clsTbFile.uiPrint == 1) {
                    tcwFileTBBtnPrint.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[4]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwFileTBBtnPrint,_oUsrWcTCWOptionManager.clsTbFile.uiPrintOrder);
                } else {
                    tcwFileTBBtnPrint.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[4]).Checked = false;
                }
                // Print preview is tied to entry 5 and case 5.
                if(_oUsrWcTCWOptionManager.clsTbFile.uiPrintPreview == 1) {
                    tcwFileTBBtnPrintPreview.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[5]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwFileTBBtnPrintPreview,_oUsrWcTCWOptionManager.clsTbFile.uiPrintPreviewOrder);
                } else {
                    tcwFileTBBtnPrintPreview.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[5]).Checked = false;
                }
                // Cancel is tied to entry 6, the last case MuchTBFile handles.
                if(_oUsrWcTCWOptionManager.clsTbFile.uiCancel == 1) {
                    tcwFileTBBtnCancel.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[6]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwFileTBBtnCancel,_oUsrWcTCWOptionManager.clsTbFile.uiCancelOrder);
                } else {
                    tcwFileTBBtnCancel.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuFile.Items[6]).Checked = false;
                }
                // Hands the file toolbar's collected controls to RealizeToolButton. The emptiness
                // check at the end reads tcwFileToolbar.Items.Count after this call, so it sees
                // what this call leaves on the toolbar.
                CommonMethods.RealizeToolButton(items,tcwFileToolbar);
                // Emptied before the edit toolbar's controls are gathered.
                items.Clear();
                // The edit toolbar follows the same pattern with six entries. Positions 0 to 5 in
                // tcwContextMenuEdit match cases 0 to 5 in MuchTBEdit, in the order Undo, Redo,
                // Cut, Copy, Paste, Find.
                if(_oUsrWcTCWOptionManager.clsTbEdit.uiUndo == 1) {
                    tcwEditTBBtnUndo.Visible = true;
                    CommonMethods.SetToolButtonIndex(items,tcwEditTBBtnUndo,_oUsrWcTCWOptionManager.clsTbEdit.uiUndoOrder);
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[0]).Checked = true;
                } else {
                    tcwEditTBBtnUndo.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[0]).Checked = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbEdit.uiRedo == 1) {
                    tcwEditTBBtnRedo.Visible = true;
                    CommonMethods.SetToolButtonIndex(items,tcwEditTBBtnRedo,_oUsrWcTCWOptionManager.clsTbEdit.uiRedoOrder);
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[1]).Checked = true;
                } else {
                    tcwEditTBBtnRedo.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[1]).Checked = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbEdit.uiCut == 1) {
                    tcwEditTBBtnCut.Visible = true;
                    CommonMethods.SetToolButtonIndex(items,tcwEditTBBtnCut,_oUsrWcTCWOptionManager.clsTbEdit.uiCutOrder);
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[2]).Checked = true;
                } else {
                    tcwEditTBBtnCut.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[2]).Checked = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbEdit.uiCopy == 1) {
                    tcwEditTBBtnCopy.Visible = true;
                    CommonMethods.SetToolButtonIndex(items,tcwEditTBBtnCopy,_oUsrWcTCWOptionManager.clsTbEdit.uiCopyOrder);
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[3]).Checked = true;
                } else {
                    tcwEditTBBtnCopy.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[3]).Checked = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbEdit.uiPaste == 1) {
                    tcwEditTBBtnPaste.Visible = true;
                    CommonMethods.SetToolButtonIndex(items,tcwEditTBBtnPaste,_oUsrWcTCWOptionManager.clsTbEdit.uiPasteOrder);
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[4]).Checked = true;
                } else {
                    tcwEditTBBtnPaste.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[4]).Checked = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbEdit.uiFind == 1) {
                    tcwEditTBBtnFind.Visible = true;
                    CommonMethods.SetToolButtonIndex(items,tcwEditTBBtnFind,_oUsrWcTCWOptionManager.clsTbEdit.uiFindOrder);
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[5]).Checked = true;
                } else {
                    tcwEditTBBtnFind.Visible = false;
                    ((ToolStripMenuItem)tcwContextMenuEdit.Items[5]).Checked = false;
                }
                // Places the edit toolbar's collected controls, then the list is emptied for the
                // voice info toolbar.
                CommonMethods.RealizeToolButton(items,tcwEditToolbar);
                items.Clear();

                // The voice info toolbar has a single control tied to entry 0. When its flag is
                // off, an empty list is passed to RealizeToolButton.
                if(_oUsrWcTCWOptionManager.clsTbVoiceInfo.uiInformation == 1) {
                    tcwVoiceInfoTBBtnInformationWindow.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuVoiceInfo.Items[0]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwVoiceInfoTBBtnInformationWindow,_oUsrWcTCWOptionManager.clsTbVoiceInfo.uiInformationOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuVoiceInfo.Items[0]).Checked = false;
                    tcwVoiceInfoTBBtnInformationWindow.Visible = false;
                }
                // Realized with either one control or none.
                CommonMethods.RealizeToolButton(items,tcwVoiceInfoToolbar);
                items.Clear();

                // The dictation toolbar has nine controls tied to entries 0 to 8 of
                // tcwContextMenuDictation, in the order Play/Stop, Home, Rewind, Fast Forward,
                // End, Volume, Speed, Tone, Select Speaker.
                if(_oUsrWcTCWOptionManager.clsTbDictation.uiPlayStop == 1) {
                    tcwDictationTBBtnPlayStop.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[0]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwDictationTBBtnPlayStop,_oUsrWcTCWOptionManager.clsTbDictation.uiPlayStopOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[0]).Checked = false;
                    tcwDictationTBBtnPlayStop.Visible = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbDictation.uiHome == 1) {
                    tcwDictationTBBtnHome.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[1]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwDictationTBBtnHome,_oUsrWcTCWOptionManager.clsTbDictation.uiHomeOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[1]).Checked = false;
                    tcwDictationTBBtnHome.Visible = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbDictation.uiRewind == 1) {
                    tcwDictationTBBtnRewind.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[2]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwDictationTBBtnRewind,_oUsrWcTCWOptionManager.clsTbDictation.uiRewindOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[2]).Checked = false;
                    tcwDictationTBBtnRewind.Visible = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbDictation.uiFastForward == 1) {
                    tcwDictationTBBtnFastForward.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[3]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwDictationTBBtnFastForward,_oUsrWcTCWOptionManager.clsTbDictation.uiFastForwardOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[3]).Checked = false;
                    tcwDictationTBBtnFastForward.Visible = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbDictation.uiEnd == 1) {
                    tcwDictationTBBtnEnd.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[4]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwDictationTBBtnEnd,_oUsrWcTCWOptionManager.clsTbDictation.uiEndOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[4]).Checked = false;
                    tcwDictationTBBtnEnd.Visible = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbDictation.uiVolume == 1) {
                    tcwDictationTBBtnVolume.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[5]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwDictationTBBtnVolume,_oUsrWcTCWOptionManager.clsTbDictation.uiVolumeOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[5]).Checked = false;
                    tcwDictationTBBtnVolume.Visible = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbDictation.uiSpeed == 1) {
                    tcwDictationTBBtnSpeed.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[6]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwDictationTBBtnSpeed,_oUsrWcTCWOptionManager.clsTbDictation.uiSpeedOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[6]).Checked = false;
                    tcwDictationTBBtnSpeed.Visible = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbDictation.uiTone == 1) {
                    tcwDictationTBBtnTone.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[7]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwDictationTBBtnTone,_oUsrWcTCWOptionManager.clsTbDictation.uiToneOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[7]).Checked = false;
                    tcwDictationTBBtnTone.Visible = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbDictation.uiSelectSpeaker == 1) {
                    tcwDictationTBBtnSelectSpeaker.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[8]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwDictationTBBtnSelectSpeaker,_oUsrWcTCWOptionManager.clsTbDictation.uiSelectSpeakerOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuDictation.Items[8]).Checked = false;
                    tcwDictationTBBtnSelectSpeaker.Visible = false;
                }
                // Places the dictation controls, then the list is emptied for the font toolbar.
                CommonMethods.RealizeToolButton(items,tcwDictationToolbar);
                items.Clear();

                // The font toolbar has ten entries, 0 to 9. Some flag names differ from the
                // control names: uiCenter drives tcwFontTBBtnAlignCenter, uiBullets drives
                // tcwFontTBBtnBullet and uiFontColor drives tcwFontTBBtnColor. Pair flags with
                // controls as this code does, not by name.
                if(_oUsrWcTCWOptionManager.clsTbFormatting.uiFont == 1) {
                    tcwFontTBCmbFontName.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[0]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwFontTBCmbFontName,_oUsrWcTCWOptionManager.clsTbFormatting.uiFontOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[0]).Checked = false;
                    tcwFontTBCmbFontName.Visible = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbFormatting.uiFontSize == 1) {
                    tcwFontTBCmbFontSize.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[1]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwFontTBCmbFontSize,_oUsrWcTCWOptionManager.clsTbFormatting.uiFontSizeOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[1]).Checked = false;
                    tcwFontTBCmbFontSize.Visible = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbFormatting.uiBold == 1) {
                    tcwFontTBBtnBold.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[2]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwFontTBBtnBold,_oUsrWcTCWOptionManager.clsTbFormatting.uiBoldOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[2]).Checked = false;
                    tcwFontTBBtnBold.Visible = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbFormatting.uiItalic == 1) {
                    tcwFontTBBtnItalic.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[3]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwFontTBBtnItalic,_oUsrWcTCWOptionManager.clsTbFormatting.uiItalicOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[3]).Checked = false;
                    tcwFontTBBtnItalic.Visible = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbFormatting.uiUnderline == 1) {
                    tcwFontTBBtnUnderline.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[4]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwFontTBBtnUnderline,_oUsrWcTCWOptionManager.clsTbFormatting.uiUnderlineOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[4]).Checked = false;
                    tcwFontTBBtnUnderline.Visible = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbFormatting.uiAlignLeft == 1) {
                    tcwFontTBBtnAlignLeft.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[5]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwFontTBBtnAlignLeft,_oUsrWcTCWOptionManager.clsTbFormatting.uiAlignLeftOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[5]).Checked = false;
                    tcwFontTBBtnAlignLeft.Visible = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbFormatting.uiCenter == 1) {
                    tcwFontTBBtnAlignCenter.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[6]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwFontTBBtnAlignCenter,_oUsrWcTCWOptionManager.clsTbFormatting.uiCenterOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[6]).Checked = false;
                    tcwFontTBBtnAlignCenter.Visible = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbFormatting.uiAlignRight == 1) {
                    tcwFontTBBtnAlignRight.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[7]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwFontTBBtnAlignRight,_oUsrWcTCWOptionManager.clsTbFormatting.uiAlignRightOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[7]).Checked = false;
                    tcwFontTBBtnAlignRight.Visible = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbFormatting.uiBullets == 1) {
                    tcwFontTBBtnBullet.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[8]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwFontTBBtnBullet,_oUsrWcTCWOptionManager.clsTbFormatting.uiBulletsOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[8]).Checked = false;
                    tcwFontTBBtnBullet.Visible = false;
                }
                if(_oUsrWcTCWOptionManager.clsTbFormatting.uiFontColor == 1) {
                    tcwFontTBBtnColor.Visible = true;
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[9]).Checked = true;
                    CommonMethods.SetToolButtonIndex(items,tcwFontTBBtnColor,_oUsrWcTCWOptionManager.clsTbFormatting.uiFontColorOrder);
                } else {
                    ((ToolStripMenuItem)tcwContextMenuFont.Items[9]).Checked = false;
                    tcwFontTBBtnColor.Visible = false;
                }
                // The font toolbar is the last one realized. The list is not cleared afterwards
                // because it goes out of scope when the method ends.
                CommonMethods.RealizeToolButton(items,tcwFontToolbar);
                // Height given to a toolbar that ends up empty: 29 when iconSize is
                // IconSize.Small, 39 for any other value.
                int i = 0;
                if(iconSize==IconSize.Small)
                    i = 29;
                else
                    i = 39;
                // With no items, a toolbar with AutoSize on would size itself to its content.
                // Turning AutoSize off and setting a fixed size keeps it as a strip 5 wide and i
                // tall, for example 5×29 with small icons.
                if(tcwFileToolbar.Items.Count<1) {
                    tcwFileToolbar.AutoSize = false;
                    tcwFileToolbar.Size = new Size(5,i);
                } else {
                    // Turning AutoSize back on for a non-empty toolbar also undoes the fixed
                    // 5-pixel size left by an earlier call when that toolbar was empty.
                    tcwFileToolbar.AutoSize = true;
                }
                // Same empty-or-auto rule for the edit toolbar.
                if(tcwEditToolbar.Items.Count<1) {
                    tcwEditToolbar.AutoSize = false;
                    tcwEditToolbar.Size = new Size(5,i);
                } else {
                    tcwEditToolbar.AutoSize = true;
                }
                // Same rule for the voice info toolbar, which is empty whenever its single flag is
                // off.
                if(tcwVoiceInfoToolbar.Items.Count<1) {
                    tcwVoiceInfoToolbar.AutoSize = false;
                    tcwVoiceInfoToolbar.Size = new Size(5,i);
                } else {
                    tcwVoiceInfoToolbar.AutoSize = true;
                }
                // Same rule for the dictation toolbar.
                if(tcwDictationToolbar.Items.Count<1) {
                    tcwDictationToolbar.AutoSize = false;
                    tcwDictationToolbar.Size = new Size(5,i);
                } else {
                    tcwDictationToolbar.AutoSize = true;
                }
                // Same rule for the font toolbar.
                if(tcwFontToolbar.Items.Count<1) {
                    tcwFontToolbar.AutoSize = false;
                    tcwFontToolbar.Size = new Size(5,i);
                } else {
                    tcwFontToolbar.AutoSize = true;
                }
            } catch(Exception ex) {
                // An exception from any step above is logged through VRLog and swallowed. Toolbars
                // and menu entries keep whatever state they had reached when it was thrown.
                VRLog.Output(VRLog.LogType.Error,"TCWMainWnd","RestoreToolBar","",ex);
            }
        }
        /// <summary>
        /// Handles a click on any file context menu entry. It works out the entry's position and
        /// passes it with the entry's Checked state to MuchTBFile.
        /// </summary>
        void FileContextEvent(object sender,EventArgs e) {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            // Ignores senders that are not ToolStripMenuItem.
            if(item==null)
                return;
            // Linear search by Text, and the first entry with equal text wins. If none matches,
            // index ends equal to tcwContextMenuFile.Items.Count and that value is passed on.
            int index = 0;
            for(index = 0;index<tcwContextMenuFile.Items.Count;index++) {
                if(tcwContextMenuFile.Items[index].Text==item.Text)
                    break;
            }
            // Checked is read as it stands when this handler runs. MuchTBFile treats true as take
            // off and false as put on.
            MuchTBFile(index,item.Checked);
        }
        /// <summary>
        /// Applies one file menu change, then rebuilds the toolbars through RestoreToolBar. The
        /// index must be a file context menu position, which selects both the entry text and the
        /// switch case.
        /// </summary>
        void MuchTBFile(int index, bool check) {
            try {
                // The toolbar's item count is taken before any removal and becomes the new order
                // for a button being turned on. For example, with three items on the toolbar,
                // turning on Save stores uiSaveOrder = 3.
                uint v = (uint)tcwFileToolbar.Items.Count;
                uint x = 0;
                // A true check removes the matching button from the toolbar and does not write a
                // flag here.
                if(check) {
                    int con = tcwFileToolbar.Items.Count;
                    for(int i = 0;i<con;i++) {
                        // Only ToolStripButton items are compared, and the match is by Text
                        // against the menu entry at index. The loop stops at the first match, so
                        // only one button is removed.
                        ToolStripButton btn = tcwFileToolbar.Items[i] as ToolStripButton;
                        if(btn!=null&&tcwContextMenuFile.Items[index].Text==btn.Text) {
                            tcwFileToolbar.Items.Remove(btn);
                            break;
                        }
                    }
                    // RestoreToolBar runs after ReadFileToolbarInfo, so it rebuilds from whatever
                    // that call leaves in the options.
                    ReadFileToolbarInfo();
                    RestoreToolBar();
                } else {
                    // 1 is the value RestoreToolBar treats as on.
                    x = 1;
                    // Each case writes the flag and order for the button that RestoreToolBar ties
                    // to the same menu position. An index outside 0 to 6 matches no case, and only
                    // the rebuild below runs.
                    switch(index) {
                        case 0:
                        {
                            _oUsrWcTCWOptionManager.clsTbFile.uiCopyToClipboard = x;
                            _oUsrWcTCWOptionManager.clsTbFile.uiCopyToClipboardOrder = v;
                            break;
                        }
                        case 1:
                        {
                            _oUsrWcTCWOptionManager.clsTbFile.uiSave = x;
                            _oUsrWcTCWOptionManager.clsTbFile.uiSaveOrder = v;
                            break;
                        }
                        case 2:
                        {
                            _oUsrWcTCWOptionManager.clsTbFile.uiFinished = x;
                            _oUsrWcTCWOptionManager.clsTbFile.uiFinishedOrder = v;
                            break;
                        }
                        case 3:
                        {
                            _oUsrWcTCWOptionManager.clsTbFile.uiPending = x;
                            _oUsrWcTCWOptionManager.clsTbFile.uiPendingOrder = v;
                            break;
                        }
                        case 4:
                        {
                            _oUsrWcTCWOptionManager.clsTbFile.uiPrint = x;
                            _oUsrWcTCWOptionManager.clsTbFile.uiPrintOrder = v;
                            break;
                        }
                        case 5:
                        {
                            _oUsrWcTCWOptionManager.clsTbFile.uiPrintPreview = x;
                            _oUsrWcTCWOptionManager.clsTbFile.uiPrintPreviewOrder = v;
                            break;
                        }
                        case 6:
                        {
                            _oUsrWcTCWOptionManager.clsTbFile.uiCancel = x;
                            _oUsrWcTCWOptionManager.clsTbFile.uiCancelOrder = v;
                            break;
                        }
                    }
                    // Rebuilds so the newly enabled button appears at the order just stored and
                    // its menu entry becomes ticked.
                    RestoreToolBar();
                }
            } catch(Exception ex) {
                // An exception from either branch is logged through VRLog and not rethrown.
                VRLog.Output(VRLog.LogType.Error,"TCWMainWnd","MuchTBFile","",ex);
            }
        }
        /// <summary>
        /// Handles edit context menu clicks with the same text lookup as FileContextEvent. The
        /// first match wins, and a miss gives index = Items.Count.
        /// </summary>
        void EditContextEvent(object sender,EventArgs e) {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if(item==null)
                return;
            int index = 0;
            for(index = 0;index<tcwContextMenuEdit.Items.Count;index++) {
                if(tcwContextMenuEdit.Items[index].Text==item.Text)
                    break;
            }
            // Passes the entry's current Checked state to MuchTBEdit.
            MuchTBEdit(index,item.Checked);
        }
        /// <summary>
        /// Same steps as MuchTBFile, applied to the edit toolbar and clsTbEdit. There is no
        /// try/catch here, so an exception thrown here propagates to EditContextEvent's caller.
        /// </summary>
        void MuchTBEdit(int index, bool check) {
            // The current item count of the edit toolbar becomes the order of a button being
            // turned on. For example, two items give order 2.
            uint v = (uint)tcwEditToolbar.Items.Count;
            uint x = 0;
            if(check) {
                int con = tcwEditToolbar.Items.Count;
                for(int i = 0;i<con;i++) {
                    // Items that are not ToolStripButton are skipped, and only the first button
                    // whose text equals the menu entry's text is removed.
                    ToolStripButton btn = tcwEditToolbar.Items[i] as ToolStripButton;
                    if(btn!=null&&tcwContextMenuEdit.Items[index].Text==btn.Text) {
                        tcwEditToolbar.Items.Remove(btn);
                        break;
                    }
                }
                // The edit toolbar's info is read back before the rebuild, in the same order as on
                // the file path.
                ReadEditvrToolbarInfo();
                RestoreToolBar();
            } else {
                x = 1;
                // Cases 0 to 5 match the edit menu positions used in RestoreToolBar. Any other
                // index writes nothing.
                switch(index) {
                    case 0:
                    {
                        _oUsrWcTCWOptionManager.clsTbEdit.uiUndo = x;
                        _oUsrWcTCWOptionManager.clsTbEdit.uiUndoOrder = v;
                        break;
                    }
                    case 1:
                    {
                        _oUsrWcTCWOptionManager.clsTbEdit.uiRedo = x;
                        _oUsrWcTCWOptionManager.clsTbEdit.uiRedoOrder = v;
                        break;
                    }
                    case 2:
                    {
                        _oUsrWcTCWOptionManager.clsTbEdit.uiCut = x;
                        _oUsrWcTCWOptionManager.clsTbEdit.uiCutOrder = v;
                        break;
                    }
                    case 3:
                    {
                        _oUsrWcTCWOptionManager.clsTbEdit.uiCopy = x;
                        _oUsrWcTCWOptionManager.clsTbEdit.uiCopyOrder = v;
                        break;
                    }
                    case 4:
                    {
                        _oUsrWcTCWOptionManager.clsTbEdit.uiPaste = x;
                        _oUsrWcTCWOptionManager.clsTbEdit.uiPasteOrder = v;
                        break;
                    }
                    case 5:
                    {
                        _oUsrWcTCWOptionManager.clsTbEdit.uiFind = x;
                        _oUsrWcTCWOptionManager.clsTbEdit.uiFindOrder = v;
                        break;
                    }
                }
                // Rebuilds every toolbar from the updated options, not only the edit one.
                RestoreToolBar();
            }
        }
        /// <summary>
        /// Handles voice info context menu clicks with the same first-match text lookup as the
        /// other handlers.
        /// </summary>
        void VoiceInfoContextEvent(object sender,EventArgs e) {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if(item==null)
                return;
            int index = 0;
            for(index = 0;index<tcwContextMenuVoiceInfo.Items.Count;index++) {
                if(tcwContextMenuVoiceInfo.Items[index].Text==item.Text)
                    break;
            }
            // Passes the entry's position and current Checked state to MuchTBVoice.
            MuchTBVoice(index,item.Checked);
        }
    }
}
