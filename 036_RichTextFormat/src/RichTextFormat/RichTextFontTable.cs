/*
 * Keeps a font table in two forms: a collection of entries and the tree node of its RTF group.
 * Append moves another table's group children onto the end of this group, and creates the group
 * first when it is missing.
 */
namespace RichTextFormat
{
    /// <summary>
    /// This class acts as the Font table, it contains a collection of objects each of which
    /// is a font table entry which in turn contains the index, font name and font size.
    /// </summary>
    public class RichTextFontTable
    {
        private RichTextFontCollection _fontCollection;
        private RichTextTreeNode _tableRoot;

        public RichTextFontTable()
        {
            _fontCollection = new RichTextFontCollection();
        }

        public RichTextTreeNode FontTableRoot
        {
            get
            {
                return _tableRoot;
            }
            set
            {
                _tableRoot = value;
            }
        }
        public RichTextFontCollection Entries
        {
            get
            {
                return _fontCollection;
            }
            set
            {
                _fontCollection = value;
            }
        }

        public void Append(RichTextFontTable fontTable)
        {
            if (fontTable.FontTableRoot == null)
                return;

            if (fontTable.FontTableRoot.Children.First == null)
                return;

            // A group created here has no parent, so it is not part of any document tree.
            if (_tableRoot == null)
                _tableRoot = new RichTextTreeNode(RichTextNodeType.Group, "");

            RichTextTreeNode currentNode = fontTable.FontTableRoot.Children.First;
            RichTextTreeNode currentLocation = _tableRoot.Children.Last;

            while (currentNode != null)
            {
                // The next node is saved first because linking currentNode into this group
                // overwrites its NextSibling. The source collection's head, tail and count are not
                // changed by the move.
                RichTextTreeNode nextNode = currentNode.NextSibling;
                if (currentLocation == null)
                {
                    // Both links are cleared because AddLast keeps them, and a kept NextSibling
                    // would chain the new tail back into the source list.
                    currentNode.NextSibling = null;
                    currentNode.PreviousSibling = null;
                    _tableRoot.AppendChild(currentNode);
                    currentLocation = currentNode;
                }
                else
                {
                    // AddAfter on the current tail also moves this group's tail. With this group
                    // holding [A] and the source holding [X, Y], the result is [A, X, Y].
                    currentLocation.AddAfter(currentNode);
                    currentLocation = currentLocation.NextSibling;
                }

                currentNode = nextNode;
            }
        }
    }
}
