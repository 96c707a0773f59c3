namespace DSS.GUIControlLib
{
    using System;
    using System.Collections;

    /// <summary>
    /// Holds whether updating of shell items should continue.
    /// </summary>
    internal class ShellItemUpdateCondition
    {
        /// <summary>
        /// Starts as true, so an update proceeds until some caller sets ContinueUpdate to false.
        /// </summary>
        private bool continueUpdate;

        public ShellItemUpdateCondition()
        {
            this.continueUpdate = true;
        }

        public bool ContinueUpdate
        {
            get
            {
                return continueUpdate;
            }
            set
            {
                continueUpdate = value;
            }
        }
    }
    /// <summary>
    /// Used for iterating tree nodes.
    /// </summary>
    public class ShellItemEnumerator : IEnumerator
    {
        /// <summary>
        /// Walks the parent's children by position, using the parent's indexer and Count. Nothing
        /// detects changes to those children during a walk; the index simply advances against
        /// whatever Count is at each step.
        /// </summary>
        private ShellItem parent;
        private int index;

        public ShellItemEnumerator(ShellItem parent)
        {
            this.parent = parent;
            // Starting at -1 makes the first MoveNext land on index 0.
            this.index = -1;
        }

        public object Current
        {
            get
            {
                return parent[index];
            }
        }

        public bool MoveNext()
        {
            index += 1;

            // With 3 children, the fourth call moves the index to 3 and returns false, ending the
            // walk.
            return index < parent.Count;
        }

        public void Reset()
        {
            index = -1;
        }
    }
    /// <summary>
    /// Contains a list of ShellItem
    /// </summary>
    internal class ShellItemCollection : IEnumerable
    {
        ArrayList items;
        ShellItem shellItem;

        public ShellItemCollection(ShellItem shellItem)
        {
            this.shellItem = shellItem;
            items = new ArrayList();
        }

        /// <summary>
        /// The shellItem to which this collection belongs
        /// </summary>
        public ShellItem ShellItem
        {
            get
            {
                return shellItem;
            }
        }

        /// <summary>
        /// Returns the count of shellItems
        /// </summary>
        public int Count
        {
            get
            {
                return items.Count;
            }
        }

        /// <summary>
        /// Sorts the collection
        /// </summary>
        public void Sort()
        {
            // Uses the default comparer, so every stored ShellItem must be comparable; otherwise
            // ArrayList.Sort throws InvalidOperationException.
            items.Sort();
        }
        /// <summary>
        /// Number of ShellItems that can be stored in this collection
        /// </summary>
        internal int Capacity
        {
            get
            {
                return items.Capacity;
            }
            set
            {
                // Setting this below Count throws ArgumentOutOfRangeException.
                items.Capacity = value;
            }
        }

        /// <summary>
        /// Adds a shellItem to the collection
        /// </summary>
        /// <param name="value">The ShellItem to be added</param>
        internal int Add(ShellItem value)
        {
            return items.Add(value);
        }

        /// <summary>
        /// Removes all containing ShellItems
        /// </summary>
        internal void Clear()
        {
            items.Clear();
        }

        /// <summary>
        /// Tests whether a shellItem is contained in this collection
        /// </summary>
        /// <param name="value">The ShellItem to test for</param>
        public bool Contains(ShellItem value)
        {
            return items.Contains(value);
        }
        /// <summary>
        /// Tests whether a shellItem with the specified name is contained i nthis collection
        /// </summary>
        /// <param name="name">The name to test for</param>
        public bool Contains(string name)
        {
            foreach (ShellItem item in this)
            {
                // The comparison ignores case and follows the current culture, so names that
                // differ only in case count as the same item.
                if (String.Compare(item.Text, name, true) == 0)
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Tests whether a shellItem with the relative PIDL is contained i nthis collection
        /// </summary>
        /// <param name="pidl">The relative PIDL to test for</param>
        public bool Contains(IntPtr pidl)
        {
            foreach (ShellItem item in this)
            {
                // IntPtr equality compares addresses, not PIDL contents. Two identical PIDLs
                // stored at different addresses do not match.
                if (item.PIDLRel.Equals(pidl))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the index of a shellItem. -1 if item is not in list
        /// </summary>
        /// <param name="value">The ShellItem to return index of</param>
        public int IndexOf(ShellItem value)
        {
            return items.IndexOf(value);
        }
        /// <summary>
        /// Returns the index of a shellItem any specified shellItem. -1 if item was not in list
        /// </summary>
        /// <param name="name">The name to return index of</param>
        public int IndexOf(string name)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (String.Compare(this[i].Text, name, true) == 0)
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// Returns the index of a shellItem any specified shellItem. -1 if item was not in list
        /// </summary>
        /// <param name="pidl">The relative PIDL to return index of</param>
        public int IndexOf(IntPtr pidl)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (this[i].PIDLRel.Equals(pidl))
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// Insert a shellItem to this collection at the specified index
        /// </summary>
        /// <param name="index">The index to insert the item at</param>
        /// <param name="value">The item to be inserted</param>
        internal void Insert(int index, ShellItem value)
        {
            items.Insert(index, value);
        }
        /// <summary>
        /// Returns if this collection has a fixed size
        /// </summary>
        public bool IsFixedSize
        {
            get
            {
                return items.IsFixedSize;
            }
        }
        /// <summary>
        /// Returns if this collection is read only
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return items.IsReadOnly;
            }
        }
        /// <summary>
        /// Removes the specified shellItem from this list
        /// </summary>
        /// <param name="value">The ShellItem to remove</param>
        internal void Remove(ShellItem value)
        {
            items.Remove(value);
        }
        /// <summary>
        /// Removes the specified shellItem from this list
        /// </summary>
        /// <param name="name">The item with this name will be removed</param>
        internal void Remove(string name)
        {
            int index;
            // Only the first case-insensitive match is removed. A missing name does nothing.
            if ((index = IndexOf(name)) > -1)
                RemoveAt(index);
        }
        /// <summary>
        /// Removes the shellItem at this index from the list
        /// </summary>
        /// <param name="index">The index of the shellItem to be removed</param>
        internal void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        /// <summary>
        /// Gets and returns the shellItem at the specific index
        /// </summary>
        /// <param name="index">The index at which the shellItem is located</param>
        public ShellItem this[int index]
        {
            get
            {
                try
                {
                    // Out-of-range reads, including negative indexes, yield null instead of
                    // throwing, so callers must check for null. The setter below still throws on a
                    // bad index.
                    return (ShellItem)items[index];
                }
                catch (ArgumentOutOfRangeException)
                {
                    return null;
                }
            }
            set
            {
                items[index] = value;
            }
        }
        /// <summary>
        /// Gets and returns a shellItem with the specified name
        /// </summary>
        /// <param name="name">The name of the shellItem</param>
        public ShellItem this[string name]
        {
            get
            {
                int index;

                if ((index = IndexOf(name)) > -1)
                    return (ShellItem)items[index];
                return null;
            }
            set
            {
                int index;
                // A name that is not found is ignored; this setter never adds an item.
                if ((index = IndexOf(name)) > -1)
                    items[index] = value;
            }
        }
        /// <summary>
        /// Gets and returns a shellItem with the specified relative PIDL
        /// </summary>
        /// <param name="pidl">The relative PIDL of the shellItem</param>
        public ShellItem this[IntPtr pidl]
        {
            get
            {
                int index;

                if ((index = IndexOf(pidl)) > -1)
                    return (ShellItem)items[index];
                return null;
            }
            set
            {
                int index;
                // Like the name setter, this only replaces an existing match and never adds.
                if ((index = IndexOf(pidl)) > -1)
                    items[index] = value;
            }
        }

        public IEnumerator GetEnumerator()
        {
            // The ArrayList enumerator throws InvalidOperationException if the collection changes
            // during a foreach, so items cannot be removed while iterating it.
            return items.GetEnumerator();
        }
    }
}
