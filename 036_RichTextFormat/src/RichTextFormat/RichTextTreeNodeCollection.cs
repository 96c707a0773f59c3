/*
 * Keeps a node's children as a doubly linked list, tracked by head, tail and count over the
 * NextSibling and PreviousSibling links stored on the nodes themselves. Because the links live on
 * the nodes, a node can sit in only one list at a time. Every add sets the node's Parent to the
 * owning node, and Remove clears the parent and sibling links.
 */
namespace RichTextFormat
{
	public class RichTextTreeNodeCollection
	{
		#region Class Member Declarations

		private RichTextTreeNode _nodeHead ;
		private RichTextTreeNode _nodeTail;
		private int _nCount;
		private RichTextTreeNode _nodeParent;

		#endregion

		public RichTextTreeNodeCollection(RichTextTreeNode nodeParent)
		{
			_nodeHead = null;
			_nodeTail = null;
			_nCount = 0;
			_nodeParent = nodeParent;
		}

		#region Public Methods

		public RichTextTreeNode First
		{
			get
			{
				return _nodeHead;
			}
		}
		
		public RichTextTreeNode Last
		{
			get
			{
				return _nodeTail;
			}
		}
		
		public int Count 
		{
			get
			{
				return _nCount;
			}
		}

		public void AddLast(RichTextTreeNode nodeToAdd)
		{
			// AddLast never resets nodeToAdd's NextSibling, so a caller moving a node from another
			// list must clear that link first.
			if ( nodeToAdd == null )
				return;

			if( _nodeHead == null )
			{
				_nodeHead = nodeToAdd;
				_nodeTail = nodeToAdd;
			}
			else 
			{
				_nodeTail.NextSibling = nodeToAdd;
				nodeToAdd.PreviousSibling = _nodeTail;
				_nodeTail = nodeToAdd;
			}

			nodeToAdd.Parent = _nodeParent;
			_nCount++;
		}

		public void AddAfter(RichTextTreeNode nodeAfter, RichTextTreeNode nodeToAdd)
		{
			// nodeAfter must already be in this list, and the tail moves only when nodeAfter was
			// the tail. For [A, B], AddAfter(A, X) gives [A, X, B].
			nodeToAdd.NextSibling = nodeAfter.NextSibling;
			nodeToAdd.PreviousSibling = nodeAfter;

			if( nodeAfter.NextSibling != null  )
			{
				nodeAfter.NextSibling.PreviousSibling = nodeToAdd;
				nodeAfter.NextSibling = nodeToAdd;
			}
			else
			{
				nodeAfter.NextSibling = nodeToAdd;
				if (nodeAfter == _nodeTail)
					_nodeTail = nodeToAdd;
			}

			nodeToAdd.Parent = _nodeParent;
			_nCount++;
		}

		public void AddBefore(RichTextTreeNode nodeBefore, RichTextTreeNode nodeToAdd)
		{
			nodeToAdd.NextSibling = nodeBefore;
			nodeToAdd.PreviousSibling = nodeBefore.PreviousSibling;

			// The head moves when nodeBefore had no previous sibling.
			if (nodeBefore.PreviousSibling != null)
				nodeBefore.PreviousSibling.NextSibling = nodeToAdd;
			else
				_nodeHead = nodeToAdd;
			nodeBefore.PreviousSibling = nodeToAdd;

			nodeToAdd.Parent = _nodeParent;
			_nCount++;
		}

		public void Remove(RichTextTreeNode nodeToRemove)
		{

			// nodeToRemove must be in this list. Removing A from [A, B, C] makes B the head, with
			// no previous sibling.
			RichTextTreeNode previousNode = nodeToRemove.PreviousSibling;
			RichTextTreeNode nextNode = nodeToRemove.NextSibling;

			if( previousNode != null )
				previousNode.NextSibling = nextNode;

			if( nextNode != null )
				nextNode.PreviousSibling = previousNode;

            if (nodeToRemove == _nodeHead)
            {
                _nodeHead = _nodeHead.NextSibling;
            }

            if (nodeToRemove == _nodeTail)
            {
                _nodeTail = _nodeTail.PreviousSibling;
            }

			nodeToRemove.Parent = null;
			nodeToRemove.NextSibling = null;
			nodeToRemove.PreviousSibling = null;
			_nCount--;
		}

		public RichTextTreeNode GetAt(int nIndex)
		{
			int nNodeCounter = 0;
			RichTextTreeNode foundNode = null;

			// The walk starts from the head on every call, and null is returned for a negative or
			// too-large index.
			for(RichTextTreeNode currentNode = _nodeHead; currentNode != null; currentNode = currentNode.NextSibling)
			{
				if( nIndex == nNodeCounter)
					return currentNode;

				nNodeCounter++;
			}

			return foundNode;
		}

		#endregion
	}
}
