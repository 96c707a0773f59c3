// Stand-in for WordController, the library that drives Microsoft Word through its COM interop
// (there is no Word here, so no document is converted to Word's formats). CreateNewXmlDocWordFile
// makes a new document from a Word 2007 or later template as Word does: a copy of the template
// package whose main part is declared a document (macro-enabled when the template is) instead of a
// template.
using System.IO;
using System.IO.Compression;
using System.Text;

namespace WordController
{
    public static class WordCommand
    {
        private const string ContentTypesEntry = "[Content_Types].xml";

        /// <summary>
        /// The Word installed: none, or one that writes the XML document format (.docx).
        /// </summary>
        public enum WordType
        {
            NotInstalled,
            WordX,
        }

        /// <summary>
        /// Which Word can export a document. There is no Word here, so none.
        /// </summary>
        public static WordType IsExportToMSWordDocSupported()
        {
            return WordType.NotInstalled;
        }

        /// <summary>
        /// Has Word open a document (RTF) and save it as a Word document, in the XML format (.docx)
        /// or the binary one (.doc). There is no Word here to do it, so nothing is written (false).
        /// </summary>
        public static bool SaveAsWordDocument(string sourcePath, string documentPath, bool xmlFormat)
        {
            return false;
        }

        /// <summary>
        /// Writes a new document from templatePath to documentPath; false when the template is
        /// not a Word XML template.
        /// </summary>
        public static bool CreateNewXmlDocWordFile(string templatePath, string documentPath)
        {
            File.Copy(templatePath, documentPath, true);
            using (ZipArchive package = ZipFile.Open(documentPath, ZipArchiveMode.Update))
            {
                ZipArchiveEntry entry = package.GetEntry(ContentTypesEntry);
                if (entry == null)
                {
                    return false;
                }
                string contentTypes;
                using (StreamReader reader = new StreamReader(entry.Open(), Encoding.UTF8))
                {
                    contentTypes = reader.ReadToEnd();
                }
                string document = contentTypes
                    .Replace("application/vnd.ms-word.template.macroEnabledTemplate.main+xml", "application/vnd.ms-word.document.macroEnabled.main+xml")
                    .Replace("application/vnd.openxmlformats-officedocument.wordprocessingml.template.main+xml", "application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml");
                if (document == contentTypes)
                {
                    return false;
                }
                entry.Delete();
                using (StreamWriter writer = new StreamWriter(package.CreateEntry(ContentTypesEntry).Open(), new UTF8Encoding(false)))
                {
                    writer.Write(document);
                }
            }
            return true;
        }
    }
}
