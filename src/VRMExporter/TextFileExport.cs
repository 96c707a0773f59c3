/*
 * Writes the document as plain text. The text comes from the editor when one is set, or else from
 * a temporary RichTextBox loaded with the RTF file. It is written in the system's default ANSI
 * code page, and any exception is logged and answered as false.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DSS.GUIControlLib;

namespace VRMExporter
{
    /// <summary>
    /// Exports the document's plain text: the editor's text when one is given, else the text of the
    /// RTF file.
    /// </summary>
    public class TextFileExport : DocumentExporter
    {
        public override bool Export(string sourcePath, string exportPath)
        {
            try
            {
                string text;
                // The editor's text is preferred because it can hold edits not yet saved to
                // sourcePath.
                if (RichTextContainer != null)
                {
                    text = RichTextContainer.Text;
                }
                else
                {
                    using (RichTextBox box = new RichTextBox())
                    {
                        box.LoadFile(sourcePath, RichTextBoxStreamType.RichText);
                        text = box.Text;
                    }
                }
                // RichTextBox text breaks lines with bare "\n", so each one becomes
                // Environment.NewLine; on Windows that turns "a\nb" into "a\r\nb".
                File.WriteAllText(exportPath, text.Replace("\n", Environment.NewLine), Encoding.Default);
                return true;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TextFileExport", "Export", ex.Message);
                return false;
            }
        }
    }
}
