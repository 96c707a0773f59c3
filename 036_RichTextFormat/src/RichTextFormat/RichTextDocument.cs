/*
 * Parses RTF text, read from a file or a string through a BufferedReader, into a tree of group,
 * control-word, text and binary nodes. It then builds a token view of the text and fills the font
 * and color tables from that tree. After Bind attaches a RichTextBox, the key handlers, clipboard
 * actions and routed window messages each turn an edit into a modifier object that carries its
 * arguments, and push it on the modifier stack. Undo and Redo move modifiers between that stack
 * and a redo stack, treating a run of character edits at adjacent positions, or a chain of flagged
 * modifiers, as one step. SerializeNode and Save walk the tree again and write braces, control
 * words and escaped text back out as RTF.
 */
namespace RichTextFormat
{
	using System;
	using RichTextFormat.Log;
	using System.Runtime.InteropServices;
    using System.IO;
	using System.Text;
    using System.Diagnostics;
	using System.Windows.Forms;
    using System.Collections.Generic;
	using System.Drawing;
	using System.Text.RegularExpressions;
	
	/// <summary>
	/// This class represents RTF Document
	/// </summary>
	/// 
	public class RichTextDocument 
	{
		/// <summary>
		/// Path the document was loaded from; set to an empty string for documents parsed from a
		/// string.
		/// </summary>
		private string  _strDocPath;
		/// <summary>
		/// Source of RTF characters for ParseDocument and of the data GetRtf returns; closed after
		/// loading from a file but left open for string input.
		/// </summary>
		private BufferedReader _rtfReader;
		/// <summary>
		/// Root of the parse tree; ParseDocument hangs every top-level brace group under it.
		/// </summary>
		private RichTextTreeNode _docRoot;
		/// <summary>
		/// Text-token view over the tree, built after parsing; character-index lookups, text
		/// extraction and token deletion go through it, so it must exist before those members are
		/// used.
		/// </summary>
		private RichTextDocumentTokens _docTokens;
		private RichTextColorTable _colorTable;
		private RichTextFontTable _fontTable;
		/// <summary>
		/// Numeric argument of the first \deflang control word, or -1 when none was parsed.
		/// </summary>
		private int _nDefLang;

		private System.Windows.Forms.RichTextBox _richTextBox;
		/// <summary>
		/// Undo history: every edit method and every formatting setter pushes a modifier here.
		/// </summary>
		private IModifierStack _modifierStack               = null;
        /// <summary>
        /// Receives modifiers taken off the modifier stack by undo and hands them back on redo.
        /// </summary>
        private IModifierStack _redoStack                   = null;
		/// <summary>
		/// Modifier most recently created by InsertChar, DeleteChar, InsertString or DeleteString.
		/// </summary>
		private IModifier _lastOperation;
		/// <summary>
		/// When true, every key handler and shortcut check returns at once without recording
		/// anything.
		/// </summary>
		private bool _bDisableKeyInputProcessing = false;
        private const int MaxUndoRedoLevels = 8;
		//Windows Messages
        public const int WM_USER	= 0x0400;
        /// <summary>
        /// Standard Win32 message identifiers that HandleWndProc compares with Message.Msg.
        /// </summary>
        public const int WM_CUT	= 0x0300;
        public const int WM_COPY	= 0x0301;
        public const int WM_PASTE	= 0x0302;
        public const int EM_UNDO = 0x00C7;
        public const int EM_REDO = 0x0454;

        /// <summary>
        /// Creates the tables and both stacks, but the tree, reader and tokens stay null until one
        /// of the static Create methods fills them.
        /// </summary>
        public RichTextDocument()
		{
			_nDefLang = -1;
			_colorTable = new RichTextColorTable(this);
			_fontTable = new RichTextFontTable();
            _modifierStack = new ModifierStack();
            _redoStack = new RedoStack();
		}

		/// <summary>
		/// Records the current selection as one DeleteString modifier; nothing is written to the
		/// clipboard here. Bind must come first, otherwise the null box access is caught and
		/// logged.
		/// </summary>
		public void Cut()
		{
            try
            {
                int nStartIndex = _richTextBox.SelectionStart;
                int nCount = _richTextBox.SelectionLength;
                DeleteString(nStartIndex, nCount);

            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "RichTextDocument", "Cut", ex.Message);
            }
		}

        /// <summary>
        /// Walks the tree in iterator order and returns the first node of the given type whose text
        /// starts with strContent, or null. An empty strContent therefore matches the first node of
        /// that type. An exception during the walk is logged and null is returned.
        /// </summary>
        public RichTextTreeNode FindNode(string strContent, RichTextNodeType eType)
        {
            RichTextTreeNode ret = null;
            TreeNodeIterator it = new TreeNodeIterator(RootNode);
            TreeNodeVisitInfo visitInfo = it.Next();
            try
            {
                while (visitInfo != null)
                {
                    if (visitInfo.TreeNode.NodeType == eType && visitInfo.TreeNode.NodeText.StartsWith(strContent) == true)
                    {
                        ret = visitInfo.TreeNode;
                        break;
                    }
                    visitInfo = it.Next();
                }
            }
            catch(Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "RichTextDocument", "FindNode", ex.Message);
            }

