// Stand-in for Outlook's interop types (see Application.cs): a mail folder, whose items are its
// MIME files in name order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public class Folder
    {
        public Folder(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public List<object> Items
        {
            get
            {
                return Directory.GetFiles(Path, "*.eml").OrderBy(file => file, StringComparer.Ordinal)
                    .Select(file => (object)new MailItem(file)).ToList();
            }
        }
    }
}
