/*
 * Keeps each editor toolbar (file, edit, font, dictation, voice info) in step with the option
 * manager's visibility flags and order numbers, and opens a single modeless find window. A
 * context-menu handler finds the clicked item's position in its menu, and a MuchTB method either
 * removes the matching toolbar item and rebuilds the flags from what is left (the Read…ToolbarInfo
 * methods), or marks that entry visible with an order past the current items. After either path,
 * RestoreToolBar redraws from the option manager. Reset handlers write fixed defaults, call
 * RestoreToolBar, then read the toolbar back. The find window's settings live in form fields that
 * FindDialogPreferences copies back from the dialog.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;

using DSS.GUIControlLib;
using DSS.GUIResourceLib;
using OptionManagement;
using VRMCommon;
using resourceStrings = DSS.GUIResourceLib.Glossary;

namespace BririRa
{
    public partial class TEWMainWnd : Form
    {
        /// <summary>
        /// Adds or removes the voice-info toolbar entry at menu position index, following the same
        /// pattern as MuchTBDictation and MuchTBFont.
        /// </summary>
        private void MuchTBVoice(int index, bool check)
        {
            // Taken before anything is removed, so an entry added below gets an order equal to the
            // number of items already on the toolbar; with three items it gets order 3.
            uint Count = (uint)tcwVoiceInfoToolbar.Items.Count;
            uint BoolCheck = (uint)0;
            if (check)
            {
                // Only the first button whose text equals the menu item's text is removed. The
                // loop stops there because n is cached and the remaining items shift down by one.
                for (int i = 0, n = tcwVoiceInfoToolbar.Items.Count; i < n; i++)
                {
                    if (tcwVoiceInfoToolbar.Items[i] is ToolStripButton && tcwContextMenuVoiceInfo.Items[index].Text == ((ToolStripButton)tcwVoiceInfoToolbar.Items[i]).Text)
                    {
                        tcwVoiceInfoToolbar.Items.Remove((ToolStripItem)tcwVoiceInfoToolbar.Items[i]);
                        break;
                    }
                }
                // The flags are rebuilt from the toolbar as it now stands before RestoreToolBar
                // runs, so the removed entry reads back as hidden and the survivors keep their
                // current positions as their orders.
                ReadVoiceToolbarInfo();
                RestoreToolBar();
                return;
            }
            else
                BoolCheck = (uint)1;

            // Only menu position 0 maps to an option field, so any other index changes nothing
            // here except the redraw below.
            if (index == (int)0)
            {
                this._oUsrWcTCWOptionManager.clsTbVoiceInfo.uiInformation = BoolCheck;
                this._oUsrWcTCWOptionManager.clsTbVoiceInfo.uiInformationOrder = Count;
            }

            // BoolCheck is 1 on this path, so the entry is stored as visible with order Count
            // before the toolbar is redrawn.
            RestoreToolBar();
        }
        /// <summary>
        /// Turns a click on the dictation context menu into a position in that menu and hands it,
        /// with the item's Checked state, to MuchTBDictation. A sender that is not a
        /// ToolStripMenuItem is ignored.
        /// </summary>
        private void DictationContextEvent(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null) return;
            int index = 0;
            // Matching is by display text. If no text matches, index ends equal to the menu's item
            // count.
            for (index = 0; index < tcwContextMenuDictation.Items.Count; index++)
            {
                if (tcwContextMenuDictation.Items[index].Text == item.Text)
                    break;
            }

            MuchTBDictation(index, item.Checked);
        }

        /// <summary>
        /// Adds or removes one dictation toolbar entry. A true check removes the button whose text
        /// matches the menu item at index and re-reads all dictation flags. A false check marks the
        /// option at index visible, with the toolbar's current item count as its order, then
        /// redraws.
        /// </summary>
        private void MuchTBDictation(int index, bool check)
        {
            // Captured before any change, so a newly shown entry is numbered after every item now
            // on the toolbar; with five items its order becomes 5.
            uint Count = (uint)tcwDictationToolbar.Items.Count;
            uint BoolCheck = (uint)0;
            if (check)
            {
                for (int i = 0, n = tcwDictationToolbar.Items.Count; i < n; i++)
                {
                    //if there is the same name, remove from toolbar
                    if (tcwDictationToolbar.Items[i] is ToolStripButton && tcwContextMenuDictation.Items[index].Text == ((ToolStripButton)tcwDictationToolbar.Items[i]).Text)
                    {
                        // Breaking right after Remove matters: n was cached at loop start and the
                        // items have shifted, so continuing could index past the end.
                        tcwDictationToolbar.Items.Remove((ToolStripItem)tcwDictationToolbar.Items[i]);
                        break;
                    }
                }
                // Re-reading clears every dictation visibility flag and sets it again only for
                // buttons still present, with their positions as orders. This must come before
                // RestoreToolBar so the redraw uses the reduced set.
                ReadDictationToolbarInfo();
                RestoreToolBar();
                return;

            }
            else
                BoolCheck = (uint)1;

            // The case numbers are positions in tcwContextMenuDictation, so reordering that menu
            // changes which option field each case writes. ReadDictationToolbarInfo relies on the
            // same numbering.
            switch (index)
            {
                case 0://Play/Stop Dictation
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiPlayStop = BoolCheck;
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiPlayStopOrder = Count;
                    break;
                case 1:// HomeDicatation
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiHome = BoolCheck;
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiHomeOrder = Count;
                    break;
                case 2:// Rewind
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiRewind = BoolCheck;
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiRewindOrder = Count;
                    break;
                case 3:// Fast Forward
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiFastForward = BoolCheck;
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiFastForwardOrder = Count;
                    break;
                case 4:// End
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiEnd = BoolCheck;
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiEndOrder = Count;
                    break;
                case 5:// Volume
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiVolume = BoolCheck;
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiVolumeOrder = Count;
                    break;
                case 6: // Speed
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiSpeed = BoolCheck;
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiSpeedOrder = Count;
                    break;
                case 7:
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiTone = BoolCheck;
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiToneOrder = Count;
                    break;
                case 8: // Select speaker
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiSelectSpeaker = BoolCheck;
                    this._oUsrWcTCWOptionManager.clsTbDictation.uiSelectSpeakerOrder = Count;
                    break;
            }

            RestoreToolBar();
        }


        /// <summary>
        /// Works like DictationContextEvent for the font menu: it locates the clicked item by text
        /// and passes its position and Checked state to MuchTBFont.
        /// </summary>
        private void FontContextEvent(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null) return;
            int index = 0;
            for (index = 0; index < tcwContextMenuFont.Items.Count; index++)
            {
                if (tcwContextMenuFont.Items[index].Text == item.Text)
                    break;
            }

            MuchTBFont(index, item.Checked);
        }
        /// <summary>
        /// Adds or removes one formatting toolbar entry. It differs from the other MuchTB methods
        /// in that the font name and font size entries are combo boxes, which carry no button text
        /// to compare against the menu.
        /// </summary>
        private void MuchTBFont(int index, bool check)
        {
            // Item count before any change; a newly shown formatting entry takes this as its
            // order, for example 10 on a toolbar holding ten items.
            uint Count = (uint)tcwFontToolbar.Items.Count;
            uint BoolCheck = (uint)0;
            if (check)
            {
                for (int i = 0, n = tcwFontToolbar.Items.Count; i < n; i++)
                {
                    if (tcwFontToolbar.Items[i] is ToolStripButton)
                    {
                        //if there is the same name, remove from toolbar
                        if (tcwContextMenuFont.Items[index].Text == ((ToolStripButton)tcwFontToolbar.Items[i]).Text)
                        {
                            tcwFontToolbar.Items.Remove((ToolStripItem)tcwFontToolbar.Items[i]);
                            break;
                        }
                    }
                    else if (tcwFontToolbar.Items[i] is ToolStripComboBox)
                    {
                        // Stays null for a combo box with neither known name, so it matches no
                        // menu text and that combo box is never removed here.
                        string Name = null;
                        ToolStripComboBox cbBox = tcwFontToolbar.Items[i] as ToolStripComboBox;
                        // Combo boxes are recognised by control name and paired with menu entries
                        // through resource strings 3259 and 3260, with the access-key marker
                        // trimmed so they compare equal to the menu's text.
                        if (cbBox.Name == "tcwFontTBCmbFontName")
                        {
                            Name = resourceStrings.GetStringTrimAccesskey(3259);
                        }
                        else if (cbBox.Name == "tcwFontTBCmbFontSize")
                        {
                            Name = resourceStrings.GetStringTrimAccesskey(3260);
                        }

                        // A single removal per call; the loop breaks right after it for the same
                        // shifting-items reason as the button branch.
                        if (tcwContextMenuFont.Items[index].Text == Name)
                        {
                            tcwFontToolbar.Items.Remove((ToolStripItem)cbBox);
                            break;
                        }
                    }

                }
                // Rebuilds every formatting flag from the toolbar that remains, so the removed
                // entry reads as hidden, before RestoreToolBar redraws.
                ReadFontToolbarInfo();
                RestoreToolBar();
                return;

            }
            else
                BoolCheck = (uint)1;


            // Case numbers follow the order of tcwContextMenuFont: 0 and 1 are the two combo
            // boxes, and 2 through 9 are buttons. ReadFontToolbarInfo uses the same numbering.
            switch (index)
            {
                case 0://Font Name
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiFont = BoolCheck;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontOrder = Count;
                    break;
                case 1:// Font Size
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontSize = BoolCheck;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontSizeOrder = Count;
                    break;
                case 2:// Bold
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiBold = BoolCheck;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiBoldOrder = Count;
                    break;
                case 3:// Italics
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiItalic = BoolCheck;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiItalicOrder = Count;
                    break;
                case 4:// Underline
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiUnderline = BoolCheck;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiUnderlineOrder = Count;
                    break;
                case 5:// Align Left
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignLeft = BoolCheck;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignLeftOrder = Count;
                    break;
                case 6: // Align Center
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiCenter = BoolCheck;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiCenterOrder = Count;
                    break;
                case 7:// Align Right
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignRight = BoolCheck;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignRightOrder = Count;
                    break;
                case 8: // Bullets
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiBullets = BoolCheck;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiBulletsOrder = Count;
                    break;
                case 9:// Font Color
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontColor = BoolCheck;
                    this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontColorOrder = Count;
                    break;
            }

            RestoreToolBar();
        }

        /// <summary>
        /// Derives the formatting options from what is actually on tcwFontToolbar. It clears all
        /// ten visibility flags, then sets the flag to 1 and the order to the item's toolbar
        /// position for each button or combo box it can pair with a font menu entry.
        /// </summary>
        private void ReadFontToolbarInfo()
        {
            uint BoolCheck = (uint)1;

            // Only the visibility flags are cleared. Order fields of entries not found on the
            // toolbar keep their previous values.
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFont = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontSize = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiBold = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiItalic = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiUnderline = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontColor = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignLeft = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiCenter = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignRight = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiBullets = (uint)0;

            // i counts every toolbar item, including ones that are neither buttons nor combo
            // boxes, so those still take up a position. With Bold, a separator, then Italic, Bold
            // gets order 0 and Italic gets order 2.
            for (uint i = 0; i < tcwFontToolbar.Items.Count; i++)
            {
                if (tcwFontToolbar.Items[(int)i] is ToolStripButton)
                {
                    ToolStripButton aButton = (ToolStripButton)tcwFontToolbar.Items[(int)i];

                    int index = 0;
                    for (index = 0; index < tcwContextMenuFont.Items.Count; index++)
                    {
                        if (tcwContextMenuFont.Items[index].Text == aButton.Text)
                            break;
                    }

                    // Positions 0 and 1 are left out here because those menu entries correspond to
                    // combo boxes, which the branch below handles.
                    switch (index)
                    {
                        case 2:// Bold
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiBold = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiBoldOrder = i;
                            break;
                        case 3:// Italics
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiItalic = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiItalicOrder = i;
                            break;
                        case 4:// Underline
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiUnderline = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiUnderlineOrder = i;
                            break;
                        case 5:// Align Left
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignLeft = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignLeftOrder = i;
                            break;
                        case 6: // Align Center
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiCenter = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiCenterOrder = i;
                            break;
                        case 7:// Align Right
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignRight = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignRightOrder = i;
                            break;
                        case 8: // Bullets
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiBullets = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiBulletsOrder = i;
                            break;
                        case 9:// Font Color
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontColor = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontColorOrder = i;
                            break;
                    }
                }
                else if (tcwFontToolbar.Items[(int)i] is ToolStripComboBox)
                {
                    ToolStripComboBox cbBox = (ToolStripComboBox)tcwFontToolbar.Items[(int)i];
                    string Name = null;
                    // Same name-to-resource-string pairing as MuchTBFont, so a combo box can be
                    // found in the menu even though it has no button text.
                    if (cbBox.Name == "tcwFontTBCmbFontName")
                    {
                        Name = resourceStrings.GetStringTrimAccesskey(3259);
                    }
                    else if (cbBox.Name == "tcwFontTBCmbFontSize")
                    {
                        Name = resourceStrings.GetStringTrimAccesskey(3260);
                    }

                    int index = 0;
                    for (index = 0; index < tcwContextMenuFont.Items.Count; index++)
                    {
                        if (tcwContextMenuFont.Items[index].Text == Name)
                            break;
                    }

                    // Only positions 0 and 1 apply to combo boxes; a combo box that matches no
                    // menu entry leaves every flag untouched.
                    switch (index)
                    {
                        case 0://Font Name
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFont = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontOrder = i;
                            break;
                        case 1:// Font Size
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontSize = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontSizeOrder = i;
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the file toolbar options from the live toolbar: it clears the seven visibility
        /// flags, then for each button whose text is in tcwContextMenuFile sets the flag to 1 and
        /// the order to the button's position. Non-button items are skipped but still take up a
        /// position.
        /// </summary>
        private void ReadFileToolbarInfo()
        {
            uint BoolCheck = (uint)1;

            this._oUsrWcTCWOptionManager.clsTbFile.uiCopyToClipboard = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbFile.uiSave = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbFile.uiFinished = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbFile.uiPending = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbFile.uiPrint = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbFile.uiPrintPreview = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbFile.uiCancel = (uint)0;

            // i is unsigned so it can be stored directly in the unsigned order fields; comparing
            // it with the int count widens both sides, so the loop ends normally.
            for (uint i = 0; i < tcwFileToolbar.Items.Count; i++)
            {
                if (tcwFileToolbar.Items[(int)i] is ToolStripButton)
                {
                    ToolStripButton aButton = (ToolStripButton)tcwFileToolbar.Items[(int)i];
                    int index = 0;
                    for (index = 0; index < tcwContextMenuFile.Items.Count; index++)
                    {
                        if (tcwContextMenuFile.Items[index].Text == aButton.Text)
                            break;
                    }

                    switch (index)
                    {
                        case 0://Copy to Clipboard
                            this._oUsrWcTCWOptionManager.clsTbFile.uiCopyToClipboard = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbFile.uiCopyToClipboardOrder = i;
                            break;
                        case 1:// Save
                            this._oUsrWcTCWOptionManager.clsTbFile.uiSave = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbFile.uiSaveOrder = i;
                            break;
                        case 2:// Finished
                            this._oUsrWcTCWOptionManager.clsTbFile.uiFinished = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbFile.uiFinishedOrder = i;
                            break;
                        case 3: //Save as Pending
                            this._oUsrWcTCWOptionManager.clsTbFile.uiPending = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbFile.uiPendingOrder = i;
                            break;
                        case 4:// Print
                            this._oUsrWcTCWOptionManager.clsTbFile.uiPrint = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbFile.uiPrintOrder = i;
                            break;
                        case 5:// Print Preview
                            this._oUsrWcTCWOptionManager.clsTbFile.uiPrintPreview = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbFile.uiPrintPreviewOrder = i;
                            break;
                        case 6: // Cancel and Exit
                            this._oUsrWcTCWOptionManager.clsTbFile.uiCancel = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbFile.uiCancelOrder = i;
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Same procedure as ReadFileToolbarInfo for the edit toolbar, with the six edit options
        /// matched by position in tcwContextMenuEdit.
        /// </summary>
        private void ReadEditvrToolbarInfo()
        {
            uint BoolCheck = (uint)1;

            this._oUsrWcTCWOptionManager.clsTbEdit.uiUndo = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiRedo = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiCut = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiCopy = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiPaste = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiFind = (uint)0;

            for (uint i = 0; i < tcwEditToolbar.Items.Count; i++)
            {
                if (tcwEditToolbar.Items[(int)i] is ToolStripButton)
                {
                    ToolStripButton aButton = (ToolStripButton)tcwEditToolbar.Items[(int)i];
                    int index = 0;
                    for (index = 0; index < tcwContextMenuEdit.Items.Count; index++)
                    {
                        if (tcwContextMenuEdit.Items[index].Text == aButton.Text)
                            break;
                    }

                    switch (index)
                    {
                        case 0://Undo
                            this._oUsrWcTCWOptionManager.clsTbEdit.uiUndo = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbEdit.uiUndoOrder = i;
                            break;
                        case 1:// Redo
                            this._oUsrWcTCWOptionManager.clsTbEdit.uiRedo = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbEdit.uiRedoOrder = i;
                            break;
                        case 2://Cut
                            this._oUsrWcTCWOptionManager.clsTbEdit.uiCut = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbEdit.uiCutOrder = i;
                            break;
                        case 3: //Copy
                            this._oUsrWcTCWOptionManager.clsTbEdit.uiCopy = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbEdit.uiCopyOrder = i;
                            break;
                        case 4:// Paste
                            this._oUsrWcTCWOptionManager.clsTbEdit.uiPaste = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbEdit.uiPasteOrder = i;
                            break;
                        case 5:// Find Matching Text
                            this._oUsrWcTCWOptionManager.clsTbEdit.uiFind = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbEdit.uiFindOrder = i;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Voice-info version of the toolbar read-back: only the information flag is cleared, and
        /// it is set again, with its toolbar position as order, if a button matching menu position
        /// 0 is found.
        /// </summary>
        private void ReadVoiceToolbarInfo()
        {
            uint BoolCheck = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbVoiceInfo.uiInformation = (uint)0;
            for (uint i = 0; i < tcwVoiceInfoToolbar.Items.Count; i++)
            {
                if (tcwVoiceInfoToolbar.Items[(int)i] is ToolStripButton)
                {
                    ToolStripButton aButton = (ToolStripButton)tcwVoiceInfoToolbar.Items[(int)i];
                    int index = 0;
                    for (index = 0; index < tcwContextMenuVoiceInfo.Items.Count; index++)
                    {
                        if (tcwContextMenuVoiceInfo.Items[index].Text == aButton.Text)
                            break;
                    }

                    switch (index)
                    {
                        case 0:
                            this._oUsrWcTCWOptionManager.clsTbVoiceInfo.uiInformation = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbVoiceInfo.uiInformationOrder = i;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the nine dictation flags and orders from tcwDictationToolbar, using the same
        /// menu-position numbering as MuchTBDictation.
        /// </summary>
        private void ReadDictationToolbarInfo()
        {
            uint BoolCheck = (uint)1;

            this._oUsrWcTCWOptionManager.clsTbDictation.uiHome = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiRewind = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiPlayStop = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiFastForward = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiEnd = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiVolume = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiSpeed = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiTone = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiSelectSpeaker = (uint)0;

            for (uint i = 0; i < tcwDictationToolbar.Items.Count; i++)
            {
                if (tcwDictationToolbar.Items[(int)i] is ToolStripButton)
                {
                    ToolStripButton aButton = (ToolStripButton)tcwDictationToolbar.Items[(int)i];
                    int index = 0;
                    for (index = 0; index < tcwContextMenuDictation.Items.Count; index++)
                    {
                        if (tcwContextMenuDictation.Items[index].Text == aButton.Text)
                            break;
                    }
                    // A button whose text matches no menu item leaves index at the menu's item
                    // count and is ignored.
                    switch (index)
                    {
                        case 0://Play and Stop
                            this._oUsrWcTCWOptionManager.clsTbDictation.uiPlayStop = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbDictation.uiPlayStopOrder = i;
                            break;
                        case 1:// Home
                            this._oUsrWcTCWOptionManager.clsTbDictation.uiHome = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbDictation.uiHomeOrder = i;
                            break;
                        case 2:// Rewind
                            this._oUsrWcTCWOptionManager.clsTbDictation.uiRewind = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbDictation.uiRewindOrder = i;
                            break;
                        case 3: //Fast Forward
                            this._oUsrWcTCWOptionManager.clsTbDictation.uiFastForward = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbDictation.uiFastForwardOrder = i;
                            break;
                        case 4:// End
                            this._oUsrWcTCWOptionManager.clsTbDictation.uiEnd = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbDictation.uiEndOrder = i;
                            break;
                        case 5:// Dictation Volume
                            this._oUsrWcTCWOptionManager.clsTbDictation.uiVolume = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbDictation.uiVolumeOrder = i;
                            break;
                        case 6: // Speed
                            this._oUsrWcTCWOptionManager.clsTbDictation.uiSpeed = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbDictation.uiSpeedOrder = i;
                            break;
                        case 7://Tone
                            this._oUsrWcTCWOptionManager.clsTbDictation.uiTone = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbDictation.uiToneOrder = i;
                            break;
                        case 8:// Select Speaker
                            this._oUsrWcTCWOptionManager.clsTbDictation.uiSelectSpeaker = BoolCheck;
                            this._oUsrWcTCWOptionManager.clsTbDictation.uiSelectSpeakerOrder = i;
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Restores the file toolbar defaults. The default orders skip some values (no 1 or 5), and
        /// these are written as they stand.
        /// </summary>
        private void FileContextReset(object sender, EventArgs e)
        {
            this._oUsrWcTCWOptionManager.clsTbFile.uiCopyToClipboard = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbFile.uiCopyToClipboardOrder = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbFile.uiSave = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbFile.uiSaveOrder = (uint)2;
            this._oUsrWcTCWOptionManager.clsTbFile.uiFinished = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbFile.uiFinishedOrder = (uint)3;
            this._oUsrWcTCWOptionManager.clsTbFile.uiPending = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbFile.uiPendingOrder = (uint)4;
            this._oUsrWcTCWOptionManager.clsTbFile.uiPrint = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbFile.uiPrintOrder = (uint)6;
            this._oUsrWcTCWOptionManager.clsTbFile.uiPrintPreview = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbFile.uiPrintPreviewOrder = (uint)7;
            // Cancel is reset to hidden while still being given an order, so the default layout
            // omits it.
            this._oUsrWcTCWOptionManager.clsTbFile.uiCancel = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbFile.uiCancelOrder = (uint)8;

            // Redraw first, then read back, so the stored orders are replaced by the positions the
            // items actually take on the rebuilt toolbar. In the reverse order, the read-back
            // would capture the layout from before the reset.
            RestoreToolBar();
            ReadFileToolbarInfo();
        }

        /// <summary>
        /// Default edit toolbar: all six options visible, with fixed orders that skip 2 and 6.
        /// These are then replaced by real positions through the same restore-then-read sequence as
        /// FileContextReset.
        /// </summary>
        private void EditvrContextReset(object sender, EventArgs e)
        {
            this._oUsrWcTCWOptionManager.clsTbEdit.uiUndo = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiUndoOrder = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiRedo = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiRedoOrder = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiCut = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiCutOrder = (uint)3;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiCopy = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiCopyOrder = (uint)4;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiPaste = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiPasteOrder = (uint)5;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiFind = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbEdit.uiFindOrder = (uint)7;

            RestoreToolBar();
            ReadEditvrToolbarInfo();
        }
        /// <summary>
        /// Default voice-info toolbar: the single information entry is made visible at order 0,
        /// then redrawn and read back.
        /// </summary>
        private void VoiceInfoContextReset(object sender, EventArgs e)
        {
            this._oUsrWcTCWOptionManager.clsTbVoiceInfo.uiInformation = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbVoiceInfo.uiInformationOrder = (uint)0;

            RestoreToolBar();
            ReadVoiceToolbarInfo();
        }
        /// <summary>
        /// Default dictation toolbar: all nine options visible, with orders 0 to 10 minus 1 and 6.
        /// The redraw and read-back then replace those with actual positions.
        /// </summary>
        private void DictationContextReset(object sender, EventArgs e)
        {
            this._oUsrWcTCWOptionManager.clsTbDictation.uiPlayStop = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiPlayStopOrder = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiHome = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiHomeOrder = (uint)2;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiRewind = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiRewindOrder = (uint)3;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiFastForward = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiFastForwardOrder = (uint)4;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiEnd = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiEndOrder = (uint)5;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiVolume = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiVolumeOrder = (uint)7;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiSpeed = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiSpeedOrder = (uint)8;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiTone = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiToneOrder = (uint)9;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiSelectSpeaker = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbDictation.uiSelectSpeakerOrder = (uint)10;

            RestoreToolBar();
            ReadDictationToolbarInfo();
        }

        /// <summary>
        /// Default formatting toolbar: all ten entries visible with consecutive orders 0 to 9, the
        /// combo boxes first. The redraw and read-back then align the orders with real positions.
        /// </summary>
        private void FontContextReset(object sender, EventArgs e)
        {
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFont = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontOrder = (uint)0;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontSize = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontSizeOrder = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiBold = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiBoldOrder = (uint)2;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiItalic = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiItalicOrder = (uint)3;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiUnderline = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiUnderlineOrder = (uint)4;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignLeft = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignLeftOrder = (uint)5;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiCenter = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiCenterOrder = (uint)6;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignRight = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiAlignRightOrder = (uint)7;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiBullets = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiBulletsOrder = (uint)8;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontColor = (uint)1;
            this._oUsrWcTCWOptionManager.clsTbFormatting.uiFontColorOrder = (uint)9;

            RestoreToolBar();
            ReadFontToolbarInfo();
        }

        /// <summary>
        /// Opens the find window without blocking (Show, not ShowDialog), seeding it with the
        /// editor and the settings saved from its last use. Errors are logged rather than thrown.
        /// </summary>
        private void ShowFindWindow()
        {
            try
            {
                // Only one find window at a time; the flag is cleared again in
                // FindDialogPreferences.
                if (_bFindWindowVisible) return;
                // Passes the rich text editor to search plus the saved collapsed state,
                // whole-word, match-case and direction choices, last position and last search
                // word, all taken from this form's fields.
                FormFind fFind = new FormFind(this._orichTextBoxTCEditor, this.bFindCollapsed, this.bFindMatchWhole, this.bFindMatchCase, this.bFindDown, this.Xpos, this.Ypos, this.sLastFindWord);

                // Position (0, 0) is treated as "never placed", so the first window opens centred
                // on screen and later ones reopen where the last one was reported.
                if (this.Xpos == 0 && this.Ypos == 0)
                {
                    fFind.StartPosition = FormStartPosition.CenterScreen;
                }
                else
                {
                    fFind.Location = new System.Drawing.Point(this.Xpos, this.Ypos);
                }
                fFind.ModuleName = this._sAppName;
                // Making the main window the owner keeps the find window above it and ties it to
                // the main window's lifetime, as WinForms owned forms behave.
                fFind.Owner = this;
                // Subscribing before Show ensures settings reported by the dialog reach
                // FindDialogPreferences.
                fFind.DialogPref += new EventHandler(FindDialogPreferences);
                fFind.Show();
                // Set only after Show succeeds; if construction or Show throws, the flag stays
                // false and a later request can try again.
                _bFindWindowVisible = true;
            }
            catch (Exception exp)
            {
                // Failures are logged under this form's module name and are not passed on to the
                // caller.
                VRLog.Output(VRLog.LogType.Error, ModuleName, "ShowFindWindow", exp.Message);
            }
        }

        /// <summary>
        /// Handles the find form's DialogPref event: it copies the dialog's current options and
        /// position into this form's fields, so the next ShowFindWindow reopens with them, and
        /// allows another find window to be opened.
        /// </summary>
        public void FindDialogPreferences(object sender, EventArgs e)
        {
            try
            {
                // If sender is not a FormFind, the cast throws and the catch below still clears
                // the visibility flag.
                FormFind Findfrom = (FormFind)sender;
                this.bFindCollapsed = Findfrom.bBtnCollapsed;
                this.bFindMatchWhole = Findfrom.bChkWholeword;
                this.bFindMatchCase = Findfrom.bChkCase;
                this.bFindDown = Findfrom.bRdobtnDown;
                this.Xpos = Findfrom.iFindXPos;
                this.Ypos = Findfrom.iFindYPos;
                // A null word keeps the previously saved search text instead of erasing it.
                if (Findfrom.sWord != null)
                {
                    this.sLastFindWord = Findfrom.sWord;
                }
                // Clearing the flag here is what lets ShowFindWindow open a new window the next
                // time it is called.
                _bFindWindowVisible = false;
            }
            catch (Exception exp)
            {
                // Cleared on failure too, so an exception while copying settings cannot leave the
                // find window permanently blocked.
                _bFindWindowVisible = false;
                VRLog.Output(VRLog.LogType.Error, ModuleName, "FindDialogPreferences", exp.Message);
            }
        }

        /// <summary>
        /// The toolbar Find button and the Find menu item below share ShowFindWindow, so both obey
        /// the single-window rule.
        /// </summary>
        private void tcwEditTBBtnFind_Click(object sender, EventArgs e)
        {
            ShowFindWindow();
        }

        private void tcwEditMIFind_Click(object sender, EventArgs e)
        {
            ShowFindWindow();
        }
    }
}
