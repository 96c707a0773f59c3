/*
 * Holds the root node of a rich-text tree.
 */
namespace RichTextFormat
{
	public class RichTextTree
	{
		private RichTextTreeNode _rootNode;

		public RichTextTreeNode RootNode
		{
			get 
			{ 
				return _rootNode; 
			}
			set 
			{ 
				_rootNode = value;
			}
		}
	}
}
