/*
 * Extends the WinForms rich text box for a transcription editor. Key handling sends formatting
 * shortcuts and Ctrl+Home/End to whichever of the two editor windows is set, and raises events for
 * plain Home and End. A RichTextDocument loaded from the same file is bound to the control, sees
 * its window messages, and gets a modifier pushed after each formatting change. Saving rebuilds a
 * document from the control's current RTF, merges in bookmarks and header/footer fields from that
 * bound document, and writes it with the code page read from the RTF. Character and paragraph
 * formatting and page rendering for printing go through native rich edit messages.
 */
namespace BririRa
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.IO;
	using System.Text;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using RichTextFormat;
	using VRMCommon;
	using VRMNative;

	public class TCWRichTextBox : RichTextBox
    {

		public event Action onHomeKeyPressed;
		public event Action onEndKeyPressed;
		/// <summary>
		/// Converts hundredths of an inch, the unit of print bounds, to twips at 1440 twips per
		/// inch; a 100 margin becomes 1440.
		/// </summary>
		public const double dInch = 14.4;
		/// <summary>
		/// Buffered document bound to this control by LoadTranscriptionEditor; it is null until a
		/// file is loaded, and the save, font and text-replace paths read it.
		/// </summary>
		private RichTextDocument _richTextDoc = null;
		/// <summary>
		/// Cleared in OnKeyDown for Ctrl+B/I/U so OnKeyPress drops the character event that follows
		/// the shortcut; it is reset to true at each key down and key up.
		/// </summary>
		private bool allowKeyPress = true;
		/// <summary>
		/// Preferred target for shortcut and jump actions; when it is null TEWEditor is used
		/// instead, so one of the two must be set before those keys arrive.
		/// </summary>
		public TCWMainWnd _oTCEditor = null;
		public TEWMainWnd TEWEditor { get; set; }

		/// <summary>
		/// Combines the bound document's bookmarks into the document rebuilt at save time.
		/// </summary>
		private DocumentMerge _docMerge = new DocumentMerge();

		/// <summary>
		/// Player whose running state makes PageUp and PageDown be marked handled.
		/// </summary>
		private TWDictationOperations oDictation;
		private IContainer components;
		public RichTextDocument RichTextContent { get { return _richTextDoc; } }

		public TCWRichTextBox()
		{
			this.InitializeComponent();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			this.allowKeyPress = true;

			if (e.Modifiers == Keys.Control)
			{
				// Formatting shortcuts are applied by the editor window rather than by the
				// control's own key handling.
				switch (e.KeyCode)
				{
					case Keys.B:
						this.allowKeyPress = false;
						if (_oTCEditor != null)
						{
							_oTCEditor.BoldText();
						}
						else
						{
							TEWEditor.BoldText();
						}
						break;
					case Keys.I:
						this.allowKeyPress = false;
						if (_oTCEditor != null)
						{
							_oTCEditor.ItalicText();
						}
						else
						{
							TEWEditor.ItalicText();
						}
						e.SuppressKeyPress = true;
						break;
					case Keys.U:
						this.allowKeyPress = false;
						if (_oTCEditor != null)
						{
							_oTCEditor.UnderlineText();
						}
						else
						{

							TEWEditor.UnderlineText();
						}

						break;
				}
			}
			//for handling Home
			if (e.KeyValue == 36)
			{
				// Home (key value 36) and End (35) stop here without reaching base.OnKeyDown;
				// their actions run in OnKeyUp.
				e.Handled = true;
				return;
			}
			//for handling End
			if (e.KeyValue == 35)
			{
				e.Handled = true;
				return;
			}
			// First, try to scroll the RichTextBox.
			if (e.KeyCode == Keys.PageUp ||
			e.KeyCode == Keys.PageDown)
			{
				// While dictation is playing, the RichTextBox does not
				// handle the event.
				if ((this.oDictation != null) &&
					 (this.oDictation.GetCurrentState() == PlayerState.Running))
				{
					// PageUp and PageDown never call base.OnKeyDown, so KeyDown subscribers do not
					// see them; while dictation is running they are also marked handled.
					e.Handled = true;
				}
			}
			else
			{
				base.OnKeyDown(e);

			}
		}

		public TWDictationOperations Dictation
		{
			get { return this.oDictation; }
			set { this.oDictation = value; }
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			this.allowKeyPress = true;

			// Ctrl+Home and Ctrl+End are checked first, so they jump through the editor window
			// instead of raising the plain Home and End events below.
			if (e.Control && e.KeyCode == Keys.Home)
			{
                if (_oTCEditor != null)
                {
					_oTCEditor.JumpToStart();
				}
				else
				{
					TEWEditor.JumpToStart();
				}
				return;
			}
			if (e.Control && e.KeyCode == Keys.End)
			{
                if (_oTCEditor != null)
                {
					_oTCEditor.JumpToEnd();
				}
				else
				{
					TEWEditor.JumpToEnd();
				}
				return;
			}
			//for handling Home
			if (e.KeyValue == 36)
			{
				// Invoked without a null check, so a handler must be attached before Home is
				// released.
				this.onHomeKeyPressed.Invoke();
				e.Handled = false;
				return;
			}
			//for handling End
			if (e.KeyValue == 35)
			{
				this.onEndKeyPressed.Invoke();
				e.Handled = true;
				return;
			}
			base.OnKeyUp(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// False after a Ctrl+B/I/U key down, which keeps the shortcut's character from
			// reaching the control.
			if (this.allowKeyPress)
			{
				base.OnKeyPress(e);
			}
		}

		protected override void WndProc(ref Message m)
		{
			// Once a file is loaded, the bound document sees each message before default
			// processing.
			if (_richTextDoc != null)
				_richTextDoc.HandleWndProc(m);

			base.WndProc(ref m);
		}

		public void LoadTranscriptionEditor(string sFileName)
		{
			try
			{
				this._richTextDoc = new RichTextDocument();

				// Builds the buffered document from the file and binds it to this control before
				// the control loads the same file, so both start from the same content; any
				// failure is logged rather than thrown.
				_richTextDoc = RichTextDocument.CreateFromFile(sFileName, null);
				_richTextDoc.Bind(this);

				// Load the content into rich text box
				base.LoadFile(sFileName);

			}
			catch (Exception ex)
			{
				DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWRichTextBox", "LoadTranscriptionEditor", string.Empty, ex);
			}
		}
		//Function to save RICH TEXT file
		public void SaveData(string sFileName)
		{
			// Create the field holder for storing header footer
			RichTextHeaderField oHeaderField = new RichTextHeaderField();
			// Header and footer fields come from the bound document, not the control, and are
			// merged into a document rebuilt from the control's current RTF; the header is merged
			// only when it holds fields.
			oHeaderField.ExtractFrom(_richTextDoc);

			RichTextFooterField oFooterField = new RichTextFooterField();
			oFooterField.ExtractFrom(_richTextDoc);

			// Merge buffered contents with current contents
			RichTextDocument oDocument = RichTextDocument.CreateFromString(this.Rtf);

			// Merge bookmark contents
			_docMerge.MergeBookmarks(oDocument, _richTextDoc);

			// Merge header footer contents
			if (oHeaderField != null && oHeaderField.Count > 0)
			{
				oHeaderField.MergeTo(oDocument);
			}
			if (oFooterField != null)
			{
				oFooterField.MergeTo(oDocument);
			}
			// Save the merged document
			oDocument.Save(sFileName, this.GetEncodingFromRTF());

		}
		//Function to save RICH TEXT file after removing empty bookmarks
		public void SaveDataEx(string sFileName)
		{
			// Differs from SaveData only by first stripping empty bookmarks from the bound
			// document, so they are absent from the merged output.
			RichTextUtilility.RemoveEmptyBookmarks(_richTextDoc);
			// Create the field holder for storing header footer
			RichTextHeaderField oHeaderField = new RichTextHeaderField();
			oHeaderField.ExtractFrom(_richTextDoc);

			RichTextFooterField oFooterField = new RichTextFooterField();
			oFooterField.ExtractFrom(_richTextDoc);

			// Merge buffered contents with current contents
			RichTextDocument oDocument = RichTextDocument.CreateFromString(this.Rtf);

			// Merge bookmark contents
			_docMerge.MergeBookmarks(oDocument, _richTextDoc);

			// Merge header footer contents
			if (oHeaderField != null && oHeaderField.Count > 0)
			{
				oHeaderField.MergeTo(oDocument);
			}
			if (oFooterField != null)
			{
				oFooterField.MergeTo(oDocument);
			}
			// Save the merged document
			oDocument.Save(sFileName, this.GetEncodingFromRTF());

		}

		public void Insertheader(string sFileName)
		{
			try
			{
				// Same header/footer merge and save as SaveData, but without merging bookmarks,
				// and any failure is logged instead of thrown.
				RichTextHeaderField oHeaderField = new RichTextHeaderField();
				oHeaderField.ExtractFrom(_richTextDoc);

				RichTextFooterField oFooterField = new RichTextFooterField();
				oFooterField.ExtractFrom(_richTextDoc);

				// Merge buffered contents with current contents
				RichTextDocument oDocument = RichTextDocument.CreateFromString(this.Rtf);

				if (oHeaderField != null && oHeaderField.Count > 0)
				{
					oHeaderField.MergeTo(oDocument);
				}
				if (oFooterField != null)
				{
					oFooterField.MergeTo(oDocument);
				}
				// Save the merged document
				oDocument.Save(sFileName, this.GetEncodingFromRTF());
			}
			catch (Exception ex)
			{
				DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWRichTextBox", "Insertheader", string.Empty, ex);
			}

		}
		//Function to remove empty bookmark tags (such as those left behind after deleting a word or phrase)
		public void RemoveEmptyBookmarksFromFile(string sFileName)
		{
			// Create new instance of the document from file
			RichTextDocument oDocument = RichTextDocument.CreateFromFile(sFileName, null);

			// Remove empty bookmark contents
			RichTextUtilility.RemoveEmptyBookmarks(oDocument);

			// Save the final document in file overwirting existing contents
			string sTempFileName = sFileName + ".tmp";
			// Writes to a .tmp file first; if that save fails the method returns and the original
			// file is left unchanged.
			if (oDocument.Save(sTempFileName, this.GetEncodingFromRTF()) != ResultCode.Success)
			{
				return;
			}
			// The original is deleted before the move because File.Move does not overwrite an
			// existing target.
			if (File.Exists(sFileName) == true)
			{
				File.Delete(sFileName);
				System.Threading.Thread.Sleep(10);
			}
			File.Move(sTempFileName, sFileName);
		}


		public Encoding GetEncodingFromRTF()
		{
			Encoding encod = null;

			try
			{
				// Reads the code page number after the ansicpg control word: in \ansicpg1252\deff0
				// the start index lands after its 7 letters and the end at the next backslash,
				// giving 1252.
				int nCharSetStartIndex = this.Rtf.IndexOf("ansicpg") + 7;
				int nCharSetEndIndex = this.Rtf.IndexOf("\\", nCharSetStartIndex);

				encod = System.Text.Encoding.GetEncoding(Convert.ToInt32(this.Rtf.Substring(nCharSetStartIndex, nCharSetEndIndex - nCharSetStartIndex)));
			}
			catch (Exception ex)
			{
				// Any failure to find or parse the number is logged and null is returned.
				DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWRichTextBox", "GetEncodingFromRTF", string.Empty, ex);
			}
			return encod;
		}

		public void CustomUndo()
		{
			// Uses the control's native undo, not the bound document's modifier stack.
			this.Undo();
		}

		public void CustomRedo()
		{

			this.Redo();
		}

		internal string SelectionFontName
		{
			set
			{
				// Write-only; it applies the face name to the current selection through
				// ChangeFontName.
				this.ChangeFontName(value);
			}
		}


		internal float SelectionFontSize
		{
			set
			{
				this.ChangeFontSize(value);
			}
		}

		/// <summary>
		/// Change selection to new font
		/// </summary>
		/// <param name="sFont"></param>
		private void ChangeFontName(string sFont)
		{
			try
			{
				VRMNative.NativeMethods.CHARFORMAT charFmt = new VRMNative.NativeMethods.CHARFORMAT();

				charFmt.cbSize = Marshal.SizeOf(charFmt);
				charFmt.dwMask = 0x20000000; // VRMNative.NativeMethods.CFM_FACE;

				// Pad-right with spaces up to 32 chars
				sFont = sFont.PadRight(32, '\0');
				// The face name field is a fixed 32-character array, so the name is padded with
				// null characters to that length.
				charFmt.szFaceName = sFont.ToCharArray();

				VRMNative.NativeMethods.SendMessage(this.Handle, VRMNative.NativeMethods.EM_SETCHARFORMAT, VRMNative.NativeMethods.SCF_SELECTION,
					ref charFmt);
				// Records a font-change modifier so the bound document's stack follows the
				// formatting applied to the control.
				this._richTextDoc.ModifierStack.Push(this._richTextDoc.CreateModifier(ModifierType.FontChange));
			}
			catch (Exception ex)
			{
				DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWRichTextBox", "ChangeFontName", string.Empty, ex);
			}
		}

		/// <summary>
		/// Change selection font size
		/// </summary>
		/// <param name="fSize"></param>
		private void ChangeFontSize(float fSize)
		{
			try
			{
				VRMNative.NativeMethods.CHARFORMAT charFmt = new VRMNative.NativeMethods.CHARFORMAT();

				charFmt.cbSize = Marshal.SizeOf(charFmt);
				charFmt.dwMask = 0x80000000; // VRMNative.NativeMethods.CFM_SIZE;
				// Character height is in twips, 20 per point, so 12 points becomes 240.
				charFmt.yHeight = (int)(fSize * 20);

				VRMNative.NativeMethods.SendMessage(this.Handle, VRMNative.NativeMethods.EM_SETCHARFORMAT, VRMNative.NativeMethods.SCF_SELECTION,
				   ref charFmt);
				this._richTextDoc.ModifierStack.Push(this._richTextDoc.CreateModifier(ModifierType.FontChange));
			}
			catch (Exception ex)
			{
				DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWRichTextBox", "ChangeFontSize", string.Empty, ex);
			}
		}

		internal void ChangeFontStyle(FontStyle oFontStyle, bool bAddStyle)
		{
			try
			{
				VRMNative.NativeMethods.CHARFORMAT charFmt = new VRMNative.NativeMethods.CHARFORMAT();

				charFmt.cbSize = Marshal.SizeOf(charFmt);
				// FontStyle values Bold 1, Italic 2, Underline 4 and Strikeout 8 equal the
				// matching character-format mask bits, so the style converts directly; Bold|Italic
				// gives mask 3.
				charFmt.dwMask = Convert.ToUInt32(oFontStyle);

				if (bAddStyle)
				{
					// Setting the effects equal to the mask turns the masked styles on; leaving
					// the effects at zero turns them off.
					charFmt.dwEffects = charFmt.dwMask;
				}

				VRMNative.NativeMethods.SendMessage(this.Handle, VRMNative.NativeMethods.EM_SETCHARFORMAT, VRMNative.NativeMethods.SCF_SELECTION,
				   ref charFmt);
				this._richTextDoc.ModifierStack.Push(this._richTextDoc.CreateModifier(ModifierType.FontChange));
			}
			catch (Exception ex)
			{
				DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWRichTextBox", "ChangeFontStyle", string.Empty, ex);
			}
		}

		/// <summary>
		/// Pushes the same font-change modifier as the font helpers, for formatting applied by
		/// other means; a failure is logged.
		/// </summary>
		public void UpdateUndoStack()
		{
			try
			{
				// Update the buffer modifier stack
				this._richTextDoc.ModifierStack.Push(this._richTextDoc.CreateModifier(ModifierType.FontChange));
			}
			catch (Exception ex)
			{
				DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWRichTextBox", "UpdateUndoStack", string.Empty, ex);
			}
		}

		/// <summary>
		/// Gets selection alignment
		/// </summary>
		public int Alignment
		{
			get
			{
				return this.GetAlignment();
			}
		}

		// For user-defined right indent
		public int RightIndent
		{
			get
			{
				return this.GetRightIndent();
			}

			set
			{
				// Value is in twips and applies to the selected paragraphs.
				this.SetRightIndent(value);
			}
		}

		/// <summary>
		/// Sets selection right indent
		/// </summary>
		/// <param name="twipsIndentValue">Indent value in twips</param>
		private void SetRightIndent(int twipsIndentValue)
		{
			try
			{
				VRMNative.NativeMethods.PARAFORMAT2 formatInfo = new VRMNative.NativeMethods.PARAFORMAT2();
				formatInfo.cbSize = Marshal.SizeOf(formatInfo);
				// Mask 2 limits the change to the right indent, so other paragraph settings are
				// untouched.
				formatInfo.dwMask = 2;
				formatInfo.dxRightIndent = twipsIndentValue;

				VRMNative.NativeMethods.SendMessage(this.Handle, VRMNative.NativeMethods.EM_SETPARAFORMAT, VRMNative.NativeMethods.SCF_SELECTION,
					ref formatInfo);
			}
			catch (Exception ex)
			{
				DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWRichTextBox", "SetRightIndent", string.Empty, ex);
			}
		}

		/// <summary>
		/// Gets selection right indent
		/// </summary>
		/// <returns>Indent value in twips</returns>
		private int GetRightIndent()
		{
			VRMNative.NativeMethods.PARAFORMAT2 formatInfo = new VRMNative.NativeMethods.PARAFORMAT2();
			formatInfo.cbSize = Marshal.SizeOf(formatInfo);
			formatInfo.dwMask = 2;

			VRMNative.NativeMethods.SendMessage(this.Handle, VRMNative.NativeMethods.EM_GETPARAFORMAT, VRMNative.NativeMethods.SCF_SELECTION,
			   ref formatInfo);
			return formatInfo.dxRightIndent;
		}

		/// <summary>
		/// Gets selection text alignment
		/// </summary>
		private int GetAlignment()
		{
			VRMNative.NativeMethods.PARAFORMAT2 formatInfo = new VRMNative.NativeMethods.PARAFORMAT2();
			formatInfo.cbSize = Marshal.SizeOf(formatInfo);
			formatInfo.dwMask |= 1085u;

			VRMNative.NativeMethods.SendMessage(this.Handle, VRMNative.NativeMethods.EM_GETPARAFORMAT, VRMNative.NativeMethods.SCF_SELECTION,
			   ref formatInfo);
			return formatInfo.wAlignment;
		}

		/// <summary>
		/// Gets selection font formatting
		/// </summary>
		/// <param name="bBold">is font bold</param>
		/// <param name="bItalic">is font italic</param>
		/// <param name="bUnderlined">is font underlined</param>
		/// <param name="sSize">font size</param>
		/// <returns></returns>
		public bool GetFontProperties(ref bool bBold, ref bool bItalic, ref bool bUnderlined, ref string sSize)
		{
			try
			{
				// Outputs are cleared first, so a style counts only when the control reports it
				// below.
				bBold = false;
				bItalic = false;
				bUnderlined = false;

				VRMNative.NativeMethods.CHARFORMAT2A cf2, cf3;
				cf3 = new VRMNative.NativeMethods.CHARFORMAT2A();
				cf3.cbSize = (UInt32)Marshal.SizeOf(cf3);

				// The structure goes through an unmanaged buffer: it is copied in, filled by
				// EM_GETCHARFORMAT, copied back, then freed.
				IntPtr ptrCF2 = Marshal.AllocHGlobal(Marshal.SizeOf(cf3));
				Int32 wParam;

				// Create WPARAM
				wParam = 3;
				Marshal.StructureToPtr(cf3, ptrCF2, true);
				VRMNative.NativeMethods.SendMessage(this.Handle, VRMNative.NativeMethods.EM_GETCHARFORMAT, wParam,
					ptrCF2);
				cf2 = (VRMNative.NativeMethods.CHARFORMAT2A)Marshal.PtrToStructure(ptrCF2,
					typeof(VRMNative.NativeMethods.CHARFORMAT2A));
				Marshal.FreeHGlobal(ptrCF2);
				// The size mask bit is set only when the whole selection shares one size; then
				// twips are divided by 20, so 240 gives "12", otherwise the size is empty.
				if (((cf2.dwMask & 0x80000000) > 0))
				{
					sSize = (cf2.yHeight / 20).ToString();
				}
				else
				{
					sSize = "";
				}

				// A style is true only when its mask bit, meaning it is uniform across the
				// selection, and its effect bit are both set.
				if (((cf2.dwMask & 0x1) > 0) && ((cf2.dwEffects & 0x1) > 0))
				{
					bBold = true;
				}

				if (((cf2.dwMask & 0x2) > 0) && ((cf2.dwEffects & 0x2) > 0))
				{
					bItalic = true;
				}

				if (((cf2.dwMask & 0x4) > 0) && ((cf2.dwEffects & 0x4) > 0))
				{
					bUnderlined = true;
				}

				return true;
			}
			catch (Exception ex)
			{
				DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWRichTextBox", "GetSelectionFontProperties", string.Empty, ex);
			}
			// False means the query threw; the outputs may already have been reset.
			return false;
		}

		public void SetSelectionFontStyleEx(FontStyle style)
		{
			// SelectionFont is null when the selection mixes fonts, and nothing changes then.
			if (this.SelectionFont == null)
				return;

			// XOR toggles the given style: a bold selection loses bold, and a plain one gains it.
			this.SelectionFont = new Font(SelectionFont, this.SelectionFont.Style ^ style);
		}

		/// <summary> 
		/// Prints the given page from the rich text box. 
		/// </summary> 
		/// <param name="nFrom">From</param> 
		/// <param name="nTo">To</param> 
		/// <param name="e">Printpage event args instance</param> 
		/// <returns>Indicator of loaded contents</returns> 
		public int Print(int nFrom, int nTo, PrintPageEventArgs e)
		{
			VRMNative.NativeMethods.RECT rc;
			VRMNative.NativeMethods.RECT rcPage;
			IntPtr hdc;
			VRMNative.NativeMethods.FORMATRANGE fmtRange = new VRMNative.NativeMethods.FORMATRANGE();

			try
			{
				// Margin and page bounds are in hundredths of an inch and are scaled to twips; Top
				// 100 gives 1440.
				rc.Top = (int)(e.MarginBounds.Top * dInch);
				rc.Bottom = (int)(e.MarginBounds.Bottom * dInch);
				rc.Left = (int)(e.MarginBounds.Left * dInch);
				rc.Right = (int)(e.MarginBounds.Right * dInch);

				rcPage.Top = (int)(e.PageBounds.Top * dInch);
				rcPage.Bottom = (int)(e.PageBounds.Bottom * dInch);
				rcPage.Left = (int)(e.PageBounds.Left * dInch);
				rcPage.Right = (int)(e.PageBounds.Right * dInch);

				hdc = e.Graphics.GetHdc();

				// Character range to render, as character positions in the control.
				fmtRange.chrg.cpMax = nTo;
				fmtRange.chrg.cpMin = nFrom;
				fmtRange.hdc = hdc;
				fmtRange.hdcTarget = hdc;
				fmtRange.rc = rc;
				fmtRange.rcPage = rcPage;

				IntPtr res = IntPtr.Zero;
				IntPtr wParam = IntPtr.Zero;
				// A nonzero wParam makes EM_FORMATRANGE render to the device rather than only
				// measure.
				wParam = new IntPtr(1);

				IntPtr lParam = IntPtr.Zero;
				lParam = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmtRange));
				Marshal.StructureToPtr(fmtRange, lParam, false);

				res = VRMNative.NativeMethods.SendMessage(this.Handle, VRMNative.NativeMethods.EM_FORMATRANGE, wParam, lParam);

				Marshal.FreeCoTaskMem(lParam);
				e.Graphics.ReleaseHdc(hdc);

				// The result is the index of the first character that did not fit, which a caller
				// passes as nFrom for the next page; 0 is returned after a logged exception.
				return res.ToInt32();
			}
			catch (Exception ex)
			{
				DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWRichTextBox", "Print", string.Empty, ex);
			}
			return 0;
		}

		public void UpdateTextChange(string strValue)
		{
			try
			{
				// With no loaded document there is nothing to mirror, so the call returns.
				if (_richTextDoc == null)
				{
					return;
				}
				// Mirrors replacing the current selection with strValue into the bound document,
				// so the selection must still span the text being replaced.
				this._richTextDoc.ReplaceText(this.SelectionStart, this.SelectionLength, strValue);

			}
			catch (Exception ex)
			{
				DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWRichTextBox", "UpdateTextChange", string.Empty, ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}
	}
}
