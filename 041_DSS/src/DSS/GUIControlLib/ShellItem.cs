namespace DSS.GUIControlLib
{
    using System;

    /// <summary>
    /// An item of the shell's folder tree: its display name, its item id relative to its parent,
    /// and its child items.
    /// </summary>
    public class ShellItem
    {
        private string text;
        private IntPtr pidlRel;
        private ShellItemCollection subItems;

        public ShellItem(string text, IntPtr pidlRel)
        {
            this.text = text;
            this.pidlRel = pidlRel;
            this.subItems = new ShellItemCollection(this);
        }

        /// <summary>
        /// The display name.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
        }

        /// <summary>
        /// The item id relative to the parent folder.
        /// </summary>
        public IntPtr PIDLRel
        {
            get
            {
                return pidlRel;
            }
        }

        /// <summary>
        /// The child items.
        /// </summary>
        internal ShellItemCollection SubItems
        {
            get
            {
                return subItems;
            }
        }

        /// <summary>
        /// Returns the count of child items
        /// </summary>
        public int Count
        {
            get
            {
                return subItems.Count;
            }
        }

        /// <summary>
        /// The child item at the index; null when there is none.
        /// </summary>
        public ShellItem this[int index]
        {
            get
            {
                return subItems[index];
            }
        }
    }
}
