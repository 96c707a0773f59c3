// Stand-in for Outlook's interop types (see Application.cs): the attachments of an item, counted
// from 1.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public class Attachments : IEnumerable
    {
        private readonly List<Attachment> m_attachments = new List<Attachment>();

        public int Count
        {
            get { return m_attachments.Count; }
        }

        /// <summary>Attaches a copy of the file Source under its file name.</summary>
        public Attachment Add(object Source, object Type, object Position, object DisplayName)
        {
            string path = (string)Source;
            return Add(Path.GetFileName(path), File.ReadAllBytes(path));
        }

        internal Attachment Add(string fileName, byte[] content)
        {
            var attachment = new Attachment(fileName, content);
            m_attachments.Add(attachment);
            return attachment;
        }

        public void Remove(int index)
        {
            m_attachments.RemoveAt(index - 1);
        }

        public IEnumerator GetEnumerator()
        {
            return m_attachments.GetEnumerator();
        }
    }
}
