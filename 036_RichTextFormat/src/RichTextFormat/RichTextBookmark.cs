namespace RichTextFormat
{
    /// <summary>
    /// A bookmark start or end: its label, the character position in the document text it marks,
    /// and its group node {\*\bkmkstart label} or {\*\bkmkend label}. A new bookmark makes its own
    /// group node, to be put into a tree; one read from a tree holds the node it was read from.
    /// </summary>
    public class RichTextBookmark
    {
        private string _strLabel;
        private int _nPosition;
        private RichTextTreeNode _node;

        public RichTextBookmark(string strLabel, int nPosition, RichTextBookmarkType eType)
        {
            _strLabel = strLabel;
            _nPosition = nPosition;

            _node = new RichTextTreeNode(RichTextNodeType.Group, "[group]");
            _node.AppendChild(new RichTextTreeNode(RichTextNodeType.Control, Global.Constants.RTFToken_ControlWordStart));
            _node.AppendChild(new RichTextTreeNode(RichTextNodeType.Control,
                ((eType == RichTextBookmarkType.Start) ? Global.Constants.RTFToken_BookmarkStart : Global.Constants.RTFToken_BookmarkEnd) + " "));
            _node.AppendChild(new RichTextTreeNode(RichTextNodeType.Text, strLabel));
        }

        public RichTextBookmark(string strLabel, int nPosition, RichTextBookmarkType eType, RichTextTreeNode node)
        {
            _strLabel = strLabel;
            _nPosition = nPosition;
            _node = node;
        }

        public string Label
        {
            get
            {
                return _strLabel;
            }
        }

        public int Position
        {
            get
            {
                return _nPosition;
            }
        }

        public RichTextTreeNode Node
        {
            get
            {
                return _node;
            }
        }

        /// <summary>
        /// The group node in the tree; the same node as Node.
        /// </summary>
        public RichTextTreeNode ActualNode
        {
            get
            {
                return _node;
            }
        }
    }
}
