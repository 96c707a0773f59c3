// Stand-in for the recorder SDK (a COM server that can't be had here): the base of its settings and
// capabilities objects. Such an object holds a copy of one section of the recorder's device file,
// taken when it is created; a value set on it is kept in the copy until Transfer writes it to the
// recorder (the file), and stays staged, so a later Transfer writes it again. Reading a value the
// recorder does not have fails with the SDK's "not supported" error. Export writes the copy to a
// file of the same layout as the device file; Import takes the values of such a file into the
// copy, a list of the file replacing the copy's list, and the next Transfer writes the whole copy;
// Reset drops the copy and reads the recorder again.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace interop.SoltaRel
{
    internal abstract class RecorderValues
    {
        private readonly RecorderFile file;
        private readonly string section;
        private XElement values;
        private readonly List<XElement> staged = new List<XElement>();
        private bool imported;

        /// <summary>
        /// The lists whose entry count the recorder keeps: list name, the count's name, and the
        /// field of an entry that is empty in an unused entry (null: the entry's text). Writing an
        /// entry counts the entries that hold a value again; a list indexed twice (per author) is
        /// counted per first index.
        /// </summary>
        protected readonly Dictionary<string, KeyValuePair<string, string>> CountedLists = new Dictionary<string, KeyValuePair<string, string>>();

        /// <summary>
        /// The counted lists (indexed once) in which the recorder closes the gap of an emptied entry:
        /// the entries after it move up by one.
        /// </summary>
        protected readonly HashSet<string> GapClosingLists = new HashSet<string>();

        protected RecorderValues(RecorderFile file, string section)
        {
            this.file = file;
            this.section = section;
            this.values = file.Load(section);
        }

        protected T Get<T>([CallerMemberName] string name = null)
        {
            return RecorderFile.Read<T>(this.values, name, null);
        }

        protected bool Has(string name)
        {
            return RecorderFile.Find(this.values, name, null) != null;
        }

        protected T GetAt<T>(string name, params object[] index)
        {
            return RecorderFile.Read<T>(this.values, name, index);
        }

        protected void Set<T>(T value, [CallerMemberName] string name = null)
        {
            this.SetAt(name, value, null);
        }

        protected void SetAt(string name, object value, params object[] index)
        {
            this.Stage(RecorderFile.Write(name, index, value));
        }

        private void Stage(XElement value)
        {
            string index = (string)value.Attribute("index");
            XElement old = RecorderFile.Find(this.values, value.Name.LocalName, index);
            if (old != null)
            {
                old.ReplaceWith(value);
            }
            else
            {
                this.values.Add(value);
            }
            this.staged.RemoveAll(s => s.Name == value.Name && (string)s.Attribute("index") == index);
            this.staged.Add(value);

            KeyValuePair<string, string> list;
            if (this.CountedLists.TryGetValue(value.Name.LocalName, out list))
            {
                Func<XElement, bool> used = entry => (list.Value == null ? entry.Value : (string)entry.Element(list.Value) ?? "") != "";
                XElement next = this.GapClosingLists.Contains(value.Name.LocalName) && !used(value) ? RecorderFile.Find(this.values, value.Name.LocalName, (int.Parse(index) + 1).ToString()) : null;
                if (next != null && used(next))
                {
                    // The next entry moves up into the emptied one, and is emptied in its turn.
                    XElement moved = new XElement(next), emptied = new XElement(value);
                    moved.SetAttributeValue("index", index);
                    emptied.SetAttributeValue("index", (string)next.Attribute("index"));
                    this.Stage(moved);
                    this.Stage(emptied);
                }
                string owner = index != null && index.Contains(",") ? index.Substring(0, index.LastIndexOf(',')) : null;
                if (RecorderFile.Find(this.values, list.Key, owner) != null)
                {
                    ushort count = 0;
                    foreach (XElement entry in this.values.Elements(value.Name))
                    {
                        string entryIndex = (string)entry.Attribute("index") ?? "";
                        bool sameOwner = owner == null || entryIndex.StartsWith(owner + ",");
                        if (sameOwner && used(entry))
                        {
                            count++;
                        }
                    }
                    this.Stage(RecorderFile.Write(list.Key, owner == null ? null : new object[] { owner }, count));
                }
            }
        }

        public void Transfer()
        {
            if (this.imported)
            {
                this.file.Replace(this.section, this.values);
            }
            else
            {
                this.file.Save(this.section, this.staged.ToArray());
            }
        }

        public void Export(string fileName)
        {
            new XDocument(new XElement("Recorder", new XElement(this.values))).Save(fileName);
        }

        public void Import(string fileName)
        {
            XElement section = XDocument.Load(fileName).Root.Element(this.section);
            if (section != null)
            {
                foreach (XName name in new HashSet<XName>(section.Elements().Select(e => e.Name)))
                {
                    this.values.Elements(name).Remove();
                }
                this.values.Add(section.Elements());
                this.imported = true;
            }
        }

        public void Reset()
        {
            this.imported = false;
            this.staged.Clear();
            this.values = this.file.Load(this.section);
        }
    }
}