            return ret;
        }


        /// <summary>
        /// Same walk as FindNode, but the whole node text must match exactly and case-sensitively.
        /// A control word read with its trailing delimiter space only matches when that space is
        /// included in nodeText.
        /// </summary>
        public RichTextTreeNode FindNodeExact(string nodeText, RichTextNodeType eType)
        {
            var ret = null as RichTextTreeNode;
            var iterator = new TreeNodeIterator(RootNode);
            var visitInfo = iterator.Next();
            try
            {
                while (visitInfo != null)
                {
                    if (visitInfo.TreeNode.NodeType == eType && visitInfo.TreeNode.NodeText == nodeText)
                    {
                        ret = visitInfo.TreeNode;
                        break;
                    }
                    visitInfo = iterator.Next();
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "RichTextDocument", "FindNode", ex.Message);
            }

            return ret;
        }

        
		/// <summary>
		/// Replaces the selection with clipboard content as plain text only. RTF content is parsed
		/// into a temporary document and reduced to its text, a bitmap becomes a single space, and
		/// anything else is read as a plain string. Selection start and length are read once,
		/// before any modifier is pushed, and both the deletion and the insertion use that same
		/// start.
		/// </summary>
		public void Paste()
		{
            try
            {
                int nStartIndex = _richTextBox.SelectionStart;
                int nCount = _richTextBox.SelectionLength;

                string strTextToInsert = "";
                IDataObject data = Clipboard.GetDataObject();
                //Insert data with formatting
                if (data.GetDataPresent(DataFormats.Rtf))
                {
                    strTextToInsert = (string)data.GetData(DataFormats.Rtf);
                    //This logic inserts plain text, 
                    RichTextDocument doc = RichTextDocument.CreateFromString(strTextToInsert);
                    strTextToInsert = doc.GetText();

                }
                else if (data.GetDataPresent(DataFormats.Bitmap))
                {
                    strTextToInsert = " ";
                }
                else
                {
                    // Line breaks become single '\n' characters, matching what HandleKeyPress
                    // records for Enter. Example: "a\r\nb\r\n" becomes "a\nb\n" once the carriage
                    // returns go, then "a\nb"; only one trailing '\n' is removed.
                    strTextToInsert = (string)data.GetData(DataFormats.StringFormat);

                    //Strip <cr><lf> from string
                    strTextToInsert = strTextToInsert.Replace("\r", "");

                    //Strip last record separator
                    if (strTextToInsert[strTextToInsert.Length - 1] == '\n')
                    {
                        strTextToInsert = strTextToInsert.Remove(strTextToInsert.Length - 1);
                    }
                }
                // With a selection, the DeleteString and the InsertString are pushed between
                // BeginOpSequence and EndOpSequence so the stack receives them as one sequence.
                // With no selection, only the insertion is pushed and no sequence is opened.
                if (nCount > 0)
                {
                    _modifierStack.BeginOpSequence();
                }
                //Delete selected string first
                if (nCount > 0)
                {
                    DeleteString(nStartIndex, nCount);
                }
                //Insert new string at current position
                InsertString(nStartIndex, strTextToInsert);
                if (nCount > 0)
                {
                    _modifierStack.EndOpSequence();
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "RichTextDocument", "Paste", ex.Message);
            }
		}
		public void Copy()
		{
            
		}

        
        /// <summary>
        /// Attaches the document to a RichTextBox and subscribes its key handlers. It must be
        /// called before any member that touches the box, such as the selection properties,
        /// CanUndo, Cut or Paste. Each call adds the handlers again, so binding the same box twice
        /// runs every key event twice.
        /// </summary>
        public void Bind(System.Windows.Forms.RichTextBox rtBox)
		{
			try
			{
				_richTextBox = rtBox;
                // Leaves the box's own shortcut handling on; the KeyDown handler suppresses only
                // the combinations it handles itself or blocks.
                _richTextBox.ShortcutsEnabled = true;
				_richTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this._richTextBox_KeyDown);
				_richTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._richTextBox_KeyPress);
				_richTextBox.KeyUp += new KeyEventHandler(this._richTextBox_KeyUp);
			}
			catch (Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, "RichTextDocument", "Bind", ex.Message);
			}
		}

		public bool DisableKeyInputProcessing
		{
			set { _bDisableKeyInputProcessing = value; }
			get { return _bDisableKeyInputProcessing; }
		}

		/*----------Event: OnKeyupUp -------------------
		---------------------------------------------*/
		private void _richTextBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//No Processing for KeyUp event.
			if (_bDisableKeyInputProcessing)
				return;
		}


		/*----------Event: OnKeyPress -------------------
		---------------------------------------------*/
		private void _richTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (_bDisableKeyInputProcessing)
				return;

            // Passes the selection and text length as they stand when KeyPress fires, which is
            // before the box applies the character.
            HandleKeyPress(_richTextBox.SelectionStart, _richTextBox.SelectionLength, _richTextBox.Text.Length, e);
		}

		/*----------Event: OnKeydown -------------------
		---------------------------------------------*/
		private void _richTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            try
            {
                if (_bDisableKeyInputProcessing)
                    return;

                // Shortcut handling runs first. HandleKeyDown only sees keys that
                // HandleShortCutKeys_KeyDown did not consume and SuppressShortCutKeys did not
                // block, so Ctrl+Backspace never records a deletion.
                if (!HandleShortCutKeys_KeyDown(e) && !SuppressShortCutKeys(e))
                {
                    HandleKeyDown(_richTextBox.SelectionStart, _richTextBox.SelectionLength, _richTextBox.Text.Length, e);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "RichTextDocument", "_richTextBox_KeyDown", ex.Message);
            }
		}


        /// <summary>
        /// Records Backspace and Delete, which HandleKeyPress does not record. A selection becomes
        /// one DeleteString. Otherwise Backspace deletes the character before the caret and Delete
        /// the one at it: with the caret at 5, Backspace records DeleteChar(4) and Delete records
        /// DeleteChar(5).
        /// </summary>
        private void HandleKeyDown(int nSelStart, int nSelLength, int nTotalContentLength, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Back)
                {
                    if (nSelLength > 0)
                        DeleteString(nSelStart, nSelLength);
                    else
                        DeleteChar(nSelStart - 1);
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    //No content condition!!
                    if (nTotalContentLength > 0)
                    {
                        if(nSelLength > 0)
                            DeleteString(nSelStart, nSelLength);
                        else
                            DeleteChar(nSelStart);
                    }
                }

            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "RichTextDocument", "HandleKeyDown", ex.Message);
            }
        }


		private bool HandleShortCutKeys_KeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			//Non formatting keys
			if (_bDisableKeyInputProcessing)
				return false;

			if (e.Control == true)
			{
				//Paste is disabled, because KeyDown is performing that.
				switch (e.KeyCode)
				{
				}
			}
			return false;
		}

        /// <summary>
        /// Handles control shortcuts during KeyDown and returns true when a key is fully handled.
        /// Setting SuppressKeyPress also marks the event handled, so the box performs neither its
        /// built-in action nor a KeyPress for these keys.
        /// </summary>
        private bool HandleShortCutKeys_KeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                //Non formatting keys
                if (_bDisableKeyInputProcessing)
                    return false;

                if (e.KeyCode == Keys.Escape)
                {
                    e.SuppressKeyPress = true;
                    return true;
                }

                if (e.Control == true)
                {
                    switch (e.KeyCode)
                    {
                        // Ctrl+Z and Ctrl+Y call the box's own Undo and Redo, not this class's
                        // Undo and Redo methods.
                        case Keys.Z:
                            _richTextBox.Undo();
                            e.SuppressKeyPress = true;
                            return true;
                        case Keys.Y:
                            _richTextBox.Redo();
                            e.SuppressKeyPress = true;
                            return true;
                        case Keys.A:
                            _richTextBox.SelectAll();
                            e.SuppressKeyPress = true;
                            return true;
                        // Ctrl+S is swallowed with no further action.
                        case Keys.S:
                            e.SuppressKeyPress = true;
                            return true;
                        // Ctrl+X and Ctrl+C are swallowed when nothing is selected. With a
                        // selection they leave the switch, the method returns false, and the box's
                        // own shortcut handling goes ahead.
                        case Keys.X:
                            if (_richTextBox.SelectedText.Length == 0)
                            {
                                e.SuppressKeyPress = true;
                                return true;
                            }
                            break;
                        case Keys.C:
                            if (_richTextBox.SelectedText.Length == 0)
                            {
                                e.SuppressKeyPress = true;
                                return true;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "RichTextDocument", "HandleShortCutKeys_KeyDown", ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Blocks Ctrl+Backspace and Alt+Backspace. Returning true keeps the caller from passing
        /// them to HandleKeyDown, so no single-character deletion is recorded for them.
        /// </summary>
        private bool SuppressShortCutKeys(System.Windows.Forms.KeyEventArgs e)
        {
            //Non formatting keys
            if (_bDisableKeyInputProcessing)
                return false;

            if ((e.Control == true) || (e.Alt == true))
            {
                switch (e.KeyCode)
                {
                    case Keys.Back:
                        e.SuppressKeyPress = true;
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Turns one typed character into modifiers. Letters, digits, whitespace, punctuation and
        /// symbols count as input; other characters, such as control codes, record nothing beyond
        /// clearing a selection. Any selection is cleared in the box and recorded as a DeleteString
        /// before the insertion, so the InsertChar position refers to the text after that deletion.
        /// Unlike Paste, the two pushes are not wrapped in an op sequence.
        /// </summary>
        private void HandleKeyPress(int nSelStart, int nSelLength, int nTextLength, System.Windows.Forms.KeyPressEventArgs e)
        {
             
            try
            {
                bool bInputChar = false;
                char charcterEntered = '\0';
                int nCharPos = 0;


                if (_bDisableKeyInputProcessing)
                    return;

                // Backspace is handled in HandleKeyDown; returning here keeps it from being
                // recorded a second time.
                if (e.KeyChar == (char)Keys.Back)
                    return;

                if (char.IsLetterOrDigit(e.KeyChar) == true)
                {
                    charcterEntered = e.KeyChar;
                    nCharPos = nSelStart;
                    bInputChar = true;
                }
                else if (char.IsWhiteSpace(e.KeyChar) == true)
                {
                    // Enter arrives as '\r' but is recorded as '\n' one position before the caret:
                    // with the caret at 5 it records InsertChar(4, '\n'). Spaces and tabs are
                    // recorded at the caret.
                    if (e.KeyChar == '\r')
                    {
                        nCharPos = nSelStart - 1;
                        charcterEntered = (char)'\n';
                    }
                    else
                    {
                        charcterEntered = e.KeyChar;
                        nCharPos = nSelStart;
                    }
                    bInputChar = true;
                }
                else if (char.IsPunctuation(e.KeyChar) == true)
                {
                    charcterEntered = e.KeyChar;
                    nCharPos = nSelStart;
                    bInputChar = true;
                }
                else if (char.IsSymbol(e.KeyChar) == true)
                {
                    charcterEntered = e.KeyChar;
                    nCharPos = nSelStart;
                    bInputChar = true;
                } 

                if (nSelLength > 0)
                {
                    // Emptying SelectedText removes the selected characters from the box itself,
                    // so the box and the DeleteString recorded next cover the same range.
                    _richTextBox.SelectedText = "";
                    DeleteString(nSelStart, nSelLength);
                }

                //Command execution
                if (bInputChar)
                {
                    InsertChar(nCharPos, charcterEntered);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "RichTextDocument", "HandleKeyPress", ex.Message);
            }
        }

        /// <summary>
        /// Routes the cut, copy, paste, undo and redo window messages to the matching methods of
        /// this class; any other message is ignored.
        /// </summary>
        public void HandleWndProc(Message wndProcMsg)
        {
            switch (wndProcMsg.Msg)
            {
                case RichTextDocument.WM_CUT:
                    Cut();
                    break;
                case RichTextDocument.WM_COPY:
                    Copy();
                    break;
                case RichTextDocument.WM_PASTE:
                    Paste();
                    break;
                case RichTextDocument.EM_UNDO:
                    Undo();
                    break;
                case RichTextDocument.EM_REDO:
                    Redo();
                    break;
                default:
                    break;
            }
        }

        public IModifierStack ModifierStack
        {
            get
            {
                return _modifierStack;
            }
        }

        /// <summary>
        /// Returns a new modifier for the character, string, node-insertion and Null types. Every
        /// formatting type (bold, italic, underline, font, alignment, bullet) leaves the result
        /// null, so callers get null for those.
        /// </summary>
        public IModifier CreateModifier(ModifierType eType)
        {
            IModifier ret = null;
            switch (eType)
            {
                case ModifierType.FormatBold:
                    break;
                case ModifierType.FormatItalic:
                    break;
                case ModifierType.FormatUnderline:
                    break;
                case ModifierType.ManipulateChar:
                    ret = new CharModifier(this);
                    break;
                case ModifierType.ManipulateStrings:
                    ret = new StringModifier(this);
                    break;
                case ModifierType.InsertNode:
                    ret = new InsertNodeModifier(this);
                    break;
                case ModifierType.FontChange:
                    break;
                case ModifierType.HorizontalAlignment:
                    break;
                case ModifierType.Bullet:
                    break;
                case ModifierType.Null:
                    ret = new NullModifier();
                    break;
            }
            return ret;
        }

        private void doit()
        {
        }

       

        /// <summary>
        /// Each formatting setter changes the box's selection first and then pushes a Null
        /// modifier, giving the change its own entry on the modifier stack. Because that entry is
        /// not a character edit, InternalUndo stops after moving it.
        /// </summary>
        public HorizontalAlignment SelectionAlignment
        {
            set
            {
                _richTextBox.SelectionAlignment = value;
                ApplyNullFormatting();
            }
            get
            {
                return _richTextBox.SelectionAlignment;
            }
        }


        public bool SelectionBullet
        {
            set
            {
                _richTextBox.SelectionBullet = value;
                ApplyNullFormatting();
            }
            get
            {
                return _richTextBox.SelectionBullet;
            }
        }
        public System.Drawing.Font SelectionFont
        {
            set
            {
                _richTextBox.SelectionFont = value;
                ApplyNullFormatting();
            }
            get
            {
                return _richTextBox.SelectionFont;
            }
        }

        public System.Drawing.Color SelectionColor
        {
            set
            {
                _richTextBox.SelectionColor = value;
                ApplyNullFormatting();
            }
            get
            {
                return _richTextBox.SelectionColor;
            }
        }


        private void ApplyNullFormatting()
        {
            IModifier oIModifier = CreateModifier(ModifierType.Null);
            ModifierStack.Push(oIModifier);
        }

        /// <summary>
        /// Enables & Disables tracking of changes
        /// </summary>
        public bool EnableHistory
        {
            // Sets only the modifier stack's Enable flag; the redo stack is left unchanged.
            set
            {
                _modifierStack.Enable = value;
            }
            get
            {
                return _modifierStack.Enable;
            }
        }
        
        /// <summary>
        /// Query Undo/Redo
        /// </summary>
        public bool CanUndo()
        {
            // Both queries report the box's own undo and redo state, not whether the modifier
            // stack or the redo stack holds anything.
            return _richTextBox.CanUndo;
        }

        public bool CanRedo()
        {
            return _richTextBox.CanRedo;
        }
        
        /// <summary>
        /// Undo-Redo
        /// </summary>
        public void Undo()
        {
            InternalUndo();
        }

        public void Redo()
        {
            InternalRedo();
        }

        /// <summary>
        /// Moves modifiers from the top of the modifier stack to the redo stack while each has
        /// Flags equal to 2, stopping at the first one that does not, or when Peek returns null.
        /// InternalUndo calls it after it has already moved one flagged modifier.
        /// </summary>
        private void UndoMultiple()
        {
            try
            {
                IModifier modifier = _modifierStack.Peek();
                while (modifier.Flags == 2) //LastInTheGroup
                {
                    modifier = _modifierStack.Pop();
                    _redoStack.Push(modifier);
                    //Peek
                    modifier = _modifierStack.Peek();
                    if (modifier == null)
                        break;
                }
            }
            catch(Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "CharModifier", "UndoMultiple", ex.Message);
            }
        }

        /// <summary>
        /// Mirror of UndoMultiple: moves flagged modifiers from the redo stack back onto the
        /// modifier stack until an unflagged one or null is peeked.
        /// </summary>
        private void RedoMultiple()
        {
            try
            {
                IModifier modifier = _redoStack.Peek();
                while (modifier.Flags == 2) //LastInTheGroup
                {
                    //Pop
                    modifier = _redoStack.Pop();
                    _modifierStack.Push(modifier);
                    //Peek
                    modifier = _redoStack.Peek();
                    if (modifier == null)
                        break;
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "RichTextDocument", "RedoMultiple", ex.Message);
            }
        }

        /// <summary>
        /// Moves modifiers from the modifier stack to the redo stack as one undo step. A flagged
        /// modifier pulls in the flagged chain beneath it, and any other non-character modifier
        /// moves alone. Character edits keep moving while the next one down is also a character
        /// edit within one position. Example: typing at 5, 6 and 7 pushes indices 5, 6, 7; undo
        /// moves 7, then 6, then 5, and stops if the next entry is at 20.
        /// </summary>
        private void InternalUndo()
        {
            try
            {
                // An empty stack leaves both stacks untouched.
                if (_modifierStack.IsEmpty())
                    return;

                while (true)
                {
                    IModifier modifier;
                    //Pop
                    modifier = _modifierStack.Pop();
                    if (modifier == null)
                        break;
                    _redoStack.Push(modifier);


                    //Is this member of a group?
                    if (modifier.Flags == 2)
                    {
                        UndoMultiple();
                        break;
                    }

                    // Is this Insert Char Operation?
                    if (modifier.Type != ModifierType.ManipulateChar)
                        break;
                    //Peek
                    if (modifier.Type == ModifierType.ManipulateChar)
                    {
                        IModifier temp = _modifierStack.Peek();
                        if (temp == null || temp.Type != ModifierType.ManipulateChar)
                            break;
                        // Arguments[1] is the character index for both InsertChar and DeleteChar.
                        // The same test therefore groups forward typing, Backspace runs (7, 6, 5)
                        // and repeated Delete at one index (difference 0).
                        int nFirstIndex = (int)modifier.Arguments[1];
                        if (Math.Abs((int)temp.Arguments[1] - nFirstIndex) > 1)
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "RichTextDocument", "InternalUndo", ex.Message);
            }
        }

        /// <summary>
        /// Applies the same grouping rules as InternalUndo, moving modifiers from the redo stack
        /// back onto the modifier stack. It has no try/catch, so an exception from the stacks
        /// reaches the caller.
        /// </summary>
        private void InternalRedo()
        {
            if (_redoStack.IsEmpty())
                return;

            while (true)
            {
                IModifier modifier;
                //Pop
                modifier = _redoStack.Pop();
                if (modifier == null)
                    break;
                _modifierStack.Push(modifier);

                //Is this member of a group?
                if (modifier.Flags == 2)
                {
                    RedoMultiple();
                    break;
                }
                // Is this Insert Char Operation?
                if (modifier.Type != ModifierType.ManipulateChar)
                    break;

                //Peek
                if (modifier.Type == ModifierType.ManipulateChar)
                {
                    IModifier temp = _redoStack.Peek();
                    if (temp == null || temp.Type != ModifierType.ManipulateChar)
                        break;
                    int nFirstIndex = (int)modifier.Arguments[1];
                    int nSecondIndex = (int)temp.Arguments[1];
                    int nDiff = Math.Abs(nSecondIndex - nFirstIndex);
                    if (nDiff > 1)
                        break;
                    // Differences of 0 and 1 both keep the loop going, so repeated Delete at one
                    // index is redone as a single step.
                    if (nDiff == 0)
                        continue;
                }
            }
        }

        /// <summary>
        /// Stays -1 until ParseDocumentProps finds a \deflang word.
        /// </summary>
        public int DefLang
		{
			get { return _nDefLang; }
		}

		public int GetLangId(int nIndex)
		{
			// Requires a parsed document; _docTokens is null on a document from CreateEmpty or the
			// plain constructor.
			return _docTokens.GetLangId(nIndex);
		}

		/// <summary>
		/// Sets _nDefLang from the first node whose text starts with \deflang and stops there.
		/// int.Parse accepts the trailing space a control word may carry, so "\deflang12 " yields
		/// 12. A non-numeric remainder throws, is logged, and leaves the earlier value in place.
		/// </summary>
		private void ParseDocumentProps()
		{
			TreeNodeIterator it = new TreeNodeIterator(_docRoot);
			try
			{
				TreeNodeVisitInfo visitInfo = it.Next();
				while (visitInfo != null)
				{
					if (visitInfo.TreeNode.NodeText.StartsWith("\\deflang") == true)
					{
						_nDefLang = int.Parse(visitInfo.TreeNode.NodeText.Replace("\\deflang", ""));
						break;
					}
					visitInfo = it.Next();
				}
			}
			catch (Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, "RichTextDocument", "ParseDocumentProps", ex.Message);
			}
		}

		/// <summary>
		/// Walks the tree once, handing the \fonttbl and \colortbl groups to their parsers. After
		/// each one it skips that group's children so the entries inside are not visited again. It
		/// must run after ParseDocument has filled _docRoot.
		/// </summary>
		private void PrepareTables()
		{
				TreeNodeIterator it = new TreeNodeIterator(_docRoot);
				TreeNodeVisitInfo visitInfo = it.Next();
				while (visitInfo != null)
				{
					if (visitInfo.TreeNode.GroupTitle == "\\fonttbl")
					{
						ParseFontTable(visitInfo.TreeNode);
						it.SkipChildren();
                    }
					else if (visitInfo.TreeNode.GroupTitle == "\\colortbl")
					{
						ParseColorTable(visitInfo.TreeNode);
						it.SkipChildren();
					}
					visitInfo = it.Next();
				}
		}

        /// <summary>
        /// Replaces the characters from nStart through nStart + nCount - 1 (inclusive) by editing
        /// token text directly; it pushes no modifier itself. If either end position cannot be
        /// located, nothing changes.
        /// </summary>
        public void ReplaceText(int nStart, int nCount, string strTextToReplace)
        {
            int nStartIndex = 0;
            int nEnd = 0;

            nStartIndex = nStart;
            nEnd = nStartIndex + nCount - 1;

            TokenLocateResult FirstToken = this.LocateTokenByCharIndex(nStartIndex);
            if (FirstToken.TokenIndex != -1)
            {
                RichTextTreeNode FirstNode = this.TextTokens[FirstToken.TokenIndex];
                TokenLocateResult SecondToken = this.LocateTokenByCharIndex(nEnd);
                if (SecondToken.TokenIndex != -1)
                {
                    RichTextTreeNode SecondNode = this.TextTokens[SecondToken.TokenIndex];
                    if (FirstToken.TokenIndex == SecondToken.TokenIndex)
                    {
                        RichTextTreeNode Node = (RichTextTreeNode)FirstNode;
                        // Both ends fall in one token: the inclusive range is cut and the new text
                        // is inserted at its start. Example: in the token "Hello world", offsets 6
                        // and 8 remove "wor" (3 characters) and the replacement goes in at 6.
                        Node.EvaluatedNodeText = Node.EvaluatedNodeText.Remove(FirstToken.Offset, SecondToken.Offset - FirstToken.Offset + 1);
                        Node.EvaluatedNodeText = Node.EvaluatedNodeText.Insert(FirstToken.Offset, strTextToReplace);
                    }
                    else
                    {
                        // The ends fall in different tokens: the first token keeps its text before
                        // the start offset and the last keeps its text after the end offset. The
                        // replacement is appended to the first, and DeleteTokenRange is then
                        // called with false for both delete flags.
                        RichTextTreeNode Node = (RichTextTreeNode)FirstNode;
                        Node.EvaluatedNodeText = Node.EvaluatedNodeText.Substring(0, FirstToken.Offset);
                        Node = (RichTextTreeNode)SecondNode;
                        Node.EvaluatedNodeText = Node.EvaluatedNodeText.Substring(SecondToken.Offset + 1, Node.EvaluatedNodeText.Length - SecondToken.Offset - 1);
                        FirstNode.EvaluatedNodeText += strTextToReplace;
                        this.DeleteTokenRange(FirstToken, SecondToken, false, false);
                    }
                }
            }

        }

        /// <summary>
        /// Rebuilds RTF text for the subtree under rootNode. A group writes "{" on its first visit
        /// and "}" on the visit whose count is one more than its child count, for example visit 3
        /// for a group with two children. Text nodes, and control nodes evaluated as text, are
        /// escaped for oEncoding and have their whitespace converted. Binary and all other nodes
        /// are written verbatim from NodeText.
        /// </summary>
        public string SerializeNode(RichTextTreeNode rootNode, System.Text.Encoding oEncoding)
        {
            string strDocData = "";
            try
            {
                TreeNodeIterator it = new TreeNodeIterator(rootNode);
                TreeNodeVisitInfo visitInfo = it.Next();
                while (visitInfo != null)
                {
                    if (visitInfo.TreeNode.NodeType == RichTextNodeType.Group)
                    {
                        if (visitInfo.VisitCount == 1)
                            strDocData += "{";
                        else if (visitInfo.TreeNode.Children.Count == (visitInfo.VisitCount - 1))
                            strDocData += "}";
                    }
                    else
                    {
                        String strToken;
                        // A control node whose evaluated type is neither Text nor Control writes
                        // nothing.
                        if (visitInfo.TreeNode.NodeType == RichTextNodeType.Control)
                        {
                            //Special character encoding ( This is done except for processing with IsSpecialChar ...)
                            if (visitInfo.TreeNode.EvaluatedNodeType == RichTextNodeType.Text)
                            {
                                strToken = RichTextUtilility.ConvertSpecialSymbolsToRTF(visitInfo.TreeNode.EvaluatedNodeText, oEncoding);
                                strToken = RichTextUtilility.ConvertWhiteSpacesToRTF(strToken);
                                strDocData += strToken;
                            }
                            else if (visitInfo.TreeNode.EvaluatedNodeType == RichTextNodeType.Control)
                            {
                                strToken = visitInfo.TreeNode.NodeText;
                                strDocData += strToken;
                            }
                        }
                        else if (visitInfo.TreeNode.NodeType == RichTextNodeType.Text)
                        {
                            strToken = RichTextUtilility.ConvertSpecialSymbolsToRTF(visitInfo.TreeNode.EvaluatedNodeText, oEncoding);
                            strToken = RichTextUtilility.ConvertWhiteSpacesToRTF(strToken);
                            strDocData += strToken;
                        }
                        else if (visitInfo.TreeNode.NodeType == RichTextNodeType.BinaryDataNode)
                        {
                            strDocData += visitInfo.TreeNode.NodeText;
                        }
                        else
                        {
                            strToken = visitInfo.TreeNode.NodeText;
                            strDocData += strToken;
                        }
                    }
                    visitInfo = it.Next();
                }
            }
            catch (Exception ex)
            {
                // On an exception the message is shown in a dialog and the text built so far is
                // returned.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

            return strDocData;
        }

        /// <summary>
        /// Builds color entries from the color table group's children, starting at index 2, so the
        /// first two children are not read. \red and \green fill a pending entry, and \blue
        /// completes it and adds it to the table: "\red255\green0\blue0" adds one entry (255, 0,
        /// 0). Values with no following \blue are never added, and the next \red or \green writes
        /// into that same pending entry.
        /// </summary>
        private void ParseColorTable(RichTextTreeNode colorTableGroupNode)
        {
            RichTextTreeNode sibling = colorTableGroupNode.Children.GetAt(2);

            _colorTable.ColorTableRoot = colorTableGroupNode;

            RichTextColorTableEntry colorEntry = null;
            for (; sibling != null; sibling = sibling.NextSibling)
            {
                if (sibling.NodeText.StartsWith("\\red") == true)
                {
                    if (colorEntry == null)
                        colorEntry = new RichTextColorTableEntry();
                    // Convert.ToInt32 accepts surrounding whitespace, so a token such as "\red255
                    // " still parses.
                    int r = Convert.ToInt32(sibling.NodeText.Replace("\\red", ""));
                    colorEntry.Red = r;
                }
                else if (sibling.NodeText.StartsWith("\\green") == true)
                {
                    if (colorEntry == null)
                        colorEntry = new RichTextColorTableEntry();
                    int g = Convert.ToInt32(sibling.NodeText.Replace("\\green", ""));
                    colorEntry.Green = g;
                }
                else if (sibling.NodeText.StartsWith("\\blue") == true)
                {
                    if (colorEntry == null)
                        colorEntry = new RichTextColorTableEntry();
                    int b = Convert.ToInt32(sibling.NodeText.Replace("\\blue", ""));
                    colorEntry.Blue = b;
                    _colorTable.Colors.Add(colorEntry);
                    colorEntry = null;
                }
            }
        }

        public RichTextFontTable FontTable
        {
            get { return _fontTable; }
        }

        public RichTextColorTable ColorTable
        {
            get { return _colorTable; }
        }

        /// <summary>
        /// Adds one font entry per child group of the font table; children that are not groups are
        /// skipped. Within a group, a Text child sets the name, with a later one overwriting an
        /// earlier one. Any child whose text parses as an integer once "\f" is removed sets the
        /// index: "\f2" gives 2, while "\fswiss" and "\fcharset0" do not parse and are ignored.
        /// </summary>
        private void ParseFontTable(RichTextTreeNode fontTableGroupNode)
        {
            RichTextTreeNode fontEntries = fontTableGroupNode.Children.First;

            _fontTable.FontTableRoot = fontTableGroupNode;

            for (; fontEntries != null; fontEntries = fontEntries.NextSibling)
            {
                if (fontEntries.NodeType == RichTextNodeType.Group)
                {
                    RichTextFontTableEntry fontEntry = new RichTextFontTableEntry(0, "", 0);
                    RichTextTreeNode eachEntry;
                    for (eachEntry = fontEntries.Children.First; eachEntry != null; eachEntry = eachEntry.NextSibling)
                    {
                        if (eachEntry.NodeType == RichTextNodeType.Text)
                        {
                            // The name is the raw text token, so it keeps any ';' that follows the
                            // font name in the RTF.
                            string strEntryName = eachEntry.NodeText;
                            fontEntry.Name = strEntryName;
                        }
                        int nIndex = 0;
                        if (int.TryParse(eachEntry.NodeText.Replace("\\f", ""), out nIndex) == true)
                            fontEntry.Index = nIndex;
                    }
                    _fontTable.Entries.Add(fontEntry);
                }
            }
        }

        public RichTextTreeNode RootNode
        {
            get { return _docRoot; }
        }

        /// <summary>
        /// Records a node insertion. Its argument layout [index, node] differs from the [opcode,
        /// index, value] layout of the character and string modifiers.
        /// </summary>
        internal void InsertNode(int nIndex, RichTextTreeNode nodeToInsert)
        {
            IModifier oIModifier = CreateModifier(ModifierType.InsertNode);
            oIModifier.Arguments = new Object[] { nIndex, nodeToInsert };
            _modifierStack.Push(oIModifier);
        }

        internal RichTextTreeNode GetDocAreaEndNode()
        {
            return _docTokens.GetDocAreaEndNode();
        }

        internal void DeleteTokenRange(TokenLocateResult tokenFirst, TokenLocateResult tokenLast, bool bDeleteFirst, bool bDeleteLast)
        {
            _docTokens.DeleteTokenRange(tokenFirst, tokenLast, bDeleteFirst, bDeleteLast);
        }

		/// <summary>
		/// Loads and parses an RTF file in a fixed order: read groups, build the tree, build the
		/// token view over it, parse the tables and \deflang, close the reader, then build the
		/// header and footer. Any failure, including a missing file, is logged and null is
		/// returned. The reader takes oEncoding when one is given, and otherwise its other
		/// constructor with true.
		/// </summary>
		public static RichTextDocument CreateFromFile(string strDocPath, System.Text.Encoding oEncoding = null)
		{
			RichTextDocument oRTFDocument;

			// The object is created as RichTextDocumentEx so that the cast before
			// BuildHeaderAndFooter succeeds.
			oRTFDocument = new RichTextDocumentEx();
			oRTFDocument._strDocPath = strDocPath;

			try
			{
				oRTFDocument._docRoot = new RichTextTreeNode(RichTextNodeType.Group, "DocumentRoot");
				////////////////////////////////////
				if (File.Exists(oRTFDocument._strDocPath))
				{
                    if (oEncoding != null)
                        oRTFDocument._rtfReader = new BufferedReader(oRTFDocument._strDocPath, oEncoding);
                    else
                        oRTFDocument._rtfReader = new BufferedReader(oRTFDocument._strDocPath, true);
                }
				else
				{
					throw new FileNotFoundException();
				}
				/////////////////////////////////////
				oRTFDocument._rtfReader.GetNumberOfGroups(); //This should return 1
				//This will now convert lower level tokens to tree nodes
				oRTFDocument.ParseDocument();
                /////////////////////////////////////
                oRTFDocument._docTokens = new RichTextDocumentTokens(oRTFDocument._docRoot, true);
				oRTFDocument.PrepareTables();
				oRTFDocument.ParseDocumentProps();
                ////////////////////////////////////
                oRTFDocument._rtfReader.Close();


                ((RichTextDocumentEx)oRTFDocument).BuildHeaderAndFooter();
			}
			catch (Exception ex)
			{
				oRTFDocument = null;
				VRLog.Output(VRLog.LogType.Error, "RichTextDocument", "CreateFromFile", ex.Message);
			}
			return oRTFDocument;
		}

		/// <summary>
		/// Parses RTF held in a string and returns null for an empty string. Unlike CreateFromFile
		/// it has no try/catch, so failures after ParseDocument reach the caller. The reader stays
		/// open for GetRtf, and the token view is built with false where the file path passes true.
		/// </summary>
		public static RichTextDocument CreateFromString(string strRTFTagData)
		{
			RichTextDocument oRTFDocument;

			oRTFDocument = new RichTextDocumentEx();
            oRTFDocument._strDocPath = "";

			if (strRTFTagData.Length == 0)
				return null;

			// The root is a Group node named "Root" here and "DocumentRoot" for files.
			oRTFDocument._docRoot = new RichTextTreeNode(RichTextNodeType.Group, "Root");
            oRTFDocument._rtfReader = new BufferedReader(strRTFTagData);

			//This will now convert lower level tokens to tree nodes
			oRTFDocument.ParseDocument();
            oRTFDocument._docTokens = new RichTextDocumentTokens(oRTFDocument._docRoot, false);
            oRTFDocument.PrepareTables();
			oRTFDocument.ParseDocumentProps();

            ((RichTextDocumentEx)oRTFDocument).BuildHeaderAndFooter();

            return oRTFDocument;
        }

		/// <summary>
		/// Returns a document that has only a root node: no reader, no tokens and no parsed tables.
		/// It is a plain RichTextDocument rather than the Ex subclass.
		/// </summary>
		public static RichTextDocument CreateEmpty()
		{
            RichTextDocument oRTFDocument = new RichTextDocument();
			oRTFDocument._docRoot = new RichTextTreeNode(RichTextNodeType.None, "Root");
			return oRTFDocument;
		}

		public static RichTextDocument Copy(RichTextDocument document)
		{
			// The copy is parsed from whatever the source's reader returns from GetData, not from
			// the source's current tree.
			return RichTextDocument.CreateFromString(document.GetRtf());
		}

    
		/// <summary>
		/// Arguments[1] here and in DeleteChar is the character index that InternalUndo and
		/// InternalRedo compare to group adjacent edits.
		/// </summary>
		internal void InsertChar(int nIndex, char charToInsert)
        {
            _lastOperation = CreateModifier(ModifierType.ManipulateChar);
            _lastOperation.Arguments = new Object[] { CharModifierOpCode.InsertChar, nIndex, charToInsert };
            ModifierStack.Push(_lastOperation);
        }
        
		internal void DeleteChar(int nIndex)
        {
            _lastOperation = CreateModifier(ModifierType.ManipulateChar);
            _lastOperation.Arguments = new Object[] { CharModifierOpCode.DeleteChar, nIndex };
            ModifierStack.Push(_lastOperation);
        }

        /// <summary>
        /// The string modifiers use the same [opcode, index, value] layout. Their type is not
        /// ManipulateChar, so InternalUndo stops after one of them.
        /// </summary>
        internal void InsertString(int nStartIndex, string stringToInsert)
        {
            _lastOperation = CreateModifier(ModifierType.ManipulateStrings);
            _lastOperation.Arguments = new Object[] { StringModifierOpCode.InsertString, nStartIndex, stringToInsert };
            ModifierStack.Push(_lastOperation);
        }

        internal void DeleteString(int nStartIndex, int nCount)
        {
            _lastOperation = CreateModifier(ModifierType.ManipulateStrings);
            _lastOperation.Arguments = new Object[] { StringModifierOpCode.DeleteString, nStartIndex, nCount};
            ModifierStack.Push(_lastOperation);
        }

        //Character Index
        internal TokenLocateResult LocateTokenByCharIndex(int nCharIndex)
        {
            return _docTokens.LocateTokenByCharIndex(nCharIndex);
        }

        public string GetText()
        {
            return _docTokens.GetDocumentText();
        }

        public string GetRtf()
        {
            // Returns the reader's data instead of serializing the tree, which is what
            // SerializeNode does.
            return _rtfReader.GetData();
        }
        
        public void Refresh()
        {
            _docTokens.ReadTokens();
        }
        
        public RichTextDocumentTokens TextTokens
        {
            get { return _docTokens; }
        }

        //Find all text(node) and add to list
        public virtual ResultCode Save(string strOutputPath, System.Text.Encoding oEncoding)
        {
            // Writes the tree to strOutputPath using the same rules as SerializeNode, but starts
            // at the root's first child instead of the root and writes each token straight to the
            // file. An existing file is overwritten. Without an encoding, StreamWriter's default
            // UTF-8 is used and null is passed on to the escaping helper. Failures are logged and
            // reported as ErrUnknown.
            ResultCode ret = ResultCode.Success;
            try
            {
                TextWriter oTextWriter = null;
                if (oEncoding != null)
                    oTextWriter = new StreamWriter(strOutputPath, false, oEncoding);
                else
                    oTextWriter = new StreamWriter(strOutputPath, false);
                TreeNodeIterator it = new TreeNodeIterator(_docRoot.Children.First);
                TreeNodeVisitInfo visitInfo = it.Next();
                while (visitInfo != null)
                {
                    if (visitInfo.TreeNode.NodeType == RichTextNodeType.Group)
                    {
                        if (visitInfo.VisitCount == 1)
                            oTextWriter.Write('{');
                        else if (visitInfo.TreeNode.Children.Count == (visitInfo.VisitCount - 1))
                            oTextWriter.Write('}');
                    }
                    else
                    {
                        String strToken;
                        if (visitInfo.TreeNode.NodeType == RichTextNodeType.Control)
                        {
                            //Special character encoding ( This is done except for processing with IsSpecialChar ...)
                            if (visitInfo.TreeNode.EvaluatedNodeType == RichTextNodeType.Text)
                            {
                                strToken = RichTextUtilility.ConvertSpecialSymbolsToRTF(visitInfo.TreeNode.EvaluatedNodeText, oEncoding);
                                strToken = RichTextUtilility.ConvertWhiteSpacesToRTF(strToken);
                                oTextWriter.Write(strToken);
                            }
                            else if (visitInfo.TreeNode.EvaluatedNodeType == RichTextNodeType.Control)
                            {
                                strToken = visitInfo.TreeNode.NodeText;
                                oTextWriter.Write(strToken);
                            }
                        }
                        else if (visitInfo.TreeNode.NodeType == RichTextNodeType.Text)
                        {
                            strToken = RichTextUtilility.ConvertSpecialSymbolsToRTF(visitInfo.TreeNode.EvaluatedNodeText, oEncoding);
                            strToken = RichTextUtilility.ConvertWhiteSpacesToRTF(strToken);
                            oTextWriter.Write(strToken);
                        }
                        else if (visitInfo.TreeNode.NodeType == RichTextNodeType.BinaryDataNode)
                        {
                            oTextWriter.Write(visitInfo.TreeNode.NodeText);
                        }
                        else
                        {
                            strToken = visitInfo.TreeNode.NodeText;
                            oTextWriter.Write(strToken);
                        }
                    }
                    visitInfo = it.Next();
                }
                oTextWriter.Close();
            }
            catch (Exception ex)
            {
                ret = ResultCode.ErrUnknown;
                VRLog.Output(VRLog.LogType.Error, "RichTextDocument", "Save", ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Appends a clone of nodeRoot under nodeClone, then recurses for each child with the new
        /// clone as parent, so the copy mirrors the subtree's shape level by level.
        /// </summary>
        private void RecursiveClone(RichTextTreeNode nodeRoot, RichTextTreeNode nodeClone)
        {
            RichTextTreeNode node = (RichTextTreeNode)nodeRoot.Clone();
            nodeClone.Children.AddLast(node);
            for (RichTextTreeNode child = nodeRoot.Children.First; child != null; child = child.NextSibling)
            {
                RecursiveClone(child, node);
            }
        }

		private void ReadImageData()
		{
		}

        /// <summary>
        /// Reads one token starting at the backslash the caller peeked. An escaped special
        /// character comes back alone, typed Text, without its backslash, and a control symbol
        /// other than "\'" returns at once as Control. Otherwise letters, digits and '-' are
        /// collected until a whitespace ends the word or IsWideChar accepts the text so far. A
        /// space or tab is kept in the token; CR and LF are consumed but dropped. Example: "\fs24
        /// x" returns "\fs24 " and leaves the reader at x.
        /// </summary>
        private string ReadControlWordToken(BufferedReader reader, ref RichTextNodeType eType)
		{
			//Current logic: \token# ,\// OR \token
			String strControlWord = "";
			strControlWord += "\\";
			int ch;
			reader.Read();
			ch = reader.Peek();
            if (RichTextUtilility.IsRtfSplChar((char)ch) == true)
            {
                reader.Read();
                eType = RichTextNodeType.Text;
                return System.Convert.ToChar(ch).ToString();
            }
			else if (RtfTags.IsSymbol(strControlWord + ((char)ch).ToString()) == true)
			{
				strControlWord += ((char)ch).ToString();
				_rtfReader.Read();
				ch = reader.Peek();
				// Only "\'" takes the hex digits that follow; any other control symbol ends here,
				// so the word after "\~" or "\-" stays text.
				if (strControlWord != @"\'")
				{
					eType = RichTextNodeType.Control;
					return strControlWord;
				}
			}
			// Accepting '-' keeps negative parameters such as "\li-360" in one token.
			while (Char.IsLetter((char)ch) == true || Char.IsDigit((char)ch) == true || ch == '-')
			{
				strControlWord += ((char)ch).ToString();
				reader.Read();
				ch = reader.Peek();
				if (Char.IsWhiteSpace((char)ch) == true)
				{
					reader.Read();
					if (ch != 13 && ch != 10)
						strControlWord += System.Convert.ToString((char)ch);
				}
				if (RichTextUtilility.IsWideChar(strControlWord) == true)
					break;
			}
			eType = RichTextNodeType.Control;
			return strControlWord;
		}

		/// <summary>
		/// Collects characters up to the next '\\', '{', '}' or the end of input. CR, LF, tab and
		/// NUL are consumed but not kept, so line breaks in the RTF source do not appear in the
		/// text. Returns "" when the next character is already a delimiter.
		/// </summary>
		private string ReadTextToken(BufferedReader reader)
		{
			int ch = 0;
			string strToken = "";
			ch = reader.Peek();
			while ((ch != '\\') && (ch != '}') && (ch != '{') && ch != -1 )
			{
				ch = reader.Read();
                if(ch != 13 && ch != 10 && ch != 9 && ch != 0)
				    strToken += ((char)ch).ToString();
				ch = reader.Peek();
			}
			return strToken;
		}


        private RichTextTreeNode CreatePictureNode(string strContent)
        {
            RichTextTreeNode node = new BinaryDataNode(RichTextNodeType.BinaryDataNode, strContent);
            node.EvaluatedNodeType = RichTextNodeType.Picture;
            return node;
        }

        //If the content is images or equations access raw data
        //physical file has the whole data but 1 token following \pict needs to be consumed
        //so the next token will be PICTURE_DATA
        //In some sources the picture data need not be on the same line as that of pict!!
        private bool PreProcessControlWord(RichTextTreeNode nodeParent, string strToken)
        {
            // Handles \pict and \object, compared after trimming the delimiter space, by asking
            // the reader for the partition that holds the last consumed character. If there is
            // one, the raw text from token-length characters back up to the partition's EndIndex
            // becomes one BinaryDataNode. The reader then jumps to EndIndex, and true tells
            // ParseDocument not to add a control node. Without a partition the method returns
            // false and the word is stored as an ordinary control node.
            string strPictData;
            bool bRetVal = false;
            if (strToken.Trim() == @"\pict" || strToken.Trim() == @"\object")
            {
                RichTextTreeNode oImageNode;
                DocumentPartition part = _rtfReader.GetPartition(_rtfReader.GetCurrentPosition() - 1);
                if (part != null)
                {
                    int nStartPosition = _rtfReader.GetCurrentPosition() - strToken.Length;
                    strPictData = _rtfReader.ReadBlock(nStartPosition, (part.EndIndex - nStartPosition));
                    oImageNode = CreatePictureNode(strPictData);
                    nodeParent.AppendChild(oImageNode);
                    _rtfReader.Seek((int)part.EndIndex);
                    bRetVal = true; //success
                }
            }
            return bRetVal;
        }


        //This is the main driver of for converting RTF document strings to the tree
		//Algorithm : For each character in the RTF document,
		//            take the appropriate action
		//            1. Opening group brace : Add a bew group node to current group node and make it active
		//            2. Closing group brace : Make the parent as active node
		//            3. Control work : Add a node with control words(like \rtf, \fonttbl etc)
		private void ParseDocument()
		{
			int ch;
			String strToken;
			// Counts of opened and closed groups, kept for the whole parse.
			int nGroupsAdded = 0;
			int nGroupsClosed = 0;
			Stopwatch stopWatch = new Stopwatch();
			// The current group: '{' descends into a new child and '}' climbs to its Parent, so
			// the tree mirrors the brace nesting without a separate stack.
			RichTextTreeNode curNode = _docRoot;

			try
			{
				// ch starts at 0, which falls to the default branch, so the first pass reads any
				// text before the first delimiter. When the input begins with '{' that token is
				// empty and no node is added.
				ch = 0;
				while (ch != -1)
				{
					stopWatch.Start();
					switch (ch)
					{
						case '{':
                        {
                            RichTextTreeNode child = new RichTextTreeNode(RichTextNodeType.Group, "[group]");
                            curNode.AppendChild(child);
                            curNode = child;
                            _rtfReader.Read();
                            nGroupsAdded++;
                            break;
						}
						case '}':
                        {
                            curNode = curNode.Parent;
                            _rtfReader.Read();
                            nGroupsClosed++;
                            break;
						}
						// A control word normally becomes a node typed by ReadControlWordToken;
						// PreProcessControlWord takes over picture and object data instead.
						case '\\':
                        {
                            RichTextNodeType eType = RichTextNodeType.None;
                            strToken = ReadControlWordToken(_rtfReader, ref eType);
                            if (PreProcessControlWord(curNode, strToken) == false)
                            {
                                RichTextTreeNode child = new RichTextTreeNode(eType, strToken);
                                curNode.AppendChild(child);
                            }
                            break;
						}
                        default:
                        {
                            strToken = ReadTextToken(_rtfReader);
                            // Empty text runs, such as the CR/LF left between two control words,
                            // produce no node.
                            if (strToken.Length > 0)
                            {
                                RichTextTreeNode child = new RichTextTreeNode(RichTextNodeType.Text, strToken);
                                curNode.AppendChild(child);
                            }
                            break;
						}
					}
					// Peek returns -1 at the end of input, which ends the loop. An exception also
					// ends parsing, and the nodes built so far are kept.
					ch = _rtfReader.Peek();
					stopWatch.Stop();
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
