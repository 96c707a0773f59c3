/*
 * Wraps a WinForms RichTextBox and keeps, beside the text it shows, a RichTextDocument parsed from
 * the same file. When saving, that document's bookmarks, header and footer are merged into a fresh
 * parse of the control's current RTF. The load methods fill or clear the parsed document, and each
 * merge step is skipped while it is null. Formatting shortcuts, clicks and focus are forwarded to
 * the owning VREMainWnd in _oVREditor, which must be assigned before the control gets input.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using RichTextFormat;
using System.Threading;
using System.IO;
using DSS.GUIControlLib;
using System.Drawing.Imaging;

namespace VRELib
{
    public class VRERichTextBox : RichTextBox
    {
        public const double anInch = 14.4;
        /// <summary>
        /// Parsed copy of the loaded file. It is null when nothing was loaded or loading failed,
        /// and saves then write the control's RTF without merged bookmarks, header or footer.
        /// </summary>
        RichTextDocument _richTextDoc;
        /// <summary>
        /// Used by SaveData and SaveDataEx to copy bookmarks from the parsed original into the
        /// newly parsed content.
        /// </summary>
        DocumentMerge docMerge = new DocumentMerge();
        /// <summary>
        /// Target of all keyboard, click and focus forwarding; the handlers use it without a null
        /// check.
        /// </summary>
        public VREMainWnd _oVREditor = null;

        public RichTextDocument RichTextContent
        { get { return _richTextDoc; } }

        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public VRERichTextBox()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            _richTextDoc = null;
        }

        /// <summary>
        /// The file is parsed before it is shown, so the control is loaded only if parsing
        /// succeeded. If either step throws, the parsed document is reset to null, the error is
        /// logged and false is returned.
        /// </summary>
        public bool LoadFileEx(String path, RichTextBoxStreamType fileType)
        {
            bool bRead = false;
            try
            {
                _richTextDoc = null;
                _richTextDoc = RichTextDocument.CreateFromFile(path);
                this.LoadFile(path, fileType);
                bRead = true;
            }
            catch (Exception ex)
            {
                _richTextDoc = null;
                VRLog.Output(VRLog.LogType.Error, "VRERichTextBox", "LoadFileEx", ex.Message);
            }
            return bRead;
        }

        public void LoadNone()
        {
            _richTextDoc = null;
        }

        /// <summary>
        /// Loads the control first, then parses the same file and binds the document to this
        /// control. Errors are only logged, and nothing tells the caller whether loading worked.
        /// </summary>
        public void LoadTranscriptionEditor(String sFileName)
        {
            try
            {
                this.LoadFile(sFileName);
                _richTextDoc = new RichTextDocument();
                _richTextDoc = RichTextDocument.CreateFromFile(sFileName);
                _richTextDoc.Bind(this);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VRERichTextBox", "LoadTranscriptionEditor", ex.Message);
            }
        }

        public void SaveData(String sFileName)
        {
            // Edits live in the control's Rtf rather than in the parsed original, so the current
            // content is parsed again here.
            RichTextDocument docNew = RichTextDocument.CreateFromString(Rtf);

            //
            // merge 'bookmarks' back to the saved content
            //
            if(_richTextDoc != null)
                docMerge.MergeBookmarks(docNew, _richTextDoc);

            // The code page is read from the control's \ansicpg tag by GetEncodingFromRTF.
            docNew.Save(sFileName, GetEncodingFromRTF());
        }

        //
        // saves bookmarks in the saved file & removes empty ones
        //
        public void SaveDataEx(String sFileName)
        {
            // Unlike SaveData, this first prunes empty bookmarks from the kept original itself, so
            // they are not merged into the saved file.
            if (_richTextDoc != null)
                RichTextUtilility.RemoveEmptyBookmarks(_richTextDoc);  // get rid of old, empty bookmarks

            RichTextDocument docNew = RichTextDocument.CreateFromString(Rtf);

            //
            // merge 'bookmarks' back to the saved content
            //
            if (_richTextDoc != null)
                docMerge.MergeBookmarks(docNew, _richTextDoc);

            docNew.Save(sFileName, GetEncodingFromRTF());
        }
        
        public void RemoveEmptyBookmarksFromFile(String sFileName)
        {
            // The encoding used below comes from the control's current RTF, not from the file
            // being rewritten.
            RichTextDocument docNew = RichTextDocument.CreateFromFile(sFileName);
            RichTextUtilility.RemoveEmptyBookmarks(docNew);  // get rid of old, empty bookmarks
            // The document is written to a temporary file first, so the file is replaced only
            // once the save has succeeded.
            string sTempFileName = sFileName + ".tmp";
            if (docNew.Save(sTempFileName, GetEncodingFromRTF()) != ResultCode.Success)
            {
                return;
            }
            // File.Move throws when the target exists, so the old file is deleted before the move.
            if (File.Exists(sFileName))
            {
                File.Delete(sFileName);
                Thread.Sleep(10);
            }

            File.Move(sTempFileName, sFileName);
        }

        /// <summary>
        /// Returns the code page named after \ansicpg in the control's RTF. If the tag is missing
        /// or cannot be parsed, the exception is logged and null is returned.
        /// </summary>
        public System.Text.Encoding GetEncodingFromRTF()
        {
            System.Text.Encoding encoding = null;
            try
            {
                //fetch encoding from the string
                int nEncodingStartPos = Rtf.IndexOf(@"ansicpg") + 7;
                // The start index skips the seven characters of "ansicpg", and the number ends at
                // the next backslash.
                int nEncodingEndPos = Rtf.IndexOf(@"\", nEncodingStartPos);
                // For "{\rtf1\ansi\ansicpg1252\deff0" the substring is "1252", which gives
                // Encoding.GetEncoding(1252).
                encoding = Encoding.GetEncoding(Convert.ToInt32(Rtf.Substring(nEncodingStartPos, nEncodingEndPos - nEncodingStartPos)));
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VRERichTextBox", "GetEncodingFromRTF", ex.Message);
            }
            return encoding;
        }

        public void UpdateUndoStack()
        {
            try
            {
                // Pushes a FontChange modifier onto the parsed document's stack, and does nothing
                // while no document is loaded.
                if(_richTextDoc != null)
                    _richTextDoc.ModifierStack.Push(_richTextDoc.CreateModifier(ModifierType.FontChange));
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VRERichTextBox", "UpdateUndoStack", ex.Message);
            }
        }

        //this is to update text change, used in the Transcription editor updating the contents of the selection
        public void UpdateTextChange(String strValue)
        {
            try
            {
                if (_richTextDoc != null)
                {
                    // The control's selection offsets are used directly as positions in the parsed
                    // document.
                    _richTextDoc.ReplaceText(this.SelectionStart, this.SelectionLength, strValue);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VRERichTextBox", "UpdateTextChange", ex.Message);
            }
        }

        #region KEYDOWN

        private void BoldText()
        {
            _oVREditor.BoldText();
        }

        private void ItalicizeText()
        {
            _oVREditor.ItalicizeText();
        }

        private void UnderlineText()
        {
            _oVREditor.UnderlineText();
        }

        private void BulletText()
        {
            _oVREditor.BulletText();
        }

        #endregion

        /// <summary>
        /// Carries the header and footer of the loaded document into a fresh parse of the control's
        /// RTF and saves it with no explicit encoding. If anything throws, the control's own
        /// SaveFile writes its RTF instead, without the merged header and footer.
        /// </summary>
        public void SaveFileEx(String filePath)
        {
            try
            {
                RichTextHeaderField headerField = new RichTextHeaderField();
                if (_richTextDoc != null)
                    headerField.ExtractFrom(_richTextDoc);
                RichTextFooterField footerField = new RichTextFooterField();
                if (_richTextDoc != null)
                    footerField.ExtractFrom(_richTextDoc);

                RichTextDocument richTextDocument = RichTextDocument.CreateFromString(this.Rtf);
                if (headerField != null && headerField.Count > 0)
                    headerField.MergeTo(richTextDocument);
                if (footerField != null)
                    footerField.MergeTo(richTextDocument);

                richTextDocument.Save(filePath, null);
            }
            catch (Exception ex)
            {
                SaveFile(filePath);
                VRLog.Output(VRLog.LogType.Error, "VRERichTextBox", "SaveFileEx", ex.Message);
            }
        }

        //disable the playback
        private void VRERichTextBox_Enter(object sender, EventArgs e)
        {
            _oVREditor.StopPlayBackAction();
        }

        private void VRERichTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control)     //if user selects bold
            {
                if (e.KeyCode == Keys.B)
                    this.BoldText();
                if (e.KeyCode == Keys.I)
                {
                    //Stop the system from getting 'i'
                    this.ItalicizeText();
                    e.SuppressKeyPress = true;
                }
                if (e.KeyCode == Keys.U)
                    this.UnderlineText();
            }
            else if (e.Modifiers == (Keys.Control | Keys.Shift))     //if user selects bullet
            {
                if (e.KeyCode == Keys.L)
                    this.BulletText();
            }
        }

        private void VRERichTextBox_Click(object sender, EventArgs e)
        {
            // A click both stops playback and asks the editor to update its font toolbar.
            _oVREditor.StopPlayBackAction();
            _oVREditor.UpdateFontToolbar();
        }

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Click += new System.EventHandler(this.VRERichTextBox_Click);
            this.Enter += new System.EventHandler(this.VRERichTextBox_Enter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.VRERichTextBox_KeyDown);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
