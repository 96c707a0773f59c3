/*
 * Declares a tree node that hands its type and content to RichTextTreeNode.
 */
using RichTextFormat.Log;
using Global;

namespace RichTextFormat
{
    class BinaryDataNode : RichTextTreeNode
    {
        public BinaryDataNode(RichTextNodeType eType, string strContent) : base(eType, strContent)
        {

        }
    }
}
