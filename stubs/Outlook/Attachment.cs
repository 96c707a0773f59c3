// Stand-in for Outlook's interop types (see Application.cs): an attached file and its content.
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public class Attachment
    {
        public Attachment(string fileName, byte[] content)
        {
            FileName = fileName;
            Content = content;
        }

        public string FileName { get; private set; }

        internal byte[] Content { get; private set; }

        public void SaveAsFile(string path)
        {
            File.WriteAllBytes(path, Content);
        }
    }
}
