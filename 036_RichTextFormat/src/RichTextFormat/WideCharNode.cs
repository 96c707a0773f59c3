namespace RichTextFormat
{
    /// <summary>
    /// A character written as two hex escapes (\'##\'##): the node of its high part and the node
    /// of its low part.
    /// </summary>
    public class WideCharNode : RichTextTreeNode
    {
        private RichTextTreeNode _nodeHigh;
        private RichTextTreeNode _nodeLow;

        public WideCharNode(RichTextTreeNode nodeHigh, RichTextTreeNode nodeLow)
            : base(RichTextNodeType.WideChar, "")
        {
            _nodeHigh = nodeHigh;
            _nodeLow = nodeLow;
        }

        public RichTextTreeNode NodeHigh
        {
            get
            {
                return _nodeHigh;
            }
            set
            {
                _nodeHigh = value;
            }
        }

        public RichTextTreeNode NodeLow
        {
            get
            {
                return _nodeLow;
            }
            set
            {
                _nodeLow = value;
            }
        }
    }
}
