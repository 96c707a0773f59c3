/*
 * Builds a flat, ordered list of the tree nodes that carry a document's visible text, and maps
 * character indexes in that text to those nodes. ReadTokens, run by the constructor, walks the
 * tree with TreeNodeIterator and rewrites wide-character and Unicode control words as text. It
 * also gives pictures and objects a single space and records the last token as the end of
 * document. Joining the tokens' EvaluatedNodeText gives GetDocumentText, and
 * LocateTokenByCharIndex turns an index in that text into a token index and offset. The tokens are
 * the tree's own nodes, so edits made through them, as CharModifier does, change the tree
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RichTextFormat.Log;

namespace RichTextFormat
{
    public class RichTextDocumentTokens
    {
        private RichTextTreeNode _rootNode;
        private List<RichTextTreeNode> _textTokens = new List<RichTextTreeNode>();
        /// <summary>
        /// Last text token after ReadTokens, or the node from GetDocAreaEndNode when no tokens were
        /// found.
        /// </summary>
        private RichTextTreeNode _nodeEoD;
        /// <summary>
        /// When true, ReadTokens ends by calling AdjustTokens.
        /// </summary>
        private Boolean _bAdjustTokens;
        private int _nLang;


        public RichTextDocumentTokens(RichTextTreeNode rootNode,bool bAdjustTokens)
        {
            _rootNode = rootNode;
            _bAdjustTokens = bAdjustTokens;
            _nLang = 0;
            ReadTokens();
        }

        /// <summary>
        /// Changes only the list, not the tree. Indexes of later tokens shift by one, so
        /// TokenLocateResult values taken earlier may no longer match.
        /// </summary>
        public void Insert(int nIndex,RichTextTreeNode nodeToInsert)
        {
            _textTokens.Insert(nIndex, nodeToInsert);
        }

        public void Remove(RichTextTreeNode nodeToRemove)
        {
            _textTokens.Remove(nodeToRemove);
        }

        /// <summary>
        /// Rebuilt from the tokens on every call, so it reflects in-place edits; SearchTextTokenEx
        /// calls it on each search.
        /// </summary>
        public String GetDocumentText()
        {
            String strText = "";
            for(int nToken = 0;nToken < _textTokens.Count; nToken++)
            {
                strText += _textTokens[nToken].EvaluatedNodeText;
            }
            return strText;
        }


        /// <summary>
        /// The number after \lang or \deflang replaces _nLang; an unparsable value is logged and
        /// ignored.
        /// </summary>
        private void PerformLanguageSwitch(RichTextTreeNode node)
        {
            try
            {
                if (node.EvaluatedNodeType == RichTextNodeType.Control)
                {
                    if (node.NodeText.Trim().StartsWith("\\lang"))
                    {
                        String strLang = node.NodeText.Replace("\\lang", "");
                        _nLang = Convert.ToInt32(strLang);
                    }

                    else if (node.NodeText.Trim().StartsWith("\\deflang"))
                    {
                        String strLangId = node.NodeText.Replace("\\deflang", "");
                        _nLang = Convert.ToInt32(strLangId);
                    }

                }
            }
            catch (Exception excp)
            {
                VRLog.Output(VRLog.LogType.Error, "RichTextDocumentTokens", "PerformLanguageSwitch", excp.Message);
            }
        }

        private int GetCurrentLangId()
        {
            return _nLang;
        }

        
        public RichTextTreeNode this[int nIndex]
        { 
            get
            {
                return _textTokens[nIndex];
            }
            // Replacing a token here does not touch the tree.
            set
            {
                _textTokens[nIndex] = value;
            }
        }

        /// <summary>
        /// Finds the token holding nIndex and walks back through that node's previous siblings in
        /// the tree, not in the token list, starting with the token itself. It stops at the nearest
        /// \lang node whose parsed id is nonzero. Returns 0 when the index is not covered or no
        /// such node exists.
        /// </summary>
        public int GetLangId(int nIndex)
        {
            int nCurrentLang = 0;
            RichTextTreeNode node;

            TokenLocateResult strLangDefLoc = this.LocateTokenByCharIndex(nIndex);

            if(strLangDefLoc.TokenIndex != -1)
            {
                for (node = _textTokens[strLangDefLoc.TokenIndex]; node != null; node = node.PreviousSibling)
                {
                    if (node.NodeText.StartsWith("\\lang"))
                    {
                        nCurrentLang = RichTextUtilility.ParseLangId(node.NodeText);
                        if (nCurrentLang != 0)
                            break;
                    }
                }
            }

            return nCurrentLang;
        }

        /// <summary>
        /// Walks the tree to the first control node whose text is exactly \pard and returns the
        /// last child of its parent. Without a \pard, the last node visited is used in its place.
        /// </summary>
        internal RichTextTreeNode GetDocAreaEndNode()
        {
            RichTextTreeNode node = null;
            TreeNodeIterator iter = new TreeNodeIterator(_rootNode);
            TreeNodeVisitInfo visitInfo = iter.Next();

            while (visitInfo != null)
            {
                node = visitInfo.TreeNode;
                if (node.NodeType == RichTextNodeType.Control)
                {
                    if (node.NodeText == @"\pard")
                    {
                        break;
                    }

                }
                visitInfo = iter.Next();
            }

            node = node.Parent.Children.Last;
            return node;
        }
        /// <summary>
        /// Scans tokens from the end and blanks the NodeText of a trailing \par control if it comes
        /// before any text node with non-empty NodeText and before any binary data node. Other
        /// token types and empty text nodes are passed over. Reaching non-empty text or binary data
        /// first leaves everything unchanged.
        /// </summary>
        private void AdjustTokens()
        {
            for (int nIndex = _textTokens.Count - 1; nIndex >= 0; nIndex--)
            {
                if (_textTokens[nIndex].NodeType == RichTextNodeType.Control)
                {
                    if (_textTokens[nIndex].NodeText.Trim() == "\\par")
                    {
                        _textTokens[nIndex].NodeText = "";
                        return;
                    }
                }
                else if (_textTokens[nIndex].NodeType == RichTextNodeType.Text)
                {
                    if (_textTokens[nIndex].NodeText.Length > 0)
                        return;
                }
                else
                {
                    if (_textTokens[nIndex].NodeType == RichTextNodeType.BinaryDataNode)
                    {
                        break;
                    }
                }

            }
        }

         /// <summary>
         /// Splits nodeHigh so it keeps only its first four characters: "abcdefg" stays "abcd", and
         /// "efg" goes into a new text node added after it and returned through nodeExtraOut, which
         /// is null when no split is needed. Both nodes get the WideCharNode as Tag. An empty text
         /// node is added after NodeLow's previous sibling; CharModifier.InsertChar aims insertions
         /// on WideCharNode tokens at NodeLow.PreviousSibling.
         /// </summary>
         private WideCharNode ReadTokenWideCharProcess(RichTextTreeNode nodeLow, RichTextTreeNode nodeHigh,out RichTextTreeNode nodeExtraOut)
        {
            WideCharNode wideCharNode = new WideCharNode(null, null);
            RichTextTreeNode nodeExtra = new RichTextTreeNode(RichTextNodeType.Text, "");

            nodeExtraOut = null;
            
            if(nodeHigh.NodeText.Length > 4)
            {
                String strExtra = nodeHigh.NodeText.Substring(4);
                RichTextTreeNode nodeExtraHigh = new RichTextTreeNode(RichTextNodeType.Text, strExtra);

                nodeHigh.NodeText = nodeHigh.NodeText.Substring(0, 4);
                nodeHigh.AddAfter(nodeExtraHigh);
                nodeExtraOut = nodeExtraHigh;
            }

            wideCharNode.NodeHigh = nodeHigh;
            wideCharNode.NodeLow = nodeLow;
            wideCharNode.NodeHigh.Tag = wideCharNode;
            wideCharNode.NodeLow.Tag = wideCharNode;

            wideCharNode.NodeLow.PreviousSibling.AddAfter(nodeExtra);
            
            return wideCharNode;
        }

        private RichTextTreeNode FindPictureInSubtrees(RichTextTreeNode node)
        {
            return _FindPictureInSubtreesRecursive(node);
        }

        /// <summary>
        /// Depth-first search for a node whose text starts with \pict and whose parent's previous
        /// sibling is exactly \shppict. Returns the first match, or null.
        /// </summary>
        private RichTextTreeNode _FindPictureInSubtreesRecursive(RichTextTreeNode node)
        {
            RichTextTreeNode childNode;
            RichTextTreeNode pictNode = null;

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
        /// Variant of ReadTokens with the same text and wide-character handling, with these
        /// differences: ignorable groups are skipped without looking for pictures, binary data
        /// nodes are not added, and a Unicode control word becomes a token only when it has a
        /// following sibling. Errors are not caught, and it neither sets the end-of-document node
        /// nor calls AdjustTokens.
        /// </summary>
        public void _ReadTokens()
        {
            RichTextTreeNode node;
            TreeNodeIterator iter;
            TreeNodeVisitInfo visitInfo;

            node = _rootNode;
            _textTokens.Clear();
            iter = new TreeNodeIterator(node);

            visitInfo = iter.Next();


            while (visitInfo != null)
            {
                // VisitCount 1 marks the first visit to a group; skipping there keeps everything
                // inside an ignorable group out of the tokens.
                if ((visitInfo.TreeNode.NodeType == RichTextNodeType.Group) && ((visitInfo.VisitCount == 1) && (RichTextUtilility.TextTokenGet_CanIgnoreGroup(visitInfo.TreeNode))))
                {
                    iter.SkipChildren();
                }


                if (visitInfo.TreeNode.EvaluatedNodeType == RichTextNodeType.Text)
                {
                    if (visitInfo.TreeNode.NodeType == RichTextNodeType.Text)
                    {
                        _textTokens.Add(visitInfo.TreeNode);
                    }
                    else if (visitInfo.TreeNode.NodeType == RichTextNodeType.Control)
                    {
                        _textTokens.Add(visitInfo.TreeNode);
                    }
                    else if (visitInfo.TreeNode.NodeType == RichTextNodeType.SpecialCharacter)
                    {
                          _textTokens.Add(visitInfo.TreeNode);
                    }
                }
                else if (visitInfo.TreeNode.EvaluatedNodeType == RichTextNodeType.Control)
                {
                    if (RichTextUtilility.IsWideChar(visitInfo.TreeNode.NodeText))
                    {
                        String strSplChar = RichTextUtilility.SplCharFromRtfTag(visitInfo.TreeNode.NodeText.Trim()).ToString();
                        visitInfo.TreeNode.EvaluatedNodeText = strSplChar;
                        visitInfo.TreeNode.EvaluatedNodeType = RichTextNodeType.Text;
                        visitInfo.TreeNode.NodeType = RichTextNodeType.SpecialCharacter;
                        _textTokens.Add(visitInfo.TreeNode);
                        if (visitInfo.TreeNode.NodeText.Length > 4)
                        {

                          
                            String strExtra = visitInfo.TreeNode.NodeText.Substring(4);
                            RichTextTreeNode nodeExtraHigh = new RichTextTreeNode(RichTextNodeType.Text, strExtra);
                            visitInfo.TreeNode.AddAfter(nodeExtraHigh);
                            _textTokens.Add(nodeExtraHigh);
                        }
                    }
                    else if (RichTextUtilility.IsUnicodeChar(visitInfo.TreeNode.NodeText))
                    {

                        char chUniChar = RichTextUtilility.GetUnicodeValue(visitInfo.TreeNode.NodeText);

                        if (visitInfo.TreeNode.NextSibling != null)
                        {
                            visitInfo.TreeNode.EvaluatedNodeText = chUniChar.ToString();
                            visitInfo.TreeNode.EvaluatedNodeType = RichTextNodeType.Text;
                            _textTokens.Add(visitInfo.TreeNode);

                            if (visitInfo.TreeNode.NextSibling.NodeText == "?")
                            {
                                visitInfo.TreeNode.NextSibling.NodeText = "";
                                visitInfo.TreeNode.NextSibling.EvaluatedNodeText = "";
                            }
                        }
                    }
                }
                visitInfo = iter.Next();
            }
        }

        private void PrintTree(RichTextTreeNode node)
        {
            RichTextTreeNode childNode;

            for (childNode = node.Children.First; childNode != null; childNode = childNode.NextSibling)
            {
                
            }
        }

        /// <summary>
        /// Copies the node text without the "HYPERLINK " prefix into its evaluated text and appends
        /// the node as a token. Nodes without the prefix are left alone, and false is returned.
        /// </summary>
        private Boolean ProcessHyperLinks(RichTextTreeNode nodeToProcess)
        {
            if (nodeToProcess.NodeText.StartsWith("HYPERLINK"))
            {
                nodeToProcess.EvaluatedNodeText = nodeToProcess.NodeText.Replace("HYPERLINK ", "");
                _textTokens.Add(nodeToProcess);
                return true;
            }
            return false;
            
        }

        /// <summary>
        /// Returning false lets ReadTokens apply its own group and binary-data handling to every
        /// node.
        /// </summary>
        public Boolean ProcessGroupNode(RichTextTreeNode node)
        {
            return false;
        }

        public void ReadTokens()
        {
            try
            {

                RichTextTreeNode node;
                TreeNodeIterator iter;
                TreeNodeVisitInfo visitInfo;

                node = _rootNode;
                _textTokens.Clear();
                iter = new TreeNodeIterator(node);
                

                visitInfo = iter.Next();
                while (visitInfo != null)
                {

                    if (!ProcessGroupNode(visitInfo.TreeNode))
                    {
                        if (visitInfo.TreeNode.NodeType == RichTextNodeType.Group)
                        {
                            if (visitInfo.VisitCount == 1)
                            {
                                // On a group's first visit, an ignorable group adds only the first
                                // picture inside it, as a one-space token, and its children are
                                // then skipped. Other groups are descended normally.
                                if (RichTextUtilility.TextTokenGet_CanIgnoreGroup(visitInfo.TreeNode))
                                {
                                    RichTextTreeNode pictNode = FindPictureInSubtrees(visitInfo.TreeNode);
                                    if (pictNode != null)
                                    {
                                        pictNode.EvaluatedNodeText = " ";
                                        _textTokens.Add(pictNode);
                                    }

                                    iter.SkipChildren();
                                }
                            }
                        }
                        else if (visitInfo.TreeNode.NodeType == RichTextNodeType.BinaryDataNode)
                        {
                            // Pictures and embedded objects stored as binary data each count as
                            // one space in the document text, so character indexes stay in step
                            // with them.
                            if (visitInfo.TreeNode.NodeText.StartsWith("\\pict"))
                            {
                                visitInfo.TreeNode.EvaluatedNodeText = " ";
                                _textTokens.Add(visitInfo.TreeNode);
                            }
                            else if (visitInfo.TreeNode.NodeText.StartsWith("\\object"))
                            {
                                visitInfo.TreeNode.EvaluatedNodeText = " ";
                                _textTokens.Add(visitInfo.TreeNode);
                            }
                        }
                    }

                    // This check also runs for nodes handled above. A node whose evaluated type is
                    // Text is added only when its own type is Text, Control or SpecialCharacter.
                    if (visitInfo.TreeNode.EvaluatedNodeType == RichTextNodeType.Text)
                    {
                        if (visitInfo.TreeNode.NodeType == RichTextNodeType.Text)
                        {
                            _textTokens.Add(visitInfo.TreeNode);
                        }
                        else if (visitInfo.TreeNode.NodeType == RichTextNodeType.Control)
                        {
                            _textTokens.Add(visitInfo.TreeNode);
                        }
                        else if (visitInfo.TreeNode.NodeType == RichTextNodeType.SpecialCharacter)
                        {
                            _textTokens.Add(visitInfo.TreeNode);
                        }
                    }
                    else if (visitInfo.TreeNode.EvaluatedNodeType == RichTextNodeType.Control)
                    {
                        // A wide-character control word becomes a SpecialCharacter token holding
                        // the character from SplCharFromRtfTag. Anything past its fourth character
                        // goes into a new text node placed after it and added as the next token,
                        // so that text stays in order.
                        if (RichTextUtilility.IsWideChar(visitInfo.TreeNode.NodeText))
                        {
                            String strSplChar = RichTextUtilility.SplCharFromRtfTag(visitInfo.TreeNode.NodeText.Trim()).ToString();
                            visitInfo.TreeNode.EvaluatedNodeText = strSplChar;
                            visitInfo.TreeNode.EvaluatedNodeType = RichTextNodeType.Text;
                            visitInfo.TreeNode.NodeType = RichTextNodeType.SpecialCharacter;
                            _textTokens.Add(visitInfo.TreeNode);
                            if (visitInfo.TreeNode.NodeText.Length > 4)
                            {

                             
                                String strExtra = visitInfo.TreeNode.NodeText.Substring(4);
                                RichTextTreeNode nodeExtraHigh = new RichTextTreeNode(RichTextNodeType.Text, strExtra);
                                visitInfo.TreeNode.AddAfter(nodeExtraHigh);
                                _textTokens.Add(nodeExtraHigh);
                            }
                        }
                        else if (RichTextUtilility.IsUnicodeChar(visitInfo.TreeNode.NodeText))
                        {

                            // Unicode Character
                            char chUniChar = RichTextUtilility.GetUnicodeValue(visitInfo.TreeNode.NodeText);

                            visitInfo.TreeNode.EvaluatedNodeText = chUniChar.ToString();
                            visitInfo.TreeNode.EvaluatedNodeType = RichTextNodeType.Text;
                            _textTokens.Add(visitInfo.TreeNode);

                            if (visitInfo.TreeNode.NextSibling != null)
                            {

                                if (visitInfo.TreeNode.NextSibling.NodeText == "?")
                                {
                                    visitInfo.TreeNode.NextSibling.NodeText = "";
                                    visitInfo.TreeNode.NextSibling.EvaluatedNodeText = "";
                                }
                            }
                        }


                    }
                    visitInfo = iter.Next();
                }

                // With no tokens, the end of document falls back to the node GetDocAreaEndNode
                // finds.
                if (_textTokens.Count > 0)
                    _nodeEoD = _textTokens[_textTokens.Count-1]; 
                else
                    _nodeEoD = this.GetDocAreaEndNode();

                if (_bAdjustTokens)
                    AdjustTokens();
            }
            catch (Exception excp)
            {
                // Errors are logged, not thrown. The list keeps the tokens gathered before the
                // failure, and the end-of-document and adjust steps are skipped.
                VRLog.Output(VRLog.LogType.Error, "RichTextDocumentTokens", "ReadTokens", excp.Message);
            }
        }

        /// <summary>
        /// Searches the joined document text from nStartIndexOfSearch and, on a hit, locates the
        /// token and offset of the first and last matched characters: "hello" found at 7 locates
        /// indexes 7 and 11. On a miss, both ref arguments keep their values.
        /// </summary>
        public void SearchTextTokenEx(int nStartIndexOfSearch,String strTextToFind,ref TokenLocateResult locStart, ref TokenLocateResult locEnd)
        {

            int nIndex = this.GetDocumentText().IndexOf(strTextToFind,nStartIndexOfSearch);

            if (nIndex >= 0)
            {
                int nIndexEnd = nIndex + strTextToFind.Length - 1;
 
                locStart = LocateTokenByCharIndex(nIndex);
                locEnd = LocateTokenByCharIndex(nIndexEnd);
            }
        }
        /// <summary>
        /// Checks that nStartIndex falls in some token, then scans all tokens from the first.
        /// Returns the first token whose evaluated text contains the whole string, with the offset
        /// there. A match spread over two tokens is not found, and (-1, -1) is returned when
        /// nothing matches.
        /// </summary>
        public TokenLocateResult SearchTextToken(int nStartIndex,String strTextToFind,SearchDirection eDirection)
        {

            TokenLocateResult locStart, locResult;
            RichTextTreeNode node;

            locResult = new TokenLocateResult(-1, -1);
            locStart = LocateTokenByCharIndex(nStartIndex);
            if (locStart.TokenIndex != -1)
            {
                node = _textTokens[locStart.TokenIndex];
                for (int nIndex = 0; nIndex < _textTokens.Count; nIndex++)
                {
                    String strText = _textTokens[nIndex].EvaluatedNodeText;
                    if (strText.Contains(strTextToFind))
                    {
                        int nTextOffset = strText.IndexOf(strTextToFind);
                        locResult = new TokenLocateResult(nIndex, nTextOffset);
                        break;
                    }
                }
            }

            return locResult;

        }

        /// <summary>
        /// Starts at the token node holding nStartIndex and walks its tree siblings in the given
        /// direction, matching against GroupTitle for groups and raw NodeText otherwise. The result
        /// keeps the starting token's index with the offset from the matching node. It is null, not
        /// (-1, -1), when nothing matches.
        /// </summary>
        public TokenLocateResult Search(int nStartIndex, String strTextToFind, SearchDirection eDirection)
        {

            TokenLocateResult locStart;
            TokenLocateResult locResult = null;
            RichTextTreeNode node;
            String strText;
            locStart = LocateTokenByCharIndex(nStartIndex);
            if (locStart.TokenIndex != -1)
            {
                node = _textTokens[locStart.TokenIndex];
                while (node != null)
                {
                    if (node.NodeType == RichTextNodeType.Group)
                        strText = node.GroupTitle;
                    else
                        strText = node.NodeText;

                    if (strText.Contains(strTextToFind))
                    {
                        int nOffset = strText.IndexOf(strTextToFind);
                        locResult = new TokenLocateResult(locStart.TokenIndex, nOffset);
                        break;
                    }
                       
                    if (eDirection == SearchDirection.Backward)
                        node = node.PreviousSibling;
                    else if(eDirection == SearchDirection.Forward)
                        node=node.NextSibling;

                }
            }

            return locResult;
        }
        /// <summary>
        /// Given the character index of a text in document text; we locate the 
        /// corresponding node and the offset in the node.
        /// </summary>

        public TokenLocateResult LocateTokenByCharIndex(int nCharIndex)
        {
            // Walks tokens while tracking each one's running start. For tokens "ab", "" and "cde",
            // index 3 misses 0..1, passes the empty token (end 1 below start 2) and lands in 2..4
            // at offset 1. Empty tokens never match, and an index that is negative or at or past
            // the text length yields (-1, -1).
            int nTokenIndex = -1,nOffset = -1,nTokenCharStart = 0;

             
            for (int nToken = 0; nToken < _textTokens.Count; nToken++)
            {
                RichTextTreeNode autoNode  = _textTokens[nToken];

                String tempStr = autoNode.EvaluatedNodeText;
                int autoStart = nTokenCharStart;
                int autoEnd = (nTokenCharStart + tempStr.Length) - 1;


                if ((nCharIndex >= autoStart) && (nCharIndex <= autoEnd))
                {
                    nTokenIndex = nToken;
                    nOffset = nCharIndex - nTokenCharStart;
                    break;
                }
                nTokenCharStart+= tempStr.Length;
                
            }
            return new TokenLocateResult(nTokenIndex, nOffset);
        }


        /// <summary>
        /// Deletes the tokens between two located tokens, inclusive, with the flags choosing
        /// whether the end tokens themselves go: first at 2 and last at 5 with both flags false
        /// removes 3 and 4. Each node is detached from its parent as well as dropped from the list.
        /// </summary>
        public void DeleteTokenRange(TokenLocateResult tokenFirst, TokenLocateResult tokenLast,bool bDeleteFirst,bool bDeleteLast)
        {
            
            int nIndexStart = (bDeleteFirst) ? tokenFirst.TokenIndex : tokenFirst.TokenIndex + 1;
            int nIndexTo = (bDeleteLast) ? tokenLast.TokenIndex : tokenLast.TokenIndex - 1;
            // Nodes are collected before any removal because removing from _textTokens would shift
            // the indexes being walked.
            System.Collections.ArrayList lstNodesToRemove = new System.Collections.ArrayList();

            for (int nIndex = nIndexStart; nIndex <= nIndexTo; nIndex++)
            {
                lstNodesToRemove.Add(_textTokens[nIndex]);
            }

            for (int nIndex = 0; nIndex < lstNodesToRemove.Count; nIndex++)
            {
                RichTextTreeNode node = (RichTextTreeNode) lstNodesToRemove[nIndex];
                node.LeaveParent();
                _textTokens.Remove(node);
            }
        }

        /// <summary>
        /// Deletes a run of tree siblings from nodeFirst up to nodeLast, removing each from its
        /// parent and, if present, from the token list. If nodeLast is never reached, the run
        /// continues to the last sibling.
        /// </summary>
        private void DeleteNodeRange(RichTextTreeNode nodeStart, RichTextTreeNode nodeEnd,bool bDeleteFirst,bool bDeleteLast)
        {
            RichTextTreeNode nodeIter;
            RichTextTreeNode nodeFirst, nodeLast;
            System.Collections.ArrayList lstNodesToRemove = new System.Collections.ArrayList();

            if (bDeleteFirst)
                nodeFirst = nodeStart;
            else
                nodeFirst = nodeStart.NextSibling;

            if (bDeleteLast)
                nodeLast = nodeEnd;
            else
                nodeLast = nodeEnd.PreviousSibling;

            for (nodeIter = nodeFirst; nodeIter != null; nodeIter = nodeIter.NextSibling)
            {

                lstNodesToRemove.Add(nodeIter);
                if (nodeIter == nodeLast)
                    break;
            }

            for (int nIndex = 0; nIndex < lstNodesToRemove.Count; nIndex++)
            {
                RichTextTreeNode node = (RichTextTreeNode) lstNodesToRemove[nIndex];
                node.LeaveParent();
                _textTokens.Remove(node);
            }
        }

        public int Count
        {
            get
            {
                return _textTokens.Count;
            }
        }

        /// <summary>
        /// End marker set by ReadTokens; writable so callers can move it.
        /// </summary>
        internal RichTextTreeNode EndOfDocument
        {
            get
            {
                return _nodeEoD;
            }
            set
            {
                _nodeEoD = value;
            }
        }
    }
}
