/*
 * Walks a rich-text tree once, in TreeNodeIterator order, and returns bookmark start and end
 * markers one per call to Next. Between markers it appends the evaluated text of text nodes,
 * pictures and embedded objects to _strText. Each marker's Position is therefore the length of the
 * text seen before it. \lang and \deflang control words update the current language id along the
 * way. Reset clears the text, the language id and the iterator, so a fresh pass starts again from
 * the root.
 */
using System;


namespace RichTextFormat
{
    public class BookmarkIterator
    {
        private RichTextTreeNode _rootNode;
        private TreeNodeIterator _nodeIterator;
        /// <summary>
        /// Text gathered so far in this pass; its length becomes the position of the next bookmark
        /// returned.
        /// </summary>
        private string _strText;
        private int _nLangId;

        public BookmarkIterator(RichTextTreeNode rootNode)
        {
            _rootNode = rootNode;
            _strText = "";
            _nodeIterator = new TreeNodeIterator(_rootNode);
            _nLangId = 0;
        }

        public void Reset()
        {
            _strText = "";
            _nodeIterator.Reset();
            _nLangId = 0;
        }

        public int GetCurrentLangId()
        {
            return _nLangId;
        }

        /// <summary>
        /// Builds a bookmark from the evaluated text of the node's third child and the given text
        /// position. A node with two or fewer children yields null, which Next passes back exactly
        /// as it does when the walk has ended.
        /// </summary>
        private RichTextBookmark NodeToBookmark(RichTextTreeNode node,int nPosition,RichTextBookmarkType eType)
        {

            RichTextBookmark mark = null;

            if (node.Children.Count > 2)
            {
                mark = new RichTextBookmark(node.Children.GetAt(2).EvaluatedNodeText, nPosition, eType, node);
            }

            return mark;

        }

        /// <summary>
        /// Parses the number after \lang or \deflang into _nLangId. A value Convert.ToInt32 cannot
        /// parse is logged, and the previous id stays in effect. \deflang does not start with
        /// \lang, so the two branches never overlap.
        /// </summary>
        private void PerformLanguageSwitch(RichTextTreeNode node)
        {

            try
            {
                if (node.EvaluatedNodeType == RichTextNodeType.Control)
                {
                    if (node.NodeText.Trim().StartsWith("\\lang"))
                    {
                        String strLang = node.NodeText.Replace("\\lang","");
                        _nLangId = Convert.ToInt32(strLang);
                    }

                    else if (node.NodeText.Trim().StartsWith("\\deflang"))
                    {
                        String strLangId = node.NodeText.Replace("\\deflang", "");
                        _nLangId = Convert.ToInt32(strLangId);
                    }

                }
            }
            catch(Exception excp)
            {
                Log.VRLog.Output(Log.VRLog.LogType.Error, "BookmarkIterator", "PerformLanguageSwitch", excp.Message);
            }
        }
        private RichTextTreeNode FindPictureInSubtrees(RichTextTreeNode node)
        {
            return _FindPictureInSubtreesRecursive(node);
        }

        /// <summary>
        /// Returns the first picture found in the children, in order, or null when there is none.
        /// </summary>
        private RichTextTreeNode _FindPictureInSubtreesRecursive(RichTextTreeNode node)
        {
            RichTextTreeNode childNode;
            RichTextTreeNode pictNode = null;

            // A match needs the text to start with \pict and the parent's previous sibling to be
            // exactly \shppict. The parent is read only once the first test holds.
            if (node.NodeText.StartsWith("\\pict") && (node.Parent.PreviousSibling.NodeText == "\\shppict"))
            {
                return node;
            }

            childNode = node.Children.First;
            while (childNode != null && pictNode == null)
            {
                pictNode = _FindPictureInSubtreesRecursive(childNode);
                childNode = childNode.NextSibling;
            }
            return pictNode;
        }



        /// <summary>
        /// Resumes the walk where the previous call stopped and returns the next bookmark, or null
        /// once the tree is exhausted. The children of a bookmark node are skipped, so its contents
        /// add nothing to the gathered text.
        /// </summary>
        public RichTextBookmark Next()
        {
            TreeNodeVisitInfo visitInfo = _nodeIterator.Next();
            RichTextBookmark  docMark = null;

            while (visitInfo !=null)
            {
                // Language is updated before the node is classified, so after a bookmark is
                // returned GetCurrentLangId gives the id in effect at that bookmark's node.
                PerformLanguageSwitch(visitInfo.TreeNode);
                if (RichTextUtilility.IsBookmarkStartNode(visitInfo.TreeNode))
                {
                    docMark = NodeToBookmark(visitInfo.TreeNode, _strText.Length,RichTextBookmarkType.Start);
                    _nodeIterator.SkipChildren();
                    break;
                }
                else if (RichTextUtilility.IsBookmarkEndNode(visitInfo.TreeNode))
                {
                    docMark = this.NodeToBookmark(visitInfo.TreeNode, _strText.Length,RichTextBookmarkType.End);
                    _nodeIterator.SkipChildren();
                    break;
                }

                else if (RichTextUtilility.TextTokenGet_CanIgnoreGroup(visitInfo.TreeNode))
                {
                    // A group that RichTextUtilility marks as ignorable contributes only the
                    // picture found inside it, if any; the rest of the group is skipped.
                    RichTextTreeNode pictNode =  FindPictureInSubtrees(visitInfo.TreeNode);
                    if (pictNode != null)
                    {                        
                        _strText += pictNode.EvaluatedNodeText;
                    }
                    _nodeIterator.SkipChildren();
                }
                else if (visitInfo.TreeNode.EvaluatedNodeType == RichTextNodeType.Text)
                {

                    _strText += visitInfo.TreeNode.EvaluatedNodeText;
                }
                else if (visitInfo.TreeNode.NodeType == RichTextNodeType.BinaryDataNode)
                {

                    // Binary nodes for pictures and objects count toward positions; ReadTokens in
                    // RichTextDocumentTokens gives such nodes a single space as evaluated text.
                    if (visitInfo.TreeNode.NodeText.StartsWith("\\pict"))
                    {
                        _strText += visitInfo.TreeNode.EvaluatedNodeText;
                    }
                    else if (visitInfo.TreeNode.NodeText.StartsWith("\\object"))
                    {
                        _strText += visitInfo.TreeNode.EvaluatedNodeText;
                    }

                }

                visitInfo = _nodeIterator.Next();
            }
            return docMark;
        }
    }
}
