/*
 * Gathers footer groups and inserts them after a document's last text token. It keeps its own node
 * list, separate from the base class's list. ExtractFrom does nothing, so MergeTo inserts whatever
 * CollectAllFooters last gathered.
 */
using System;
using System.Collections.Generic;

namespace RichTextFormat
{
	public class RichTextFooterField : RichTextHeaderField
	{
		#region Class Member Declarations

		private RichTextTreeNode _footerNode;
		private List<RichTextTreeNode> _nodes;

		#endregion

		public RichTextFooterField() 
		{
			_nodes = new List<RichTextTreeNode>();
		}

		#region Private Methods

		private bool IsHeaderNode(RichTextTreeNode nodeToCheck)
		{
			// This is a prefix match, so \footerl, \footerr, \footerf and \footery also count.
			if( nodeToCheck.NodeText.StartsWith("\\footer"))
				return true;

			return false;
		}

		private void CollectAllFooters(RichTextTreeNode rootNode)
		{
			TreeNodeVisitInfo currentNode;
			TreeNodeIterator iterator = new TreeNodeIterator(rootNode);
			currentNode = iterator.Next();

			_nodes.Clear();
			while( currentNode != null )
			{
                if (IsHeaderNode(currentNode.TreeNode))
                {
                    RichTextTreeNode pParentNode = currentNode.TreeNode.Parent;
                    _nodes.Add(pParentNode);
                }

                currentNode = iterator.Next();
            }
        }
        #endregion

		#region Public Methods

		public override void ExtractFrom(RichTextDocument document)
		{
			// Do nothing.
		}

		public override void MergeTo(RichTextDocument document)
		{
			// The document needs at least one text token. pAfter never advances, so each node goes
			// directly after the same token and the nodes end up in reverse order.
			RichTextTreeNode pAfter = document.TextTokens[document.TextTokens.Count - 1];

			for(int nIndex = 0; nIndex < _nodes.Count; nIndex++)
			{
				pAfter.AddAfter(_nodes[nIndex]);
			}
		}

		#endregion
	}
}
