// Stand-in for the speech engine's list of a speaker's dictation sources (COM server, not
// available here): a plain list.
namespace DNSTools
{
    using System.Collections;
    using System.Collections.Generic;

    public class ZalmeroDictationSourcesClass : IZalmeroDictationSourceConstantsCollection
    {
        private readonly List<ZalmeroDictationSourceConstants> _items;

        public ZalmeroDictationSourcesClass(IEnumerable<ZalmeroDictationSourceConstants> items)
        {
            _items = new List<ZalmeroDictationSourceConstants>(items);
        }

        public ZalmeroDictationSourceConstants this[int Index]
        {
            get { return _items[Index]; }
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
