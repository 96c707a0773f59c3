/*
 * Restores the toolbars of the VREMainWnd form from the current user's saved toolbar settings.
 * RestoreToolBar reads one settings object from the shared UtilDataManager instance and then
 * handles seven toolbars in a fixed sequence: File, Edit, Voice Info, Dictation, DNS Commands,
 * Template and Font. For each one it sets every item's visibility from a flag and sets the checked
 * state of the matching context-menu entry by position. It collects the visible items with their
 * saved order values in one reused list and passes that list to RealizeToolButton, then clears it
 * for the next toolbar. Only after all seven are realized does it size the toolbars, giving each
 * empty one, Device Commands included, a fixed narrow size and returning the others to AutoSize.
 * Any exception ends the remaining steps and is logged rather than rethrown.
 */
using System;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using log = DSS.GUIControlLib.Log;
using DSS.GUIControlLib;
using OptionManagement;

namespace VRELib
{
    public partial class VREMainWnd : System.Windows.Forms.Form
    {        
        /// <summary>
        /// Applies the saved toolbar settings of the current user to the main window. For each
        /// toolbar, every button is shown only when its saved flag is exactly 1, and the matching
        /// context-menu entry is checked to match. The visible buttons are gathered with their
        /// saved order values and handed to RealizeToolButton together with their toolbar.
        /// Afterwards every toolbar with no items is given a fixed size, so an empty strip keeps
        /// the height of a filled one.
        /// </summary>
        public void RestoreToolBar()
        {
            // The whole restore, including the early return for missing settings, sits in one try
            // block. A failure partway through, such as a context menu with fewer entries than an
            // index used below, leaves the toolbars handled before it in their new state and the
            // later ones unchanged, and it skips the sizing step entirely.
            try
            {
                // The settings object comes from the shared UtilDataManager instance. When no user
                // settings are loaded, the method logs the error and returns without touching any
                // toolbar or menu.
                OptionManagement.UsrWcVREditor sWcVREditor = null;
                // The settings object is read once. Every toolbar below takes its flags and order
                // values from this same reference, so all seven toolbars are restored from one
                // UserVREditor object.
                sWcVREditor = DSS.GUIControlLib.UtilDataManager.GetInstance().UserVREditor;
                // Only the settings object itself is checked here. Sub-objects such as clsTbFile
                // or clsTbFormatting are used without a null check, so a null one raises an
                // exception that the catch block at the end logs.
                if (sWcVREditor == null)
                {
                    // This path logs through the Log class, while the catch block at the end
                    // writes through VRLog, so the two failure paths go through different logger
                    // classes.
                    DSS.GUIControlLib.Log.Output(DSS.GUIControlLib.Log.LogType.Error, "VREMainWnd", "RestoreToolBar", "UserVREditor instance is null");
                    // Returning here changes nothing: every item keeps its current visibility,
                    // every menu entry keeps its check mark, and every toolbar keeps its current
                    // size and AutoSize setting.
                    return;
                }

                // Holds the visible items of one toolbar at a time, each registered with its saved
                // order value. It is cleared after each RealizeToolButton call, so every toolbar
                // is realized only from its own buttons. Forgetting a Clear would carry buttons
                // over into the next toolbar.
                List<ToolStripItem> a_TSIList = new List<ToolStripItem>();
                // A flag value of 1 means shown. Any other value, including 0 or an unexpected
                // number, hides the button and unchecks its menu entry. Hidden buttons are never
                // added to the list, so their order values are ignored.
                if (sWcVREditor.clsTbFile.uiCopyToClipboard == 1)
                {
                    // Both branches of each block write Visible and Checked. Calling the method
                    // again with changed settings therefore overwrites every earlier state, and no
                    // item keeps a value from a previous restore.
                    this.vreFileTBBtnCopyToClipboard.Visible = true;
                    // The context-menu entries are addressed by position, so entry 0 of
                    // vreContextMenuFile must stay the copy-to-clipboard entry. Reordering the
                    // menu items in the designer without changing these indices would check the
                    // wrong entries.
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreFileTBBtnCopyToClipboard, sWcVREditor.clsTbFile.uiCopyToClipboardOrder);
                    ((ToolStripMenuItem)(this.vreContextMenuFile.Items[0])).Checked = true;
                }
                else
                {
                    // Hiding only sets Visible to false and unchecks the entry. The item is not
                    // removed from any collection here; it just stays out of the list handed to
                    // RealizeToolButton.
                    this.vreFileTBBtnCopyToClipboard.Visible = false;
                    ((ToolStripMenuItem)(this.vreContextMenuFile.Items[0])).Checked = false;
                }
                // Example: with uiCopyToClipboard at 1 and uiSendForCorrection at 0, after these
                // two blocks the list holds only the copy-to-clipboard button with its
                // uiCopyToClipboardOrder value. Menu entry 0 is checked and entry 1 is unchecked.
                if (sWcVREditor.clsTbFile.uiSendForCorrection == 1)
                {
                    this.vreFileTBBtnSendForCorrection.Visible = true;
                    // The order value is read from the field with the same stem and an Order
                    // suffix in the same sub-object, here clsTbFile. Pairing a button with another
                    // item's order field would give it that item's position.
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreFileTBBtnSendForCorrection, sWcVREditor.clsTbFile.uiSendForCorrectionOrder);
                    ((ToolStripMenuItem)(this.vreContextMenuFile.Items[1])).Checked = true;
                }
                else
                {
                    this.vreFileTBBtnSendForCorrection.Visible = false;
                    ((ToolStripMenuItem)(this.vreContextMenuFile.Items[1])).Checked = false;
                }
                // Flags are tested one after another in this fixed sequence, so buttons enter the
                // list in block order. The saved order values are passed only to
                // SetToolButtonIndex, and nothing in this method sorts the list by them.
                if (sWcVREditor.clsTbFile.uiFinished == 1)
                {
                    this.vreFileTBBtnFinished.Visible = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreFileTBBtnFinished, sWcVREditor.clsTbFile.uiFinishedOrder);
                    ((ToolStripMenuItem)(this.vreContextMenuFile.Items[2])).Checked = true;
                }
                else
                {
                    this.vreFileTBBtnFinished.Visible = false;
                    ((ToolStripMenuItem)(this.vreContextMenuFile.Items[2])).Checked = false;
                }
                // Menu indices are zero-based positions in vreContextMenuFile.Items, so Pending
                // uses 3. Inserting an entry ahead of it in the menu shifts every later mapping by
                // one.
                if (sWcVREditor.clsTbFile.uiPending == 1)
                {
                    this.vreFileTBBtnPending.Visible = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreFileTBBtnPending, sWcVREditor.clsTbFile.uiPendingOrder);
                    ((ToolStripMenuItem)(this.vreContextMenuFile.Items[3])).Checked = true;
                }
                else
                {
                    this.vreFileTBBtnPending.Visible = false;
                    ((ToolStripMenuItem)(this.vreContextMenuFile.Items[3])).Checked = false;
                }
                // Cancel uses index 4, so vreContextMenuFile must hold at least five entries, and
                // each of the first five must be a ToolStripMenuItem. A separator or other item
                // type at these positions makes the cast throw and ends the restore.
                if (sWcVREditor.clsTbFile.uiCancel == 1)
                {
                    // As in every block, Visible is set first. If the cast or SetToolButtonIndex
                    // then throws, the button is already shown even though the rest of its block
                    // never ran.
                    this.vreFileTBBtnCancel.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuFile.Items[4])).Checked = true;
                    // Here the menu entry is checked before the button is registered, while the
                    // blocks above register first. This order only matters if SetToolButtonIndex
                    // throws: the entry would then already show as checked.
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreFileTBBtnCancel, sWcVREditor.clsTbFile.uiCancelOrder);
                }
                else
                {
                    this.vreFileTBBtnCancel.Visible = false;
                    ((ToolStripMenuItem)(this.vreContextMenuFile.Items[4])).Checked = false;
                }
                // Realizes the File toolbar from the visible buttons and their saved order. The
                // list may be empty when every File button is hidden. That case is handled by the
                // fixed-size step at the end.
                DSS.GUIControlLib.CommonMethods.RealizeToolButton(a_TSIList, this.vreFileToolbar);
                // Clear only empties the local list. The Visible and Checked values set above
                // remain, and the same list object is reused for the Edit toolbar.
                a_TSIList.Clear();

                // Edit toolbar. Menu indices 0 to 10 follow the order of the blocks below, from
                // Undo to Compound Words. Adding a button means adding both a block here and a
                // menu entry at the matching position.
                if (sWcVREditor.clsTbEdit.uiUndo == 1)
                {
                    // The Edit blocks use eleven entries, so vreContextMenuEdit needs menu items
                    // at positions 0 through 10. With only ten, the Compound Words block throws
                    // after every earlier Edit item has already been changed, and the Edit toolbar
                    // is never realized.
                    this.vreEditTBBtnUndo.Visible = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreEditTBBtnUndo, sWcVREditor.clsTbEdit.uiUndoOrder);
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[0])).Checked = true;
                }
                else
                {
                    this.vreEditTBBtnUndo.Visible = false;
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[0])).Checked = false;
                }
                if (sWcVREditor.clsTbEdit.uiRedo == 1)
                {
                    this.vreEditTBBtnRedo.Visible = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreEditTBBtnRedo, sWcVREditor.clsTbEdit.uiRedoOrder);
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[1])).Checked = true;
                }
                else
                {
                    this.vreEditTBBtnRedo.Visible = false;
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[1])).Checked = false;
                }
                // Example: with Undo, Cut and Paste at 1 and the other Edit flags at 0, the list
                // reaches RealizeToolButton with three items added in the sequence Undo, Cut,
                // Paste, each with its own order value. Entries 0, 2 and 4 are then the only
                // checked Edit menu entries.
                if (sWcVREditor.clsTbEdit.uiCut == 1)
                {
                    this.vreEditTBBtnCut.Visible = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreEditTBBtnCut, sWcVREditor.clsTbEdit.uiCutOrder);
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[2])).Checked = true;
                }
                else
                {
                    this.vreEditTBBtnCut.Visible = false;
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[2])).Checked = false;
                }
                if (sWcVREditor.clsTbEdit.uiCopy == 1)
                {
                    this.vreEditTBBtnCopy.Visible = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreEditTBBtnCopy, sWcVREditor.clsTbEdit.uiCopyOrder);
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[3])).Checked = true;
                }
                else
                {
                    this.vreEditTBBtnCopy.Visible = false;
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[3])).Checked = false;
                }
                if (sWcVREditor.clsTbEdit.uiPaste == 1)
                {
                    this.vreEditTBBtnPaste.Visible = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreEditTBBtnPaste, sWcVREditor.clsTbEdit.uiPasteOrder);
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[4])).Checked = true;
                }
                else
                {
                    this.vreEditTBBtnPaste.Visible = false;
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[4])).Checked = false;
                }
                // The flag is uiSelectPreviousWord while the button is vreEditTBBtnPreviousWord.
                // The pairing of flag, order field, button and menu index is written out by hand
                // here and not derived from names, so each block must be kept consistent on its
                // own.
                if (sWcVREditor.clsTbEdit.uiSelectPreviousWord == 1)
                {
                    this.vreEditTBBtnPreviousWord.Visible = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreEditTBBtnPreviousWord, sWcVREditor.clsTbEdit.uiSelectPreviousWordOrder);
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[5])).Checked = true;
                }
                else
                {
                    this.vreEditTBBtnPreviousWord.Visible = false;
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[5])).Checked = false;
                }
                if (sWcVREditor.clsTbEdit.uiSelectNextWord == 1)
                {
                    this.vreEditTBBtnNextWord.Visible = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreEditTBBtnNextWord, sWcVREditor.clsTbEdit.uiSelectNextWordOrder);
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[6])).Checked = true;
                }
                else
                {
                    this.vreEditTBBtnNextWord.Visible = false;
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[6])).Checked = false;
                }
                // The backward and forward cursor buttons have separate flags and order values, so
                // either can be shown without the other.
                if (sWcVREditor.clsTbEdit.uiMoveCursorBackward == 1)
                {
                    this.vreEditTBBtnMoveCursorBackward.Visible = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreEditTBBtnMoveCursorBackward, sWcVREditor.clsTbEdit.uiMoveCursorBackwardOrder);
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[7])).Checked = true;
                }
                else
                {
                    this.vreEditTBBtnMoveCursorBackward.Visible = false;
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[7])).Checked = false;
                }
                if (sWcVREditor.clsTbEdit.uiMoveCursorForward == 1)
                {
                    this.vreEditTBBtnMoveCursorForward.Visible = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreEditTBBtnMoveCursorForward, sWcVREditor.clsTbEdit.uiMoveCursorForwardOrder);
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[8])).Checked = true;
                }
                else
                {
                    this.vreEditTBBtnMoveCursorForward.Visible = false;
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[8])).Checked = false;
                }
                if (sWcVREditor.clsTbEdit.uiCapitalizeWord == 1)
                {
                    this.vreEditTBBtnCapitalizeWord.Visible = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreEditTBBtnCapitalizeWord, sWcVREditor.clsTbEdit.uiCapitalizeWordOrder);
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[9])).Checked = true;
                }
                else
                {
                    this.vreEditTBBtnCapitalizeWord.Visible = false;
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[9])).Checked = false;
                }
                // The settings fields are uiCompoundWord and uiCompoundWordOrder, while the button
                // is vreEditTBBtnCompoundWords. Index 10 is the last Edit menu entry used.
                if (sWcVREditor.clsTbEdit.uiCompoundWord == 1)
                {
                    this.vreEditTBBtnCompoundWords.Visible = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreEditTBBtnCompoundWords, sWcVREditor.clsTbEdit.uiCompoundWordOrder);
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[10])).Checked = true;
                }
                else
                {
                    this.vreEditTBBtnCompoundWords.Visible = false;
                    ((ToolStripMenuItem)(this.vreContextMenuEdit.Items[10])).Checked = false;
                }                
                // Realizes the Edit toolbar, then clears the list so the Voice Info buttons start
                // from an empty list.
                DSS.GUIControlLib.CommonMethods.RealizeToolButton(a_TSIList, this.vreEditToolbar);
                // Emptying the list here keeps the Edit items out of the Voice Info call that
                // follows.
                a_TSIList.Clear();

 

                // Voice Info toolbar, with menu indices 0 to 2. The same show-if-1 rule applies as
                // for the File and Edit toolbars.
                if (sWcVREditor.clsTbVoiceInfo.uiPriority == 1)
                {
                    // From this toolbar on, each block checks the menu entry before registering
                    // the item and, in the else branch, unchecks before hiding. When nothing
                    // throws, the end state is the same as with the File and Edit ordering.
                    this.vreVoiceInfoTBBtnChangePriority.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuVoiceInfo.Items[0])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreVoiceInfoTBBtnChangePriority, sWcVREditor.clsTbVoiceInfo.uiPriorityOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuVoiceInfo.Items[0])).Checked = false;
                    this.vreVoiceInfoTBBtnChangePriority.Visible = false;                    
                }
                if (sWcVREditor.clsTbVoiceInfo.uiInformation == 1)
                {
                    this.vreVoiceInfoTBBtnInformationWindow.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuVoiceInfo.Items[1])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreVoiceInfoTBBtnInformationWindow, sWcVREditor.clsTbVoiceInfo.uiInformationOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuVoiceInfo.Items[1])).Checked = false;
                    this.vreVoiceInfoTBBtnInformationWindow.Visible = false;                    
                }
                // Edit Job Data uses index 2, the last Voice Info entry, so
                // vreContextMenuVoiceInfo needs at least three menu items.
                if (sWcVREditor.clsTbVoiceInfo.uiEditJobData == 1)
                {
                    this.vreVoiceInfoTBBtnEditJobData.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuVoiceInfo.Items[2])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreVoiceInfoTBBtnEditJobData, sWcVREditor.clsTbVoiceInfo.uiEditJobDataOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuVoiceInfo.Items[2])).Checked = false;
                    this.vreVoiceInfoTBBtnEditJobData.Visible = false;                    
                }
                // If none of the three Voice Info flags is 1, the list is empty at this call, and
                // the later sizing step decides the toolbar's size from its item count alone.
                DSS.GUIControlLib.CommonMethods.RealizeToolButton(a_TSIList, this.vreVoiceInfoToolbar);
                a_TSIList.Clear();

 

                // Dictation toolbar, with menu indices 0 to 7, from Record to Modes.
                if (sWcVREditor.clsTbDictation.uiRecord == 1)
                {
                    // The Dictation toolbar has eight flags, so vreContextMenuDictation needs at
                    // least eight menu items. A shorter menu makes one of these casts throw and
                    // leaves the Dictation toolbar unrealized.
                    this.vreDictationTBBtnRecord.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuDictation.Items[0])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreDictationTBBtnRecord, sWcVREditor.clsTbDictation.uiRecordOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuDictation.Items[0])).Checked = false;
                    this.vreDictationTBBtnRecord.Visible = false;                    
                }
                // Example: if Record has order 2 and PlayStop has order 1 and both are shown,
                // Record is still added to the list first. Any placement by order value happens in
                // SetToolButtonIndex or RealizeToolButton, not here.
                if (sWcVREditor.clsTbDictation.uiPlayStop == 1)
                {
                    this.vreDictationTBBtnPlayStop.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuDictation.Items[1])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreDictationTBBtnPlayStop, sWcVREditor.clsTbDictation.uiPlayStopOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuDictation.Items[1])).Checked = false;
                    this.vreDictationTBBtnPlayStop.Visible = false;                    
                }
                // Home, Rewind, Fast Forward and End have independent flags. Showing Home does not
                // show End, and each one gets its own order value and a menu entry from 2 to 5.
                if (sWcVREditor.clsTbDictation.uiHome == 1)
                {
                    this.vreDictationTBBtnHome.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuDictation.Items[2])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreDictationTBBtnHome, sWcVREditor.clsTbDictation.uiHomeOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuDictation.Items[2])).Checked = false;
                    this.vreDictationTBBtnHome.Visible = false;                    
                }
                if (sWcVREditor.clsTbDictation.uiRewind == 1)
                {
                    this.vreDictationTBBtnRewind.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuDictation.Items[3])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreDictationTBBtnRewind, sWcVREditor.clsTbDictation.uiRewindOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuDictation.Items[3])).Checked = false;
                    this.vreDictationTBBtnRewind.Visible = false;
                }
                if (sWcVREditor.clsTbDictation.uiFastForward == 1)
                {
                    this.vreDictationTBBtnFastForward.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuDictation.Items[4])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreDictationTBBtnFastForward, sWcVREditor.clsTbDictation.uiFastForwardOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuDictation.Items[4])).Checked = false;
                    this.vreDictationTBBtnFastForward.Visible = false;                    
                }
                if (sWcVREditor.clsTbDictation.uiEnd == 1)
                {
                    this.vreDictationTBBtnEnd.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuDictation.Items[5])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreDictationTBBtnEnd, sWcVREditor.clsTbDictation.uiEndOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuDictation.Items[5])).Checked = false;
                    this.vreDictationTBBtnEnd.Visible = false;                    
                }
                if (sWcVREditor.clsTbDictation.uiVolume == 1)
                {
                    this.vreDictationTBBtnVolume.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuDictation.Items[6])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreDictationTBBtnVolume, sWcVREditor.clsTbDictation.uiVolumeOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuDictation.Items[6])).Checked = false;
                    this.vreDictationTBBtnVolume.Visible = false;                    
                }
                // Modes is the last Dictation item. Once its block runs, the list holds between
                // zero and eight items, one for each Dictation flag that equals 1.
                if (sWcVREditor.clsTbDictation.uiModes == 1)
                {
                    this.vreDictationTBBtnModes.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuDictation.Items[7])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreDictationTBBtnModes, sWcVREditor.clsTbDictation.uiModesOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuDictation.Items[7])).Checked = false;
                    this.vreDictationTBBtnModes.Visible = false;                    
                }
                // The Dictation list is realized here and then cleared, so the DNS Commands blocks
                // start from an empty list.
                DSS.GUIControlLib.CommonMethods.RealizeToolButton(a_TSIList, this.vreDictationToolbar);
                a_TSIList.Clear();

 

                // The flags are read from clsTbDragonCommands, while the controls and menu belong
                // to the DNSCommands toolbar. Menu indices 0 to 5 follow the block order.
                if (sWcVREditor.clsTbDragonCommands.uiCorrectionDialog == 1)
                {
                    // Every flag and order value in these six blocks comes from
                    // clsTbDragonCommands. A field taken from another sub-object would still
                    // compile whenever the types match, so the pairing has to be checked by eye.
                    this.vreDNSCommandsTBBtnCorrectionDialog.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuDNSCommands.Items[0])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreDNSCommandsTBBtnCorrectionDialog, sWcVREditor.clsTbDragonCommands.uiCorrectionDialogOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuDNSCommands.Items[0])).Checked = false;
                    this.vreDNSCommandsTBBtnCorrectionDialog.Visible = false;                    
                }
                if (sWcVREditor.clsTbDragonCommands.uiSpellDialog == 1)
                {
                    this.vreDNSCommandsTBBtnSpellDialog.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuDNSCommands.Items[1])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreDNSCommandsTBBtnSpellDialog, sWcVREditor.clsTbDragonCommands.uiSpellDialogOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuDNSCommands.Items[1])).Checked = false;
                    this.vreDNSCommandsTBBtnSpellDialog.Visible = false;                    
                }
                if (sWcVREditor.clsTbDragonCommands.uiTrainWord == 1)
                {
                    this.vreDNSCommandsTBBtnTrainWord.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuDNSCommands.Items[2])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreDNSCommandsTBBtnTrainWord, sWcVREditor.clsTbDragonCommands.uiTrainWordOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuDNSCommands.Items[2])).Checked = false;
                    this.vreDNSCommandsTBBtnTrainWord.Visible = false;                    
                }
                if (sWcVREditor.clsTbDragonCommands.uiAddNewWord == 1)
                {
                    this.vreDNSCommandsTBBtnAddNewWord.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuDNSCommands.Items[3])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreDNSCommandsTBBtnAddNewWord, sWcVREditor.clsTbDragonCommands.uiAddNewWordOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuDNSCommands.Items[3])).Checked = false;
                    this.vreDNSCommandsTBBtnAddNewWord.Visible = false;                    
                }
                if (sWcVREditor.clsTbDragonCommands.uiAudioWizard == 1)
                {
                    // The flag is uiAudioWizard while the button is
                    // vreDNSCommandsTBBtnDragonAudioSetupWizard. This block alone ties them
                    // together, at menu index 4.
                    this.vreDNSCommandsTBBtnDragonAudioSetupWizard.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuDNSCommands.Items[4])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreDNSCommandsTBBtnDragonAudioSetupWizard, sWcVREditor.clsTbDragonCommands.uiAudioWizardOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuDNSCommands.Items[4])).Checked = false;
                    this.vreDNSCommandsTBBtnDragonAudioSetupWizard.Visible = false;                    
                }
                if (sWcVREditor.clsTbDragonCommands.uiCreateNewCommand == 1)
                {
                    this.vreDNSCommandsTBBtnCreateNewCommand.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuDNSCommands.Items[5])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreDNSCommandsTBBtnCreateNewCommand, sWcVREditor.clsTbDragonCommands.uiCreateNewCommandOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuDNSCommands.Items[5])).Checked = false;
                    this.vreDNSCommandsTBBtnCreateNewCommand.Visible = false;                    
                }
                // The DNS Commands list of zero to six items is realized, then cleared for the
                // Template blocks.
                DSS.GUIControlLib.CommonMethods.RealizeToolButton(a_TSIList, this.vreDNSCommandsToolbar);
                a_TSIList.Clear();

 

                // Template toolbar. Entry 0 is the templates combo box rather than a button, and
                // it is ordered the same way as the buttons.
                if (sWcVREditor.clsTbTemplate.uiTemplateDocument == 1)
                {
                    // Because the list holds ToolStripItem, the templates combo box and the field
                    // buttons go into one list and are passed to SetToolButtonIndex in the same
                    // way.
                    this.vreTemplateTBCmbTemplates.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuTemplate.Items[0])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreTemplateTBCmbTemplates, sWcVREditor.clsTbTemplate.uiTemplateDocumentOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuTemplate.Items[0])).Checked = false;
                    this.vreTemplateTBCmbTemplates.Visible = false;                    
                }
                if (sWcVREditor.clsTbTemplate.uiPreviousField == 1)
                {
                    this.vreTemplateTBBtnPreviousField.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuTemplate.Items[1])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreTemplateTBBtnPreviousField, sWcVREditor.clsTbTemplate.uiPreviousFieldOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuTemplate.Items[1])).Checked = false;
                    this.vreTemplateTBBtnPreviousField.Visible = false;                    
                }
                // Previous Field and Next Field have separate flags, so one can be shown while the
                // other is hidden, each keeping its own menu entry at index 1 or 2.
                if (sWcVREditor.clsTbTemplate.uiNextField == 1)
                {
                    this.vreTemplateTBBtnNextField.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuTemplate.Items[2])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreTemplateTBBtnNextField, sWcVREditor.clsTbTemplate.uiNextFieldOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuTemplate.Items[2])).Checked = false;
                    this.vreTemplateTBBtnNextField.Visible = false;                    
                }
                if (sWcVREditor.clsTbTemplate.uiClearFieldDelimiters == 1)
                {
                    this.vreTemplateTBBtnClearFieldDelimiters.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuTemplate.Items[3])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreTemplateTBBtnClearFieldDelimiters, sWcVREditor.clsTbTemplate.uiClearFieldDelimitersOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuTemplate.Items[3])).Checked = false;
                    this.vreTemplateTBBtnClearFieldDelimiters.Visible = false;                    
                }
                // The Template toolbar is realized from up to four items, the combo box included.
                DSS.GUIControlLib.CommonMethods.RealizeToolButton(a_TSIList, this.vreTemplateToolbar);
                a_TSIList.Clear();

 

                // Font toolbar, driven by the clsTbFormatting flags, with menu indices 0 to 9. The
                // first two items are the font name and font size combo boxes.
                if (sWcVREditor.clsTbFormatting.uiFont == 1)
                {
                    // The flags come from clsTbFormatting while the toolbar and menu carry Font
                    // names. Entries 0 and 1 of vreContextMenuFont belong to the two combo boxes,
                    // so the first button entry, Bold, is at index 2.
                    this.vreFontTBCmbFontName.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[0])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreFontTBCmbFontName, sWcVREditor.clsTbFormatting.uiFontOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[0])).Checked = false;
                    this.vreFontTBCmbFontName.Visible = false;                    
                }
                if (sWcVREditor.clsTbFormatting.uiFontSize == 1)
                {
                    this.vreFontTBCmbFontSize.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[1])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreFontTBCmbFontSize, sWcVREditor.clsTbFormatting.uiFontSizeOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[1])).Checked = false;
                    this.vreFontTBCmbFontSize.Visible = false;                    
                }
                if (sWcVREditor.clsTbFormatting.uiBold == 1)
                {
                    this.vreFontTBBtnBold.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[2])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreFontTBBtnBold, sWcVREditor.clsTbFormatting.uiBoldOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[2])).Checked = false;
                    this.vreFontTBBtnBold.Visible = false;                    
                }
                // Bold, Italic and Underline each have their own flag, order value and menu entry,
                // at indices 2, 3 and 4.
                if (sWcVREditor.clsTbFormatting.uiItalic == 1)
                {
                    this.vreFontTBBtnItalic.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[3])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreFontTBBtnItalic, sWcVREditor.clsTbFormatting.uiItalicOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[3])).Checked = false;
                    this.vreFontTBBtnItalic.Visible = false;                    
                }
                if (sWcVREditor.clsTbFormatting.uiUnderline == 1)
                {
                    this.vreFontTBBtnUnderline.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[4])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreFontTBBtnUnderline, sWcVREditor.clsTbFormatting.uiUnderlineOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[4])).Checked = false;
                    this.vreFontTBBtnUnderline.Visible = false;                    
                }
                if (sWcVREditor.clsTbFormatting.uiAlignLeft == 1)
                {
                    this.vreFontTBBtnAlignLeft.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[5])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreFontTBBtnAlignLeft, sWcVREditor.clsTbFormatting.uiAlignLeftOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[5])).Checked = false;
                    this.vreFontTBBtnAlignLeft.Visible = false;                    
                }
                // The flag is uiCenter while the button is vreFontTBBtnAlignCenter, paired with
                // menu entry 6 between Align Left and Align Right.
                if (sWcVREditor.clsTbFormatting.uiCenter == 1)
                {
                    this.vreFontTBBtnAlignCenter.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[6])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreFontTBBtnAlignCenter, sWcVREditor.clsTbFormatting.uiCenterOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[6])).Checked = false;
                    this.vreFontTBBtnAlignCenter.Visible = false;                    
                }
                if (sWcVREditor.clsTbFormatting.uiAlignRight == 1)
                {
                    this.vreFontTBBtnAlignRight.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[7])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreFontTBBtnAlignRight, sWcVREditor.clsTbFormatting.uiAlignRightOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[7])).Checked = false;
                    this.vreFontTBBtnAlignRight.Visible = false;                    
                }
                if (sWcVREditor.clsTbFormatting.uiBullets == 1)
                {
                    this.vreFontTBBtnBullet.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[8])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreFontTBBtnBullet, sWcVREditor.clsTbFormatting.uiBulletsOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[8])).Checked = false;
                    this.vreFontTBBtnBullet.Visible = false;                    
                }
                // Font Color uses index 9, so vreContextMenuFont must hold at least ten menu items
                // for this block to run without throwing.
                if (sWcVREditor.clsTbFormatting.uiFontColor == 1)
                {
                    this.vreFontTBBtnColor.Visible = true;
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[9])).Checked = true;
                    DSS.GUIControlLib.CommonMethods.SetToolButtonIndex(a_TSIList, this.vreFontTBBtnColor, sWcVREditor.clsTbFormatting.uiFontColorOrder);
                }
                else
                {
                    ((ToolStripMenuItem)(this.vreContextMenuFont.Items[9])).Checked = false;
                    this.vreFontTBBtnColor.Visible = false;                    
                }
                // This is the last toolbar realized, so the list is not cleared afterwards. Any
                // toolbar added after this one would need a Clear first.
                DSS.GUIControlLib.CommonMethods.RealizeToolButton(a_TSIList, this.vreFontToolbar);

                // Height given to an empty toolbar. It is 29 for 24x24 icons and 39 for any other
                // icon size, so an empty strip matches the height of a filled one in the same
                // toolbar row.
                System.Int32 iToolbarSize = 0;
                // Only IconSize.Small selects 29, and every other value of iconSize leads to 39.
                // The value is chosen once and shared by all eight toolbars checked below.
                if (this.iconSize == DSS.GUIControlLib.CommonMethods.IconSize.Small)
                {
                    iToolbarSize = 29;
                }
                else
                {
                    iToolbarSize = 39;
                }
                // This checks the item count left after RealizeToolButton. The result therefore
                // depends on what that call placed in or removed from the toolbar, not on the
                // visibility flags.
                if (this.vreFileToolbar.Items.Count < 1)
                {
                    // AutoSize is turned off before the size is set, because an auto-sized strip
                    // would size itself to its content and drop the fixed size. Each toolbar
                    // becomes 5 wide and iToolbarSize high. With 24x24 icons that is 5 by 29, so
                    // an empty strip stays in place as a narrow handle.
                    this.vreFileToolbar.AutoSize = false;
                    // Example: when iconSize is anything but Small, an empty File toolbar becomes
                    // a 5 by 39 strip. The width of 5 is fixed and does not depend on iconSize.
                    this.vreFileToolbar.Size = new System.Drawing.Size(5, iToolbarSize);                    
                }
                else
                {
                    // A toolbar that has items goes back to AutoSize. This undoes a fixed size set
                    // by an earlier restore while the strip was empty.
                    this.vreFileToolbar.AutoSize = true;
                }

                // Each toolbar is checked on its own, so one empty strip has no effect on the
                // others. The sequence here puts Font before DNS Commands and Template, unlike the
                // realize sequence above. This changes nothing, because no check reads another
                // toolbar.
                if (this.vreEditToolbar.Items.Count < 1)
                {
                    this.vreEditToolbar.AutoSize = false;
                    // As with the File toolbar, AutoSize is switched off on the line before the
                    // size is assigned.
                    this.vreEditToolbar.Size = new System.Drawing.Size(5, iToolbarSize);                    
                }
                else
                {
                    // Turning AutoSize back on lets the Edit toolbar grow to its items again after
                    // an earlier restore fixed it at the narrow size.
                    this.vreEditToolbar.AutoSize = true;
                }

                // ToolStrip.Items also holds items whose Visible is false, so hiding all three
                // Voice Info buttons does not by itself bring this count to zero.
                if (this.vreVoiceInfoToolbar.Items.Count < 1)
                {
                    this.vreVoiceInfoToolbar.AutoSize = false;
                    this.vreVoiceInfoToolbar.Size = new System.Drawing.Size(5, iToolbarSize);                    
                }
                else
                {
                    this.vreVoiceInfoToolbar.AutoSize = true;
                }

                // The Dictation toolbar gets the same treatment: a fixed 5 by iToolbarSize when it
                // holds no items, AutoSize otherwise.
                if (this.vreDictationToolbar.Items.Count < 1)
                {
                    this.vreDictationToolbar.AutoSize = false;
                    this.vreDictationToolbar.Size = new System.Drawing.Size(5, iToolbarSize);                    
                }
                else
                {
                    this.vreDictationToolbar.AutoSize = true;
                }

                // The Font count includes the two combo boxes as well as the buttons, so an empty
                // Font toolbar holds neither.
                if (this.vreFontToolbar.Items.Count < 1)
                {
                    this.vreFontToolbar.AutoSize = false;
                    this.vreFontToolbar.Size = new System.Drawing.Size(5, iToolbarSize);                    
                }
                else
                {
                    this.vreFontToolbar.AutoSize = true;
                }

                // DNS Commands is sized here although it was realized before Template and Font,
                // because only its own item count matters.
                if (this.vreDNSCommandsToolbar.Items.Count < 1)
                {
                    this.vreDNSCommandsToolbar.AutoSize = false;
                    this.vreDNSCommandsToolbar.Size = new System.Drawing.Size(5, iToolbarSize);                    
                }
                else
                {
                    this.vreDNSCommandsToolbar.AutoSize = true;
                }

                // The Template count includes the templates combo box, so the strip counts as
                // empty only when it holds no combo box and no field buttons.
                if (this.vreTemplateToolbar.Items.Count < 1)
                {
                    this.vreTemplateToolbar.AutoSize = false;
                    this.vreTemplateToolbar.Size = new System.Drawing.Size(5, iToolbarSize);                    
                }
                else
                {
                    this.vreTemplateToolbar.AutoSize = true;
                }

                // No buttons of the Device Commands toolbar are restored in this method. Only its
                // size is set, based on the items it already holds.
                if (this.vreDeviceCommandsToolbar.Items.Count < 1)
                {
                    // Device Commands follows the same rule as the others: 5 by iToolbarSize when
                    // it has no items, otherwise AutoSize.
                    this.vreDeviceCommandsToolbar.AutoSize = false;
                    this.vreDeviceCommandsToolbar.Size = new System.Drawing.Size(5, iToolbarSize);                    
                }
                else
                {
                    this.vreDeviceCommandsToolbar.AutoSize = true;
                }

            }
            catch (Exception a_Exception)
            {
                // Only the exception message is logged, and the method then returns normally. A
                // caller therefore cannot tell from the return that the restore stopped partway
                // and left some toolbars unchanged.
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREMainWnd", "RestoreToolBar", a_Exception.Message);
            }
        }
    }
}
