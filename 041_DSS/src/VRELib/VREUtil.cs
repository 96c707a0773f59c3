/*
 * Moves the caret or selection word by word in the RichTextBox set in _oRichTextBox, and fills a
 * font combo box with installed font names. Only space, '\n' and '\t' separate words, so
 * punctuation counts as part of a word. The public navigation methods load a start position into
 * shared fields and then call private scanning helpers in a fixed order, each moving that position
 * further for the next step. Every method catches its exceptions and logs them through VRLog
 * instead of throwing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using DSS.GUIControlLib;
using VRELib;

namespace VRELib
{
    class VREUtil
    {
        /// <summary>
        /// Must be set before navigating. SelectNextWord, SelectPreviousWord and the scanning
        /// helpers return quietly when it is null, while SelectCurrentWord logs the resulting
        /// exception.
        /// </summary>
        public RichTextBox _oRichTextBox;
        #region Enumerate Installed Fonts

        int nSelStart;
        int iWordstartpos = 0;
        /// <summary>
        /// count is the number of characters after the first that SelectWord2 has walked, so the
        /// selection length is count + 1. iSelectionendpos is where the selection ended when
        /// SelectCurrentWord began.
        /// </summary>
        int count = 0, iSelectionendpos;
        /// <summary>
        /// iCursorpos is moved by the four scanning helpers. startpos and endpos hold the other end
        /// of the word found by SelectNextWord and SelectPreviousWord.
        /// </summary>
        int iCursorpos = 0, startpos = 0, endpos = 0;

        /// <summary>
        /// Existing items are kept, so a second call adds the names again. The result counts all
        /// installed families, including those skipped for lacking a Regular style.
        /// </summary>
        public int EnumerateFonts(ToolStripComboBox comboBoxFonts)    // fills the font combobox 
        {
            int iCountfonts = 0;
            try
            {
                System.Drawing.Text.InstalledFontCollection fnts = new System.Drawing.Text.InstalledFontCollection();
                var families = fnts.Families;
                iCountfonts = families.Length;
                for (int i = 0; i < iCountfonts; i++)
                {
                    if (fnts.Families[i].IsStyleAvailable(FontStyle.Regular))
                        comboBoxFonts.Items.Add(families[i].Name);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREUtil", "EnumerateFonts", ex.Message);
            }

            return iCountfonts;
        }

        #endregion

        #region SelectWord
        /// <summary>
        /// Starts from the end of the selection, so repeated calls step forward one word at a time.
        /// With bSelect false, the caret moves to the next word's start without selecting anything.
        /// </summary>
        public void SelectNextWord(bool bSelect = true)
        {
            try
            {
                if (_oRichTextBox == null)
                    return;
                startpos = 0;
                iCursorpos = _oRichTextBox.SelectionStart + _oRichTextBox.SelectionLength;
                // At the end of the text, the selection collapses to a caret at the end.
                if (iCursorpos == _oRichTextBox.Text.Length)       //if end of text reached
                {
                    _oRichTextBox.SelectionStart = _oRichTextBox.TextLength;
                    _oRichTextBox.SelectionLength = 0;
                    _oRichTextBox.Focus();
                    return;
                }
                // Caret at the start or just after whitespace. With bSelect, the word beginning
                // here (after any whitespace) is selected: in "ab cd" a caret at 0 gives Select(0,
                // 2). With bSelect false, the current word is skipped first, so the caret goes to
                // 3.
                if (iCursorpos == 0)
                {
                    if (!bSelect)
                        CursorToSpace();
                    ToSpaceEnd();
                    startpos = iCursorpos;
                    CursorToSpace();
                }
                else if (_oRichTextBox.Text[iCursorpos - 1] == ' ' || _oRichTextBox.Text[iCursorpos - 1] == '\n' || _oRichTextBox.Text[iCursorpos - 1] == '\t')
                {
                    if (!bSelect)
                        CursorToSpace();
                    ToSpaceEnd();
                    startpos = iCursorpos;
                    CursorToSpace();
                }
                else
                {
                    // Caret inside or at the end of a word: that word and the whitespace after it
                    // are skipped. In "ab cd" with "ab" selected, iCursorpos 2 gives startpos 3
                    // and Select(3, 2).
                    CursorToSpace();
                    ToSpaceEnd();
                    startpos = iCursorpos;
                    CursorToSpace();
                }

                if (bSelect)
                    _oRichTextBox.Select(startpos, iCursorpos - startpos);
                else
                {
                    _oRichTextBox.SelectionLength = 0;
                    _oRichTextBox.SelectionStart = startpos;
                }
                _oRichTextBox.Focus();
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREUtil", "SelectNextWord", ex.Message);
            }


        }

        /// <summary>
        /// Mirror of SelectNextWord that scans backwards from the selection start; endpos ends up
        /// at the word's end and iCursorpos at its start.
        /// </summary>
        public void SelectPreviousWord(bool bSelect = true)
        {
            try
            {
                if (_oRichTextBox == null)
                    return;
                endpos = 0;
                iCursorpos = _oRichTextBox.SelectionStart;

                if (iCursorpos == 0)      //if start of text reached
                {
                    _oRichTextBox.SelectionStart = 0;
                    _oRichTextBox.SelectionLength = 0;
                    _oRichTextBox.Focus();
                    return;
                }
                // At the end of the text, or with whitespace at the caret, the word just before
                // the caret is taken. In "ab cd" a caret at 5 gives Select(3, 2).
                if (iCursorpos == _oRichTextBox.TextLength)
                {
                    ToSpaceEndRev();
                    endpos = iCursorpos;
                    CursorToSpaceRev();
                }
                else if (_oRichTextBox.Text[iCursorpos] == ' ' || _oRichTextBox.Text[iCursorpos] == '\n' || _oRichTextBox.Text[iCursorpos] == '\t')
                {
                    ToSpaceEndRev();
                    endpos = iCursorpos;
                    CursorToSpaceRev();
                }
                else
                {
                    // Caret inside a word or at its start: that word is passed over, so the
                    // previous one is taken. In "ab cd" with "cd" selected, iCursorpos 3 leads to
                    // endpos 2 and start 0, so Select(0, 2).
                    CursorToSpaceRev();
                    ToSpaceEndRev();
                    endpos = iCursorpos;
                    CursorToSpaceRev();
                }

                if (bSelect)
                    _oRichTextBox.Select(iCursorpos, endpos - iCursorpos);
                else
                {
                    _oRichTextBox.SelectionLength = 0;
                    _oRichTextBox.SelectionStart = iCursorpos;
                }
                _oRichTextBox.Focus();
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREUtil", "SelectPreviousWord", ex.Message);
            }

        }

        /// <summary>
        /// Moves forward over word characters to the next whitespace or TextLength; the boundary
        /// checks keep Text[iCursorpos] in range.
        /// </summary>
        void CursorToSpace()
        {
            try
            {
                if (_oRichTextBox == null)
                    return;

                if (iCursorpos == _oRichTextBox.TextLength)
                    return;

                while (_oRichTextBox.Text[iCursorpos] != ' ' && _oRichTextBox.Text[iCursorpos] != '\n' && _oRichTextBox.Text[iCursorpos] != '\t')        //move to the end of the next word
                {
                    iCursorpos++;
                    if (iCursorpos == _oRichTextBox.TextLength)
                        break;
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREUtil", "CursorToSpace", ex.Message);
            }
        }

        /// <summary>
        /// Moves forward over whitespace to the next word character or TextLength.
        /// </summary>
        void ToSpaceEnd()
        {
            try
            {
                if (_oRichTextBox == null)
                    return;
                if (iCursorpos == _oRichTextBox.TextLength)
                    return;

                while (_oRichTextBox.Text[iCursorpos] == ' ' || _oRichTextBox.Text[iCursorpos] == '\n' || _oRichTextBox.Text[iCursorpos] == '\t')         //move to the end of the next space between the words
                {
                    iCursorpos++;
                    if (iCursorpos == _oRichTextBox.TextLength)
                        break;
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREUtil", "ToSpaceEnd", ex.Message);
            }
        }

        /// <summary>
        /// Moves backward while the character before iCursorpos is not whitespace, so it stops at a
        /// word start or 0; 0 is checked first because Text[iCursorpos - 1] is read.
        /// </summary>
        void CursorToSpaceRev()
        {
            try
            {
                if (_oRichTextBox == null)
                    return;
                if (iCursorpos == 0)
                    return;
                while (_oRichTextBox.Text[iCursorpos - 1] != ' ' && _oRichTextBox.Text[iCursorpos - 1] != '\n' && _oRichTextBox.Text[iCursorpos - 1] != '\t')        //move back to the start of the previous word
                {
                    iCursorpos--;
                    if (iCursorpos == 0)
                        break;
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREUtil", "CursorToSpaceRev", ex.Message);
            }
        }

        /// <summary>
        /// Moves backward while the character before iCursorpos is whitespace, so it stops just
        /// after the previous word or at 0.
        /// </summary>
        void ToSpaceEndRev()
        {
            try
            {
                if (_oRichTextBox == null)
                    return;
                if (iCursorpos == 0)
                    return;

                while (_oRichTextBox.Text[iCursorpos - 1] == ' ' || _oRichTextBox.Text[iCursorpos - 1] == '\n' || _oRichTextBox.Text[iCursorpos - 1] == '\t')         //move back over the space between the words
                {
                    iCursorpos--;
                    if (iCursorpos == 0)
                        break;
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREUtil", "ToSpaceEndRev", ex.Message);
            }
        }

        /// <summary>
        /// Uses SelectWord1 when nothing is selected or the selection starts inside a word, and
        /// SelectWord2 when it starts at 0 or at a word boundary. Both read the nSelStart, count
        /// and iSelectionendpos set here.
        /// </summary>
        public void SelectCurrentWord()              // Selecting the current word based on cursor position using mouse double click 
        {
            try
            {
                nSelStart = _oRichTextBox.SelectionStart;
                count = 0;

                iSelectionendpos = nSelStart + _oRichTextBox.SelectionLength;
                if (_oRichTextBox.SelectionLength == 0)     //if text not already selected
                {
                    SelectWord1();
                }
                else if (nSelStart == 0)
                {
                    SelectWord2();
                }
                else if (_oRichTextBox.Text[nSelStart] != ' ' && _oRichTextBox.Text[nSelStart] != '\n' && _oRichTextBox.Text[nSelStart] != '\t' && _oRichTextBox.Text[nSelStart - 1] != ' ' && _oRichTextBox.Text[nSelStart - 1] != '\n' && _oRichTextBox.Text[nSelStart - 1] != '\t')
                {
                    SelectWord1();
                }
                else
                {
                    SelectWord2();
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREUtil", "SelectCurrentWord", ex.Message);
            }

        }

        void SelectWord1()       // executes if double is clicked on a character
        {
            try
            {
                // Acts only when nSelStart has a non-whitespace character on both sides. A caret
                // at 0, at the end or next to whitespace leaves the selection unchanged.
                if (nSelStart != 0 && nSelStart != _oRichTextBox.TextLength && _oRichTextBox.Text[nSelStart] != ' ' && _oRichTextBox.Text[nSelStart - 1] != ' ' && _oRichTextBox.Text[nSelStart] != '\n' && _oRichTextBox.Text[nSelStart - 1] != '\n' &&
                    _oRichTextBox.Text[nSelStart] != '\t' && _oRichTextBox.Text[nSelStart - 1] != '\t' &&
                    _oRichTextBox.Text[nSelStart - 1] != ' ' && _oRichTextBox.Text[nSelStart] != ' ' && _oRichTextBox.Text[nSelStart - 1] != '\n' && _oRichTextBox.Text[nSelStart] != '\n' &&
                    _oRichTextBox.Text[nSelStart - 1] != '\t' && _oRichTextBox.Text[nSelStart] != '\t')
                {
                    {
                        // Walks back to the word's first character. When that character is at
                        // index 0, the else branch steps onto 0 and stops.
                        while (_oRichTextBox.Text[nSelStart - 1] != ' ' && _oRichTextBox.Text[nSelStart - 1] != '\n' && _oRichTextBox.Text[nSelStart - 1] != '\t')
                        {
                            if (nSelStart - 1 != 0)
                                nSelStart--;
                            else
                            {
                                nSelStart--;
                                break;
                            }
                        }
                        iWordstartpos = nSelStart;      // getting the index of starting position of word

                        // Walks forward to the word's last character; the else branch stops on the
                        // last character of the text.
                        while (_oRichTextBox.Text[nSelStart + 1] != ' ' && _oRichTextBox.Text[nSelStart + 1] != '\n' && _oRichTextBox.Text[nSelStart + 1] != '\t')
                        {
                            if (nSelStart + 2 != _oRichTextBox.Text.Length)       // if not end of textbox
                                nSelStart++;
                            else
                            {
                                nSelStart++;
                                break;
                            }
                        }
                        // In "ab cde fg" a caret at 5 walks back to 3 and forward to 5, so
                        // Select(3, 5 - 3 + 1) selects "cde".
                        _oRichTextBox.Select(iWordstartpos, nSelStart - iWordstartpos + 1);
                        _oRichTextBox.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREUtil", "SelectWord1", ex.Message);
            }
        }

        void SelectWord2()        // executes if first double clicked is on space
        {
            try
            {
                while (_oRichTextBox.Text[nSelStart] == ' ' || _oRichTextBox.Text[nSelStart] == '\n' || _oRichTextBox.Text[nSelStart] == '\t')    // performs double click on first word
                {
                    nSelStart++;
                    if (nSelStart == _oRichTextBox.TextLength)
                        break;
                }
                iWordstartpos = nSelStart;
                // Something is selected only when the original selection reaches past the leading
                // whitespace into the word. A selection made only of whitespace is kept as is.
                if (iSelectionendpos > iWordstartpos)        // handles double click between words
                {
                    while (nSelStart < _oRichTextBox.TextLength)
                    {
                        nSelStart++;
                        // The walk stops on whitespace, or on the last character of the text,
                        // which is then counted. In "ab cde fg" with (2, 2) selected, the word
                        // starts at 3 and count reaches 2 at index 6, so Select(3, 3) gives "cde".
                        if (_oRichTextBox.Text[nSelStart] == ' ' || _oRichTextBox.Text[nSelStart] == '\n' || _oRichTextBox.Text[nSelStart] == '\t' || nSelStart + 1 == _oRichTextBox.TextLength)
                        {
                            if (nSelStart + 1 == _oRichTextBox.TextLength)
                            {
                                count++;
                            }
                            _oRichTextBox.Select(iWordstartpos, count + 1);
                            _oRichTextBox.Focus();
                            break;
                        }
                        else
                        {
                            count++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREUtil", "SelectWord2", ex.Message);
            }

        }

        #endregion

    }
}
