namespace RichTextFormat
{
    /// <summary>
    /// One step of a TreeNodeIterator: the node and how often it has been visited so far. A node
    /// is visited once on entry, and a node with children again after each child, so the visit
    /// after its last child has VisitCount == Children.Count + 1.
    /// </summary>
    public class TreeNodeVisitInfo
    {
        private RichTextTreeNode _treeNode;
        private int _nVisitCount;

        public TreeNodeVisitInfo(RichTextTreeNode treeNode, int nVisitCount)
        {
            _treeNode = treeNode;
            _nVisitCount = nVisitCount;
        }

        public RichTextTreeNode TreeNode
        {
            get
            {
                return _treeNode;
            }
        }

        public int VisitCount
        {
            get
            {
                return _nVisitCount;
            }
        }
    }
}
