using System.Windows.Forms;

namespace VRMExporter
{
    /// <summary>
    /// Exports an editor's document (an RTF file) to another format, as the Finish dialog's export
    /// format asks.
    /// </summary>
    public abstract class DocumentExporter
    {
        /// <summary>
        /// The editor showing the document, for exporters that read its text.
        /// </summary>
        public RichTextBox RichTextContainer { get; set; }

        /// <summary>
        /// Writes the document at sourcePath to exportPath; false when it can't.
        /// </summary>
        public abstract bool Export(string sourcePath, string exportPath);
    }
}
