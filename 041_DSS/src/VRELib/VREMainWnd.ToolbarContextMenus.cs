/*
 * Keeps the editor's toolbars in step with their context menus, which are paired one to one: File,
 * Edit, voice information, Dictation, DNS commands, Template and Font. Each click handler finds
 * the clicked entry's position in its menu by comparing Text, then passes that position and the
 * entry's Checked state to the paired MuchTB method. On the hide path, the MuchTB method removes
 * the matching toolbar item, calls a Read…ToolbarInfo method and then RestoreToolBar. On the show
 * path, it sets that command's flag in the option manager to 1, with an order equal to the
 * toolbar's current item count, and then calls RestoreToolBar. Menu entry order, switch case
 * numbers and toolbar item texts must all agree for a click to reach the right command. Every
 * method logs exceptions through VRLog and does not rethrow them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DSS.GUIControlLib;
using DSS.GUIResourceLib;

namespace VRELib
{
    /// <summary>
    /// Inherits from Form. VREditor's main form.  
    /// </summary>
    public partial class VREMainWnd : Form
    {
        #region Event Handlers

        /// <summary>
        /// Handles File contextmenu items click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FileContextIvent(object sender, EventArgs e)
        {
            // Runs when an entry in the File toolbar's context menu is clicked. It converts the
            // sender into a position in that menu and hands it, with the entry's Checked state, to
            // MuchTBFile, which does all the toolbar and option work.
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                // Only a ToolStripMenuItem carries the Text and Checked values needed below. Any
                // other sender returns at once and changes nothing.
                if (item == null)
                {
                    return;
                }
                // Entries are matched by displayed Text, not by reference, and the first equal
                // Text wins. If no entry matches, the loop runs to the end and index equals
                // Items.Count, which no case in MuchTBFile's switch handles.
                int index = 0;
                for (index = 0; index < vreContextMenuFile.Items.Count; index++)
                {
                    if (vreContextMenuFile.Items[index].Text == item.Text)
                    {
                        break;
                    }
                }
                // The position is used directly as MuchTBFile's case number, so the menu must list
                // copy to clipboard, send for correction, finished, pending and cancel in that
                // order, as cases 0 to 4.
                MuchTBFile(index, item.Checked);
            }
            catch (Exception ex)
            {
                // The exception is logged with class name, method name and message, then
                // swallowed, so the click never propagates an error to the form.
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "FileContextIvent", ex.Message);
            }
        }

        /// <summary>
        /// Changes File toolbarItem according to the contextmenu items.
        /// </summary>
        /// <param name="index">The order of Items collection in contextmenu</param>
        /// <param name="check">If true, hide it, else, show</param>
        private void MuchTBFile(int index, bool check)
        {
            // Takes one of two paths. When check is true, it removes the toolbar button whose Text
            // equals the menu entry's Text, then rebuilds the File flags from the buttons that
            // remain. When check is false, it marks the command as shown and places it after
            // everything already on the toolbar.
            try
            {
                // Read before any change, so it is one past the last current position. Example:
                // with items at positions 0, 1 and 2 the count is 3, so showing finished gives
                // uiFinishedOrder 3, behind all three.
                uint order = (uint)vreFileToolbar.Items.Count;//maximum ordinal
                uint uiCheck = 0;

                if (check)  // if before show, now hide
                {
                    // The count is cached in i even though Remove shortens the collection. The
                    // loop breaks immediately after its single Remove, so it never indexes past
                    // the new end.
                    for (int i = vreFileToolbar.Items.Count, j = 0; j < i; j++)
                    {
                        // Items that are not ToolStripButton, such as separators, give null and
                        // are skipped. A button matches only if its Text is exactly the menu
                        // entry's Text, so the two texts must be kept identical.
                        ToolStripButton tbItem = vreFileToolbar.Items[j] as ToolStripButton;
                        if (tbItem != null)
                        {
                            if (vreContextMenuFile.Items[index].Text == tbItem.Text)
                            {
                                vreFileToolbar.Items.Remove(tbItem);
                                break;
                            }
                        }
                    }
                    // ReadFileToolbarInfo clears all five File flags, then sets them again from
                    // the remaining buttons with their new positions. This closes the gap the
                    // removed button left before RestoreToolBar runs.
                    ReadFileToolbarInfo();
                    RestoreToolBar();
                    return;
                }

                // The value 1 marks a command as shown. It is the same value ReadFileToolbarInfo
                // writes for buttons it finds on the toolbar, while 0 is what it writes for absent
                // ones.
                uiCheck = 1;
                // Only the selected command's flag and order are written; every other File command
                // keeps its values. An index outside 0 to 4, including the not-found value, falls
                // to default and writes nothing.
                switch (index)
                {
                    case 0: //copy to clipboard
                        _oUsrWcVREOptionManager.clsTbFile.uiCopyToClipboard = uiCheck;
                        _oUsrWcVREOptionManager.clsTbFile.uiCopyToClipboardOrder = order;
                        break;
                    case 1: //send for correction
                        _oUsrWcVREOptionManager.clsTbFile.uiSendForCorrection = uiCheck;
                        _oUsrWcVREOptionManager.clsTbFile.uiSendForCorrectionOrder = order;
                        break;
                    case 2: //finished
                        _oUsrWcVREOptionManager.clsTbFile.uiFinished = uiCheck;
                        _oUsrWcVREOptionManager.clsTbFile.uiFinishedOrder = order;
                        break;
                    case 3: //pending
                        _oUsrWcVREOptionManager.clsTbFile.uiPending = uiCheck;
                        _oUsrWcVREOptionManager.clsTbFile.uiPendingOrder = order;
                        break;
                    case 4: //cancel
                        _oUsrWcVREOptionManager.clsTbFile.uiCancel = uiCheck;
                        _oUsrWcVREOptionManager.clsTbFile.uiCancelOrder = order;
                        break;                    
                    default:
                        break;
                }
                // Reached only on the show path, after the flag and order have been written. The
                // hide path returned earlier, after its own RestoreToolBar call.
                RestoreToolBar();
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "MuchTBFile", ex.Message);
            }
        }

        /// <summary>
        /// Handles Edit contextmenu items click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditvrContextIvent(object sender, EventArgs e)
        {
            // The same lookup as the File handler, but over the Edit context menu, handing the
            // position and Checked state to MuchTBEdit.
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                if (item == null)
                {
                    return;
                }
                // The first entry with equal Text gives the position. If nothing matches, index is
                // Items.Count, and MuchTBEdit's default case then writes no flag on the show path.
                int index = 0;
                for (index = 0; index < vreContextMenuEdit.Items.Count; index++)
                {
                    if (vreContextMenuEdit.Items[index].Text == item.Text)
                    {
                        break;
                    }
                }
                // MuchTBEdit's cases 0 to 10 run from undo to compound word, so the Edit menu
                // entries must follow that order.
                MuchTBEdit(index, item.Checked);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "EditvrContextIvent", ex.Message);
            }
        }

        /// <summary>
        /// Changes Edit toolbarItem according to the contextmenu items.
        /// </summary>
        /// <param name="index">The order of Items collection in contextmenu</param>
        /// <param name="check">If true, hide it, else, show</param>
        private void MuchTBEdit(int index, bool check)
        {
            // Works like MuchTBFile, but on vreEditToolbar and clsTbEdit: check true removes a
            // button and refreshes, check false marks the command shown at the end.
            try
            {
                // Example: if the Edit toolbar holds undo, redo and cut, the count is 3. Showing
                // paste (index 4) then sets uiPaste to 1 and uiPasteOrder to 3.
                uint order = (uint)vreEditToolbar.Items.Count;//maximum ordinal
                uint uiCheck = 0;

                if (check)  // if before show, now hide
                {
                    // The cached count is fine here because the loop breaks right after the single
                    // Remove. Only ToolStripButton items are compared, by exact Text.
                    for (int i = vreEditToolbar.Items.Count, j = 0; j < i; j++)
                    {
                        ToolStripButton tbItem = vreEditToolbar.Items[j] as ToolStripButton;
                        if (tbItem != null)
                        {
                            if (vreContextMenuEdit.Items[index].Text == tbItem.Text)
                            {
                                vreEditToolbar.Items.Remove(tbItem);
                                break;
                            }
                        }
                    }
                    // As on the File path, ReadEditvrToolbarInfo runs after the removal and before
                    // RestoreToolBar.
                    ReadEditvrToolbarInfo();
                    RestoreToolBar();
                    return;
                }

                uiCheck = 1;
                // Eleven commands, cases 0 to 10. Each writes only its own flag and order, and any
                // other index leaves clsTbEdit unchanged.
                switch (index)
                {
                    case 0: //undo
                        _oUsrWcVREOptionManager.clsTbEdit.uiUndo = uiCheck;
                        _oUsrWcVREOptionManager.clsTbEdit.uiUndoOrder = order;
                        break;
                    case 1: //redo
                        _oUsrWcVREOptionManager.clsTbEdit.uiRedo = uiCheck;
                        _oUsrWcVREOptionManager.clsTbEdit.uiRedoOrder = order;
                        break;
                    case 2: //cut
                        _oUsrWcVREOptionManager.clsTbEdit.uiCut = uiCheck;
                        _oUsrWcVREOptionManager.clsTbEdit.uiCutOrder = order;
                        break;
                    case 3: //copy
                        _oUsrWcVREOptionManager.clsTbEdit.uiCopy = uiCheck;
                        _oUsrWcVREOptionManager.clsTbEdit.uiCopyOrder = order;
                        break;
                    case 4: //paste
                        _oUsrWcVREOptionManager.clsTbEdit.uiPaste = uiCheck;
                        _oUsrWcVREOptionManager.clsTbEdit.uiPasteOrder = order;
                        break;
                    case 5: //select previous word
                        _oUsrWcVREOptionManager.clsTbEdit.uiSelectPreviousWord = uiCheck;
                        _oUsrWcVREOptionManager.clsTbEdit.uiSelectPreviousWordOrder = order;
                        break;
                    case 6: //select next word
                        _oUsrWcVREOptionManager.clsTbEdit.uiSelectNextWord = uiCheck;
                        _oUsrWcVREOptionManager.clsTbEdit.uiSelectNextWordOrder = order;
                        break;
                    case 7: //move cursor backward
                        _oUsrWcVREOptionManager.clsTbEdit.uiMoveCursorBackward = uiCheck;
                        _oUsrWcVREOptionManager.clsTbEdit.uiMoveCursorBackwardOrder = order;
                        break;
                    case 8: //move cursor forward
                        _oUsrWcVREOptionManager.clsTbEdit.uiMoveCursorForward = uiCheck;
                        _oUsrWcVREOptionManager.clsTbEdit.uiMoveCursorForwardOrder = order;
                        break;
                    case 9: //capitalize word
                        _oUsrWcVREOptionManager.clsTbEdit.uiCapitalizeWord = uiCheck;
                        _oUsrWcVREOptionManager.clsTbEdit.uiCapitalizeWordOrder = order;
                        break;
                    case 10://compound word
                        _oUsrWcVREOptionManager.clsTbEdit.uiCompoundWord = uiCheck;
                        _oUsrWcVREOptionManager.clsTbEdit.uiCompoundWordOrder = order;
                        break;
                    default:
                        break;
                }
                RestoreToolBar();
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "MuchTBEdit", ex.Message);
            }
        }

        /// <summary>
        /// Handles VoiceInformation contextmenu items click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VoiceInfoContextIvent(object sender, EventArgs e)
        {
            // Handles clicks on the voice information context menu. The position found by Text is
            // passed with the entry's Checked state to MuchTBVoice.
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                if (item == null)
                {
                    return;
                }
                // If no entry's Text matches, index is the menu's item count, which falls outside
                // MuchTBVoice's three cases.
                int index = 0;
                for (index = 0; index < vreContextMenuVoiceInfo.Items.Count; index++)
                {
                    if (vreContextMenuVoiceInfo.Items[index].Text == item.Text)
                    {
                        break;
                    }
                }
                MuchTBVoice(index, item.Checked);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "VoiceInfoContextIvent", ex.Message);
            }
        }

        /// <summary>
        /// Changes VoiceInformation toolbarItem according to the contextmenu items.
        /// </summary>
        /// <param name="index">The order of Items collection in contextmenu</param>
        /// <param name="check">If true, hide it, else, show</param>
        private void MuchTBVoice(int index, bool check)
        {
            // Same two paths as the other MuchTB methods, working on vreVoiceInfoToolbar and
            // clsTbVoiceInfo.
            try
            {
                // Example: with two items on the toolbar, showing edit job data (index 2) gives
                // uiEditJobDataOrder 2, after positions 0 and 1.
                uint order = (uint)vreVoiceInfoToolbar.Items.Count;//maximum ordinal
                uint uiCheck = 0;

                if (check)  // if before show, now hide
                {
                    // Only ToolStripButton items are compared. The loop stops at the first button
                    // whose Text equals the chosen menu entry's Text.
                    for (int i = vreVoiceInfoToolbar.Items.Count, j = 0; j < i; j++)
                    {
                        ToolStripButton tbItem = vreVoiceInfoToolbar.Items[j] as ToolStripButton;
                        if (tbItem != null)
                        {
                            if (vreContextMenuVoiceInfo.Items[index].Text == tbItem.Text)
                            {
                                vreVoiceInfoToolbar.Items.Remove(tbItem);
                                break;
                            }
                        }
                    }
                    // After the removal, ReadVoiceToolbarInfo is called before RestoreToolBar,
                    // matching the order used on the other toolbars.
                    ReadVoiceToolbarInfo();
                    RestoreToolBar();
                    return;
                }

                uiCheck = 1;
                // Cases 0 to 2 are priority, information and edit job data, and must match the
                // menu order. Other indices write nothing.
                switch (index)
                {
                    case 0: //priority
                        _oUsrWcVREOptionManager.clsTbVoiceInfo.uiPriority = uiCheck;
                        _oUsrWcVREOptionManager.clsTbVoiceInfo.uiPriorityOrder = order;
                        break;
                    case 1: //information
                        _oUsrWcVREOptionManager.clsTbVoiceInfo.uiInformation = uiCheck;
                        _oUsrWcVREOptionManager.clsTbVoiceInfo.uiInformationOrder = order;
                        break;
                    case 2: //editJobData
                        _oUsrWcVREOptionManager.clsTbVoiceInfo.uiEditJobData = uiCheck;
                        _oUsrWcVREOptionManager.clsTbVoiceInfo.uiEditJobDataOrder = order;
                        break;                 
                    default:
                        break;
                }
                RestoreToolBar();
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "MuchTBVoice", ex.Message);
            }
        }

        /// <summary>
        ///Handles Dictation contextmenu items click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DictationContextIvent(object sender, EventArgs e)
        {
            // Handles clicks on the Dictation context menu, passing the entry's position and
            // Checked state to MuchTBDictation.
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                if (item == null)
                {
                    return;
                }
                // The first entry with equal Text gives the position, or the item count when none
                // matches.
                int index = 0;
                for (index = 0; index < vreContextMenuDictation.Items.Count; index++)
                {
                    if ((vreContextMenuDictation.Items[index]).Text == item.Text)
                    {
                        break;
                    }
                }
                MuchTBDictation(index, item.Checked);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "DictationContextIvent", ex.Message);
            }
        }

        /// <summary>
        /// Changes Dictation toolbarItem according to the contextmenu items.
        /// </summary>
        /// <param name="index">The order of Items collection in contextmenu</param>
        /// <param name="check">If true, hide it, else, show</param>
        private void MuchTBDictation(int index, bool check)
        {
            // Like the other MuchTB methods, but the Dictation toolbar can also hold a
            // ToolStripDropDownButton. That item is found by type on the hide path.
            try
            {
                #region 绩味
                // Example: with six items on the toolbar, showing volume (index 6) sets uiVolume
                // to 1 and uiVolumeOrder to 6.
                uint order = (uint)vreDictationToolbar.Items.Count;//maximum ordinal
                uint uiCheck = 0;

                if (check)  // if before show, now hide
                {
                    // Items are visited in toolbar order, and the first match of either kind is
                    // removed before the loop breaks.
                    for (int i = vreDictationToolbar.Items.Count, j = 0; j < i; j++)
                    {
                        // Buttons are matched by exact Text. Any item that is not a button goes to
                        // the else branch.
                        ToolStripButton tbItem = vreDictationToolbar.Items[j] as ToolStripButton;
                        if (tbItem != null)
                        {
                            if (vreContextMenuDictation.Items[index].Text == tbItem.Text)
                            {
                                vreDictationToolbar.Items.Remove(tbItem);
                                break;
                            }
                        }
                        else
                        {
                            // The drop-down's own Text is never compared; it is matched by its
                            // type alone. The check that follows compares only the chosen menu
                            // entry with a glossary string.
                            ToolStripDropDownButton modesTBItem = vreDictationToolbar.Items[j] as ToolStripDropDownButton;
                            if (modesTBItem != null)
                            {
                                // If the chosen entry's Text equals the trimmed glossary string
                                // SDS_0945, the first drop-down button reached in the loop is
                                // removed. For any other entry, drop-down buttons are passed over.
                                if (vreContextMenuDictation.Items[index].Text == Glossary.GetStringTrimAccesskey(Glossary.LANGID.SDS_0945))
                                {
                                    vreDictationToolbar.Items.Remove(modesTBItem);
                                    break;
                                }
                            }
                        }
                    }
                    // ReadDictationToolbarInfo runs after the removal and before RestoreToolBar.
                    ReadDictationToolbarInfo();
                    RestoreToolBar();
                    return;
                }

                uiCheck = 1;
                // Eight commands, cases 0 to 7, from record to modes. Menu order must match them,
                // and the not-found index writes nothing.
                switch (index)
                {
                    case 0: //record
                        _oUsrWcVREOptionManager.clsTbDictation.uiRecord = uiCheck;
                        _oUsrWcVREOptionManager.clsTbDictation.uiRecordOrder = order;
                        break;
                    case 1: //playStop
                        _oUsrWcVREOptionManager.clsTbDictation.uiPlayStop = uiCheck;
                        _oUsrWcVREOptionManager.clsTbDictation.uiPlayStopOrder = order;
                        break;
                    case 2: //home
                        _oUsrWcVREOptionManager.clsTbDictation.uiHome = uiCheck;
                        _oUsrWcVREOptionManager.clsTbDictation.uiHomeOrder = order;
                        break;
                    case 3: //rewind
                        _oUsrWcVREOptionManager.clsTbDictation.uiRewind = uiCheck;
                        _oUsrWcVREOptionManager.clsTbDictation.uiRewindOrder = order;
                        break;
                    case 4: //fastForward
                        _oUsrWcVREOptionManager.clsTbDictation.uiFastForward = uiCheck;
                        _oUsrWcVREOptionManager.clsTbDictation.uiFastForwardOrder = order;
                        break;
                    case 5: //end
                        _oUsrWcVREOptionManager.clsTbDictation.uiEnd = uiCheck;
                        _oUsrWcVREOptionManager.clsTbDictation.uiEndOrder = order;
                        break;
                    case 6: //volume
                        _oUsrWcVREOptionManager.clsTbDictation.uiVolume = uiCheck;
                        _oUsrWcVREOptionManager.clsTbDictation.uiVolumeOrder = order;
                        break;
                    case 7: //modes
                        _oUsrWcVREOptionManager.clsTbDictation.uiModes = uiCheck;
                        _oUsrWcVREOptionManager.clsTbDictation.uiModesOrder = order;
                        break;                                      

                    default:
                        break;
                }
                #endregion
                RestoreToolBar();
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "MuchTBDictation", ex.Message);
            }            
        }
      
        

        /// <summary>
        /// Handles DragonCommands contextmenu items click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DragonContextIvent(object sender, EventArgs e)
        {
            // Handles clicks on the DNS commands context menu, passing the entry's position and
            // Checked state to MuchTBDragon.
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                if (item == null)
                {
                    return;
                }
                // The position comes from the first entry with equal Text, or is the menu's item
                // count when none matches.
                int index = 0;
                for (index = 0; index < vreContextMenuDNSCommands.Items.Count; index++)
                {
                    if ((vreContextMenuDNSCommands.Items[index]).Text == item.Text)
                    {
                        break;
                    }
                }
                MuchTBDragon(index, item.Checked);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "DragonContextIvent", ex.Message);
            }
        }

        /// <summary>
        /// Changes DNSCommands toolbarItem according to the contextmenu items.
        /// </summary>
        /// <param name="index">The order of Items collection in contextmenu</param>
        /// <param name="check">If true, hide it, else, show</param>
        private void MuchTBDragon(int index, bool check)
        {
            // Same two paths, on vreDNSCommandsToolbar and clsTbDragonCommands. Only
            // ToolStripButton items can be removed here.
            try
            {
                #region  佬
                // Example: with four items present, showing create new command (index 5) gives
                // uiCreateNewCommandOrder 4.
                uint order = (uint)vreDNSCommandsToolbar.Items.Count;//maximum ordinal
                uint uiCheck = 0;

                if (check)  // if before show, now hide
                {
                    // The loop stops at the first button whose Text equals the menu entry's Text,
                    // so exactly one item at most is removed.
                    for (int i = vreDNSCommandsToolbar.Items.Count, j = 0; j < i; j++)
                    {
                        ToolStripButton tbItem = vreDNSCommandsToolbar.Items[j] as ToolStripButton;
                        if (tbItem != null)
                        {
                            if (vreContextMenuDNSCommands.Items[index].Text == tbItem.Text)
                            {
                                vreDNSCommandsToolbar.Items.Remove(tbItem);
                                break;
                            }
                        }
                    }
                    // ReadDragonToolbarInfo runs after the removal and before RestoreToolBar.
                    ReadDragonToolbarInfo();
                    RestoreToolBar();
                    return;
                }

                uiCheck = 1;
                // Cases 0 to 5 run from correction dialog to create new command and must match the
                // menu order. Other indices leave the options unchanged.
                switch (index)
                {
                    case 0: //correctionDialog
                        _oUsrWcVREOptionManager.clsTbDragonCommands.uiCorrectionDialog = uiCheck;
                        _oUsrWcVREOptionManager.clsTbDragonCommands.uiCorrectionDialogOrder = order;
                        break;
                    case 1: //spellDialog
                        _oUsrWcVREOptionManager.clsTbDragonCommands.uiSpellDialog = uiCheck;
                        _oUsrWcVREOptionManager.clsTbDragonCommands.uiSpellDialogOrder = order;
                        break;
                    case 2: //trainWord
                        _oUsrWcVREOptionManager.clsTbDragonCommands.uiTrainWord = uiCheck;
                        _oUsrWcVREOptionManager.clsTbDragonCommands.uiTrainWordOrder = order;
                        break;
                    case 3: //addNewWord
                        _oUsrWcVREOptionManager.clsTbDragonCommands.uiAddNewWord = uiCheck;
                        _oUsrWcVREOptionManager.clsTbDragonCommands.uiAddNewWordOrder = order;
                        break;
                    case 4: //audioWizard
                        _oUsrWcVREOptionManager.clsTbDragonCommands.uiAudioWizard = uiCheck;
                        _oUsrWcVREOptionManager.clsTbDragonCommands.uiAudioWizardOrder = order;
                        break;
                    case 5: //createNewCommand
                        _oUsrWcVREOptionManager.clsTbDragonCommands.uiCreateNewCommand = uiCheck;
                        _oUsrWcVREOptionManager.clsTbDragonCommands.uiCreateNewCommandOrder = order;
                        break;                    
                    default:
                        break;
                }
                #endregion
                RestoreToolBar();
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "MuchTBDragon", ex.Message);
            }
        }

        /// <summary>
        /// Handles Template contextmenu items click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TemplateContextIvent(object sender, EventArgs e)
        {
            // Handles clicks on the Template context menu, passing the entry's position and
            // Checked state to MuchTBTemplate.
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                if (item == null)
                {
                    return;
                }
                // The first entry with equal Text gives the position. When nothing matches, index
                // is the item count.
                int index = 0;
                for (index = 0; index < vreContextMenuTemplate.Items.Count; index++)
                {
                    if ((vreContextMenuTemplate.Items[index]).Text == item.Text)
                    {
                        break;
                    }
                }
                MuchTBTemplate(index, item.Checked);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "DragonContextIvent", ex.Message);
            }
        }

        /// <summary>
        /// Changes Template toolbarItem according to the contextmenu items.
        /// </summary>
        /// <param name="index">The order of Items collection in contextmenu</param>
        /// <param name="check">If true, hide it, else, show</param>
        private void MuchTBTemplate(int index, bool check)
        {
            // Same two paths, on vreTemplateToolbar and clsTbTemplate. A ToolStripComboBox on this
            // toolbar is matched by type through a glossary string rather than by its own text.
            try
            {
                #region  佬
                // Example: with two items present, showing clear field delimiters (index 3) sets
                // its order to 2.
                uint order = (uint)vreTemplateToolbar.Items.Count;//maximum ordinal
                uint uiCheck = 0;

                if (check)  // if before show, now hide
                {
                    // Items are visited in toolbar order, and the first match, whether button or
                    // combo box, is removed.
                    for (int i = vreTemplateToolbar.Items.Count, j = 0; j < i; j++)
                    {
                        ToolStripButton tbItem = vreTemplateToolbar.Items[j] as ToolStripButton;
                        if (tbItem != null)
                        {
                            if (vreContextMenuTemplate.Items[index].Text == tbItem.Text)
                            {
                                vreTemplateToolbar.Items.Remove(tbItem);
                                break;
                            }
                        }
                        else
                        {
                            // The combo box's own Text is not compared. The branch depends only on
                            // whether the chosen menu entry's Text equals the trimmed glossary
                            // string SDS_0900, and if so the first combo box reached is removed.
                            ToolStripComboBox cmbTemplateTBItem = vreTemplateToolbar.Items[j] as ToolStripComboBox;
                            if (cmbTemplateTBItem != null)
                            {
                                if (vreContextMenuTemplate.Items[index].Text == Glossary.GetStringTrimAccesskey(Glossary.LANGID.SDS_0900))
                                {
                                    vreTemplateToolbar.Items.Remove(cmbTemplateTBItem);
                                    break;
                                }
                            }
                        }
                    }
                    // ReadTemplateToolbarInfo runs after the removal and before RestoreToolBar.
                    ReadTemplateToolbarInfo();
                    RestoreToolBar();
                    return;
                }

                uiCheck = 1;
                // Cases 0 to 3 run from template document to clear field delimiters. Menu order
                // must match, and other indices write nothing.
                switch (index)
                {
                    case 0: //templateDocument
                        _oUsrWcVREOptionManager.clsTbTemplate.uiTemplateDocument = uiCheck;
                        _oUsrWcVREOptionManager.clsTbTemplate.uiTemplateDocumentOrder = order;
                        break;
                    case 1: //previousField
                        _oUsrWcVREOptionManager.clsTbTemplate.uiPreviousField = uiCheck;
                        _oUsrWcVREOptionManager.clsTbTemplate.uiPreviousFieldOrder = order;
                        break;
                    case 2: //nextField
                        _oUsrWcVREOptionManager.clsTbTemplate.uiNextField = uiCheck;
                        _oUsrWcVREOptionManager.clsTbTemplate.uiNextFieldOrder = order;
                        break;
                    case 3: //clearFieldDelimiters
                        _oUsrWcVREOptionManager.clsTbTemplate.uiClearFieldDelimiters = uiCheck;
                        _oUsrWcVREOptionManager.clsTbTemplate.uiClearFieldDelimitersOrder = order;
                        break;                
                    default:
                        break;
                }
                #endregion
                RestoreToolBar();
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "MuchTBDragon", ex.Message);
            }
        }

        /// <summary>
        /// Handles Font contextmenu items click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FontContextIvent(object sender, EventArgs e)
        {
            // Handles clicks on the Font context menu, passing the entry's position and Checked
            // state to MuchTBFont.
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                if (item == null)
                {
                    return;
                }
                // The first entry with equal Text gives the position, or the item count when none
                // matches.
                int index = 0;
                for (index = 0; index < vreContextMenuFont.Items.Count; index++)
                {
                    if ((vreContextMenuFont.Items[index]).Text == item.Text)
                    {
                        break;
                    }
                }
                MuchTBFont(index, item.Checked);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "MuchTBDragon", ex.Message);
            }
        }

        /// <summary>
        /// Changes Font toolbarItem according to the contextmenu items.
        /// </summary>
        /// <param name="index">The order of Items collection in contextmenu</param>
        /// <param name="check">If true, hide it, else, show</param>
        private void MuchTBFont(int index, bool check)
        {
            // Same two paths, on vreFontToolbar and clsTbFormatting. This toolbar holds buttons
            // plus two combo boxes, and the combo boxes are told apart by their Name.
            try
            {
                #region  布办
                // Example: with five items present, showing bullets (index 8) sets uiBullets to 1
                // and uiBulletsOrder to 5.
                uint order = (uint)vreFontToolbar.Items.Count;//maximum ordinal
                uint uiCheck = 0;

                if (check)  // if before show, now hide
                {
                    // The loop breaks right after its single Remove, so the cached count is never
                    // used against the shorter collection.
                    for (int i = vreFontToolbar.Items.Count, j = 0; j < i; j++)
                    {
                        ToolStripButton tbItem = vreFontToolbar.Items[j] as ToolStripButton;
                        if (tbItem != null)
                        {
                            if (vreContextMenuFont.Items[index].Text == tbItem.Text)
                            {
                                vreFontToolbar.Items.Remove(tbItem);
                                break;
                            }
                        }
                        else
                        {
                            // Font name and font size have no button text to compare. Each combo
                            // box's Name is mapped to a glossary string, and that string stands in
                            // for the text the menu entry must equal.
                            ToolStripComboBox cmbBoxTBItem = vreFontToolbar.Items[j] as ToolStripComboBox;
                            if (cmbBoxTBItem != null)
                            {
                                // A combo box with any other Name leaves menuText null, so it matches
                                // no menu text that is set.
                                string menuText = null;
                                if (cmbBoxTBItem.Name == "vreFontTBCmbFontName")
                                {
                                    menuText = Glossary.GetStringTrimAccesskey(Glossary.LANGID.SDS_0232);
                                }
                                else if (cmbBoxTBItem.Name == "vreFontTBCmbFontSize")
                                {
                                    menuText = Glossary.GetStringTrimAccesskey(Glossary.LANGID.SDS_0233);
                                }

                                // Only the combo box whose mapped string equals the chosen entry's
                                // Text is removed. Example: choosing the entry whose Text equals
                                // trimmed SDS_0233 removes the combo box named
                                // vreFontTBCmbFontSize.
                                if (vreContextMenuFont.Items[index].Text == menuText)
                                {
                                    vreFontToolbar.Items.Remove(cmbBoxTBItem);
                                    break;
                                }
                            }

                        }
                    }
                    // ReadFontToolbarInfo recomputes every formatting flag and order from what
                    // remains on the toolbar, so the positions close up before RestoreToolBar.
                    ReadFontToolbarInfo();
                    RestoreToolBar();
                    return;
                }

                uiCheck = 1;
                // Ten commands, cases 0 to 9. Font and font size take cases 0 and 1, so they must
                // be the first two menu entries; other indices write nothing.
                switch (index)
                {
                    case 0: //font
                        _oUsrWcVREOptionManager.clsTbFormatting.uiFont = uiCheck;
                        _oUsrWcVREOptionManager.clsTbFormatting.uiFontOrder = order;
                        break;
                    case 1: //fontSize
                        _oUsrWcVREOptionManager.clsTbFormatting.uiFontSize = uiCheck;
                        _oUsrWcVREOptionManager.clsTbFormatting.uiFontSizeOrder = order;
                        break;
                    case 2: //bold
                        _oUsrWcVREOptionManager.clsTbFormatting.uiBold = uiCheck;
                        _oUsrWcVREOptionManager.clsTbFormatting.uiBoldOrder = order;
                        break;
                    case 3: //italic
                        _oUsrWcVREOptionManager.clsTbFormatting.uiItalic = uiCheck;
                        _oUsrWcVREOptionManager.clsTbFormatting.uiItalicOrder = order;
                        break;
                    case 4: //underline
                        _oUsrWcVREOptionManager.clsTbFormatting.uiUnderline = uiCheck;
                        _oUsrWcVREOptionManager.clsTbFormatting.uiUnderlineOrder = order;
                        break;
                    case 5: //alignLeft
                        _oUsrWcVREOptionManager.clsTbFormatting.uiAlignLeft = uiCheck;
                        _oUsrWcVREOptionManager.clsTbFormatting.uiAlignLeftOrder = order;
                        break;
                    case 6: //center
                        _oUsrWcVREOptionManager.clsTbFormatting.uiCenter = uiCheck;
                        _oUsrWcVREOptionManager.clsTbFormatting.uiCenterOrder = order;
                        break;
                    case 7: //alignRight
                        _oUsrWcVREOptionManager.clsTbFormatting.uiAlignRight = uiCheck;
                        _oUsrWcVREOptionManager.clsTbFormatting.uiAlignRightOrder = order;
                        break;
                    case 8: //bullets
                        _oUsrWcVREOptionManager.clsTbFormatting.uiBullets = uiCheck;
                        _oUsrWcVREOptionManager.clsTbFormatting.uiBulletsOrder = order;
                        break;
                    case 9: //font color
                        _oUsrWcVREOptionManager.clsTbFormatting.uiFontColor = uiCheck;
                        _oUsrWcVREOptionManager.clsTbFormatting.uiFontColorOrder = order;
                        break;                    
                    default:
                        break;
                }
                #endregion
                RestoreToolBar();
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "MuchTBFont", ex.Message);
            }
        }

        /// <summary>
        /// 读取厘碉Font
        /// </summary>
        private void ReadFontToolbarInfo()
        {
            // Rebuilds clsTbFormatting from the live Font toolbar. It clears every shown flag,
            // then walks the toolbar and sets a flag to 1, with that item's position as its order,
            // for each item it can link to a menu entry.
            try
            {
                // Written as the flag value for every item found on the toolbar, matching the 1
                // that MuchTBFont writes when showing a command.
                uint uiCheck = 1;
                // Only the flags are cleared, never the order fields. A command not found below
                // keeps its old order, but with flag 0.
                _oUsrWcVREOptionManager.clsTbFormatting.uiFont = 0;
                _oUsrWcVREOptionManager.clsTbFormatting.uiFontSize = 0;
                _oUsrWcVREOptionManager.clsTbFormatting.uiBold = 0;
                _oUsrWcVREOptionManager.clsTbFormatting.uiItalic = 0;
                _oUsrWcVREOptionManager.clsTbFormatting.uiUnderline = 0;
                _oUsrWcVREOptionManager.clsTbFormatting.uiFontColor = 0;
                _oUsrWcVREOptionManager.clsTbFormatting.uiAlignLeft = 0;
                _oUsrWcVREOptionManager.clsTbFormatting.uiCenter = 0;
                _oUsrWcVREOptionManager.clsTbFormatting.uiAlignRight = 0;
                _oUsrWcVREOptionManager.clsTbFormatting.uiBullets = 0;
                // i is both the loop index and the order written below, so orders follow the
                // toolbar's current positions. Example: a toolbar of [font name combo, bold,
                // italic] gives font order 0, bold order 1 and italic order 2, and leaves the
                // other seven flags at 0.
                for (uint i = 0; i < vreFontToolbar.Items.Count; ++i)
                {
                    // Buttons are linked to menu entries by Text. Combo boxes go to the else
                    // branch, and any other item type is ignored.
                    ToolStripButton tBItem = vreFontToolbar.Items[(int)i] as ToolStripButton;
                    if (tBItem != null)
                    {
                        int j = 0;
                        // j ends at the first menu entry with equal Text, or at the item count
                        // when none matches. A button with no matching entry hits default and sets
                        // nothing.
                        for (j = 0; j < vreContextMenuFont.Items.Count; j++)
                        {
                            if ((vreContextMenuFont.Items[j]).Text == tBItem.Text)
                            {
                                break;
                            }
                        }
                        // Buttons only handle cases 2 to 9. Positions 0 and 1 belong to the combo
                        // boxes, so a button whose Text matched either of those entries would set
                        // nothing.
                        switch (j)
                        {
                            case 2: //bold
                                _oUsrWcVREOptionManager.clsTbFormatting.uiBold = uiCheck;
                                _oUsrWcVREOptionManager.clsTbFormatting.uiBoldOrder = i;
                                break;
                            case 3: //italic
                                _oUsrWcVREOptionManager.clsTbFormatting.uiItalic = uiCheck;
                                _oUsrWcVREOptionManager.clsTbFormatting.uiItalicOrder = i;
                                break;
                            case 4: //underline
                                _oUsrWcVREOptionManager.clsTbFormatting.uiUnderline = uiCheck;
                                _oUsrWcVREOptionManager.clsTbFormatting.uiUnderlineOrder = i;
                                break;
                            case 5: //alignLeft
                                _oUsrWcVREOptionManager.clsTbFormatting.uiAlignLeft = uiCheck;
                                _oUsrWcVREOptionManager.clsTbFormatting.uiAlignLeftOrder = i;
                                break;
                            case 6: //center
                                _oUsrWcVREOptionManager.clsTbFormatting.uiCenter = uiCheck;
                                _oUsrWcVREOptionManager.clsTbFormatting.uiCenterOrder = i;
                                break;
                            case 7: //alignRight
                                _oUsrWcVREOptionManager.clsTbFormatting.uiAlignRight = uiCheck;
                                _oUsrWcVREOptionManager.clsTbFormatting.uiAlignRightOrder = i;
                                break;
                            case 8: //bullets
                                _oUsrWcVREOptionManager.clsTbFormatting.uiBullets = uiCheck;
                                _oUsrWcVREOptionManager.clsTbFormatting.uiBulletsOrder = i;
                                break;
                            case 9: //font color
                                _oUsrWcVREOptionManager.clsTbFormatting.uiFontColor = uiCheck;
                                _oUsrWcVREOptionManager.clsTbFormatting.uiFontColorOrder = i;
                                break;                       
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // The combo box's Name selects its glossary string. Any other Name leaves
                        // menuText null, and the search below then finds no entry that has text.
                        ToolStripComboBox cmbBoxTBItem = vreFontToolbar.Items[(int)i] as ToolStripComboBox;
                        if (cmbBoxTBItem != null)
                        {
                            string menuText = null;
                            if (cmbBoxTBItem.Name == "vreFontTBCmbFontName")
                            {
                                menuText = Glossary.GetStringTrimAccesskey(Glossary.LANGID.SDS_0232);
                            }
                            else if (cmbBoxTBItem.Name == "vreFontTBCmbFontSize")
                            {
                                menuText = Glossary.GetStringTrimAccesskey(Glossary.LANGID.SDS_0233);
                            }

                            int k = 0;
                            // The glossary string is turned into a menu position. Only positions 0
                            // and 1 set a flag, so the font name and font size entries must be the
                            // first two in the Font menu.
                            for (k = 0; k < vreContextMenuFont.Items.Count; k++)
                            {
                                if ((vreContextMenuFont.Items[k]).Text == menuText)
                                {
                                    break;
                                }
                            }
                            // Case 0 marks the font name combo as shown and case 1 the font size
                            // combo, each with its toolbar position as its order.
                            switch (k)
                            {
                                case 0:
                                    _oUsrWcVREOptionManager.clsTbFormatting.uiFont = uiCheck;
                                    _oUsrWcVREOptionManager.clsTbFormatting.uiFontOrder = i;
                                    break;
                                case 1:
                                    _oUsrWcVREOptionManager.clsTbFormatting.uiFontSize = uiCheck;
                                    _oUsrWcVREOptionManager.clsTbFormatting.uiFontSizeOrder = i;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure part-way through is logged and swallowed. Flags already written,
                // including the cleared ones, stay as they are.
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ReadFontToolbarInfo", ex.Message);
            }
        }
      
        /// <summary>
        /// 读取柳缔File
        /// </summary>
        private void ReadFileToolbarInfo()
        {
            // Rebuilds clsTbFile from the live File toolbar, using the same two steps as
            // ReadFontToolbarInfo: clear all five flags, then set flag 1 and order i for each
            // button that matches a menu entry.
            try
            {
                uint uiCheck = 1;
                // Only the flags are cleared. Order fields for commands absent from the toolbar
                // keep their previous values, but their flag stays 0.
                _oUsrWcVREOptionManager.clsTbFile.uiCopyToClipboard = 0;
                _oUsrWcVREOptionManager.clsTbFile.uiSendForCorrection = 0;
                _oUsrWcVREOptionManager.clsTbFile.uiFinished = 0;
                _oUsrWcVREOptionManager.clsTbFile.uiPending = 0;
                _oUsrWcVREOptionManager.clsTbFile.uiCancel = 0;
                // The position i becomes each command's order. Example: a toolbar of [finished,
                // cancel] gives uiFinishedOrder 0 and uiCancelOrder 1, and the other three flags
                // stay 0.
                for (uint i = 0; i < vreFileToolbar.Items.Count; ++i)
                {
                    // Only ToolStripButton items are considered. Separators or any other item type
                    // are skipped without taking a flag.
                    ToolStripButton item = vreFileToolbar.Items[(int)i] as ToolStripButton;
                    if (item != null)
                    {
                        int j = 0;
                        // j is the first menu entry with equal Text, or the item count when none
                        // matches, which then hits default.
                        for (j = 0; j < vreContextMenuFile.Items.Count; j++)
                        {
                            if ((vreContextMenuFile.Items[j]).Text == item.Text)
                            {
                                break;
                            }
                        }
                        // Cases 0 to 4 mirror MuchTBFile's switch, so both switches and the menu
                        // must keep the same order.
                        switch (j)
                        {
                            case 0: //copytoclipboard
                                _oUsrWcVREOptionManager.clsTbFile.uiCopyToClipboard = uiCheck;
                                _oUsrWcVREOptionManager.clsTbFile.uiCopyToClipboardOrder = i;
                                break;
                            case 1: //send for correction
                                _oUsrWcVREOptionManager.clsTbFile.uiSendForCorrection = uiCheck;
                                _oUsrWcVREOptionManager.clsTbFile.uiSendForCorrectionOrder = i;
                                break;
                            case 2: //finished
                                _oUsrWcVREOptionManager.clsTbFile.uiFinished = uiCheck;
                                _oUsrWcVREOptionManager.clsTbFile.uiFinishedOrder = i;
                                break;
                            case 3: //pending
                                _oUsrWcVREOptionManager.clsTbFile.uiPending = uiCheck;
                                _oUsrWcVREOptionManager.clsTbFile.uiPendingOrder = i;
                                break;
                            case 4: //cancel
                                _oUsrWcVREOptionManager.clsTbFile.uiCancel = uiCheck;
                                _oUsrWcVREOptionManager.clsTbFile.uiCancelOrder = i;
                                break;                         
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed. On failure, flags already cleared or set stay as they are.
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ReadFileToolbarInfo", ex.Message);
            }
        }
       
        
 

        #endregion  
    }
}
