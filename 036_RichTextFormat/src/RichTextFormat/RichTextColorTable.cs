using System.Collections.Generic;

namespace RichTextFormat
{
    /// <summary>
    /// The color table of a document: its group node ({\colortbl ;\redN\greenN\blueN;...}) and
    /// the colors read from it, in order, so \cfN names Colors[N - 1].
    /// </summary>
    public class RichTextColorTable
    {
        private RichTextTreeNode _tableRoot;
        private List<RichTextColorTableEntry> _colors;

        public RichTextColorTable(RichTextDocument document)
        {
            _colors = new List<RichTextColorTableEntry>();
        }

        public RichTextTreeNode ColorTableRoot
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

        public List<RichTextColorTableEntry> Colors
        {
            get
            {
                return _colors;
            }
        }

        /// <summary>
        /// Moves the other table's color nodes (those after its \colortbl word and empty first
        /// entry) onto the end of this root, and adds its colors after these. Nothing happens if
        /// the other table has no root.
        /// </summary>
        public void Append(RichTextColorTable colorTable)
        {
            if (colorTable.ColorTableRoot == null)
                return;

            if (_tableRoot == null)
                _tableRoot = new RichTextTreeNode(RichTextNodeType.Group, "");

            RichTextTreeNode currentNode = colorTable.ColorTableRoot.Children.GetAt(2);
            while (currentNode != null)
            {
                // Read before relinking, because moving the node clears its sibling links.
                RichTextTreeNode nextNode = currentNode.NextSibling;
                currentNode.LeaveParent();
                _tableRoot.AppendChild(currentNode);
                currentNode = nextNode;
            }

            _colors.AddRange(colorTable.Colors);
        }
    }
}
