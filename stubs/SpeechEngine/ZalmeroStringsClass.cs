// Stand-in for the speech engine's string list object (COM server, not available here):
// a plain list of strings.
namespace DNSTools
{
    using System.Collections;
    using System.Collections.Generic;

    public class ZalmeroStringsClass : ZalmeroStrings
    {
        private readonly List<string> _items;

        public ZalmeroStringsClass(IEnumerable<string> items)
        {
            _items = new List<string>(items);
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
