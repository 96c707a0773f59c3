using WordController;

namespace VRMExporter
{
    /// <summary>
    /// Exports the RTF document as a Word XML document (.docx), which Word writes.
    /// </summary>
    public class DocXExport : DocumentExporter
    {
        public override bool Export(string sourcePath, string exportPath)
        {
            return WordCommand.SaveAsWordDocument(sourcePath, exportPath, true);
        }
    }
}
