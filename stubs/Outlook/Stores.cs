// Stand-in for Outlook's interop types (see Application.cs): the stores of a profile, counted from 1.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public class Stores : IEnumerable<Store>
    {
        private readonly List<Store> m_stores;

        public Stores(List<Store> stores)
        {
            m_stores = stores;
        }

        public int Count
        {
            get { return m_stores.Count; }
        }

        public Store this[object index]
        {
            // A display name, accepted as index by Outlook, throws InvalidCastException here.
            get { return m_stores[(int)index - 1]; }
        }

        public IEnumerator<Store> GetEnumerator()
        {
            return m_stores.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
