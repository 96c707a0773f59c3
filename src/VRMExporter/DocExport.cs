using WordController;

namespace VRMExporter
{
    /// <summary>
    /// Exports the RTF document as a binary Word document (.doc), which Word writes.
    /// </summary>
    public class DocExport : DocumentExporter
    {
        public override bool Export(string sourcePath, string exportPath)
        {
            return WordCommand.SaveAsWordDocument(sourcePath, exportPath, false);
        }
    }
}
