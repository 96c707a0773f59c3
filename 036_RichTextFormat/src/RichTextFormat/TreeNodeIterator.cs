using System.Collections.Generic;

namespace RichTextFormat
{
    /// <summary>
    /// Walks the subtree of a node in document order (see TreeNodeVisitInfo for the visits).
    /// SkipChildren after a visit leaves the rest of that node's children out; the walk goes on
    /// with the visit of its parent. Next returns null once the start node is done.
    /// </summary>
    public class TreeNodeIterator
    {
        /// <summary>
        /// One node on the path from the start node: the child to enter next and the visits so far.
        /// </summary>
        private class VisitFrame
        {
            public RichTextTreeNode Node;
            public RichTextTreeNode NextChild;
            public int VisitCount;
        }

        private RichTextTreeNode _startNode;
        private Stack<VisitFrame> _path = new Stack<VisitFrame>();
        private bool _bStarted;

        public TreeNodeIterator(RichTextTreeNode startNode)
        {
            _startNode = startNode;
        }

        public void Reset()
        {
            _path.Clear();
            _bStarted = false;
        }

        public void SkipChildren()
        {
            if (_path.Count > 0)
                _path.Peek().NextChild = null;
        }

        public TreeNodeVisitInfo Next()
        {
            if (!_bStarted)
            {
                _bStarted = true;
                return (_startNode == null) ? null : Enter(_startNode);
            }

            if (_path.Count == 0)
                return null;

            VisitFrame current = _path.Peek();
            if (current.NextChild != null)
            {
                RichTextTreeNode child = current.NextChild;
                current.NextChild = child.NextSibling;
                return Enter(child);
            }

            _path.Pop();
            if (_path.Count == 0)
                return null;

            VisitFrame parent = _path.Peek();
            parent.VisitCount++;
            return new TreeNodeVisitInfo(parent.Node, parent.VisitCount);
        }

        private TreeNodeVisitInfo Enter(RichTextTreeNode node)
        {
            VisitFrame frame = new VisitFrame();
            frame.Node = node;
            frame.NextChild = node.Children.First;
            frame.VisitCount = 1;
            _path.Push(frame);
            return new TreeNodeVisitInfo(node, 1);
        }
    }
}
