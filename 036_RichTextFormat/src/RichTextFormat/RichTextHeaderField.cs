/*
 * Pulls header and footer groups, the stylesheet group and page-layout tags such as \titlepg out
 * of a copy of a source document, and later splices them into a destination document. ExtractFrom
 * must run before MergeTo, because MergeTo reads the node list and the font and color tables that
 * ExtractFrom stores. MergeTo renumbers the source font table and every font switch in the spliced
 * groups by one fixed offset, and shifts color switches by the destination's color count. It also
 * makes sure the destination has font and color table groups and appends the source tables to
 * them.
 */
using System;
using System.Collections.Generic;

namespace RichTextFormat
{
	public class RichTextHeaderField : DestinationField
	{
		#region Class Member Declarations

		private RichTextTreeNode _headerNode;
		/// <summary>
		/// Holds the groups and tag nodes that CollectAllHeaders gathers, in tree-walk order.
		/// MergeTo inserts them in this same order.
		/// </summary>
		private List<RichTextTreeNode> _nodes;
		private List<RichTextTreeNode> _colorSwitches;
		private List<RichTextTreeNode> _fontSwitches;

		private RichTextColorTable _inputColorTable;
		private RichTextFontTable _inputFontTable;

		/// <summary>
		/// This offset is added to every source font number so that merged fonts land far above the
		/// destination's own numbers. For example, \f2 becomes \f100002 in both the font table and
		/// the spliced groups.
		/// </summary>
		private const int FontIndexOffset = 100000;

		/// <summary>
		/// Counts only the header and footer groups found, not the stylesheet or page-layout nodes
		/// that also go into _nodes.
		/// </summary>
		private int _nCount = 0;

		#endregion

		public RichTextHeaderField() 
		{
			_nodes = new List<RichTextTreeNode>();
		}

		public int Count
		{
			get
			{
				return _nCount;
			}
		}

		#region Private Methods

		private bool IsColorTable(RichTextTreeNode nodeToCheck)
		{
			return false;
		}

		private bool IsFontSwitch(RichTextTreeNode nodeToCheck)
		{
			int tempValue = 0;
			
			// The text after removing every \f must parse as an integer. \f3 qualifies, and so
			// does \f3 with a trailing space, because int.TryParse accepts surrounding white
			// space. \fs24 and \fonttbl do not qualify.
			if( nodeToCheck.NodeText.StartsWith("\\f") && 
				int.TryParse(nodeToCheck.NodeText.Replace("\\f", ""), out tempValue) == true )
			{
				return true;
			}

			return false;
		}

		private bool IsColorSwitch(RichTextTreeNode nodeToCheck)
		{
			int tempValue = 0;
			// The same test applies to \cf, so \cf2 qualifies.
			if( nodeToCheck.NodeText.StartsWith("\\cf") && 
				int.TryParse(nodeToCheck.NodeText.Replace("\\cf", ""), out tempValue) == true )
			{
				return true;
			}

			return false;
		}

		private bool IsParagraphBorder(RichTextTreeNode nodeToCheck)
		{
			int tempValue =0;
			// Matches border color words such as \brdrcf5, whose number UpdateColorIndices shifts
			// just like a \cf number.
			if( nodeToCheck.NodeText.StartsWith("\\brdrcf") && 
                int.TryParse(nodeToCheck.NodeText.Replace("\\brdrcf", ""), out tempValue) == true )
			{
				return true;
			}

			return false;
		}

		private int GetColorIndex(RichTextTreeNode colorNode)
		{
			int retVal = 0;
			// Returns the number after \cf, or 0 when the text does not start with \cf or does not
			// parse, since TryParse leaves 0 in its out value on failure.
			if( colorNode.NodeText.StartsWith("\\cf") )
			{
				int tempValue;
				int.TryParse(colorNode.NodeText.Replace("\\cf", ""), out tempValue);
				retVal = tempValue;
			}

			return retVal;
		}

		private int GetParaBorderColorIndex(RichTextTreeNode colorNode)
		{
			int nColorIndex = 0;
			if( colorNode.NodeText.StartsWith("\\brdrcf") )
			{
				int nTempValue;
				int.TryParse(colorNode.NodeText.Replace("\\brdrcf", ""), out nTempValue);
				nColorIndex = nTempValue;
			}

			return nColorIndex;
		}

		private int GetFontIndex(RichTextTreeNode fontNode)
		{
			int retVal = 0;
			
			// Uses the same rule for \f. Callers test IsFontSwitch first, because for \fs24 this
			// method would return 0.
			if( fontNode.NodeText.StartsWith("\\f") )
			{
				int tempValue;
				int.TryParse(fontNode.NodeText.Replace("\\f", ""), out tempValue);
				retVal = tempValue;
			}

			return retVal;
		}

		private void UpdateSwitches(int colorOffset, int fontOffset)
		{
		}

		private bool IsHeaderNode(RichTextTreeNode nodeToCheck)
		{
            // Matches exact words after trimming, so \headery and \footery fall through to
            // IsSupportingTag. Footer words are collected here too.
            if (nodeToCheck.NodeText.Trim() == "\\header")
                return true;

            if (nodeToCheck.NodeText.Trim() == "\\footer")
                return true;

            if (nodeToCheck.NodeText.Trim() == "\\headerl")
                return true;

            if (nodeToCheck.NodeText.Trim() == "\\headerr")
                return true;

            if (nodeToCheck.NodeText.Trim() == "\\headerf")
                return true;

            if (nodeToCheck.NodeText.Trim() == "\\footerl")
                return true;

            if (nodeToCheck.NodeText.Trim() == "\\footerr")
                return true;

            if (nodeToCheck.NodeText.Trim() == "\\footerf")
                return true;

            return false;
        }

        private bool IsStylesheetNode(RichTextTreeNode nodeToCheck)
        {
            if (nodeToCheck.NodeText.Trim() == "\\stylesheet")
                return true;

            return false;
		}

		private void CollectColorSwitches(RichTextTreeNode nodeRoot)
		{
			TreeNodeVisitInfo currentNode;
			TreeNodeIterator iterator = new TreeNodeIterator(nodeRoot);
			currentNode = iterator.Next();

			// Clears _nodes, which is the list CollectAllHeaders fills, so calling this after
			// collection discards the collected groups.
			_nodes.Clear();
			while( currentNode != null )
			{
                if (IsColorSwitch(currentNode.TreeNode))
                {
                    _colorSwitches.Add(currentNode.TreeNode);
                }

                currentNode = iterator.Next();
            }
        }

        private void CollectFontSwitches(RichTextTreeNode nodeRoot)
        {
            TreeNodeVisitInfo currentNode;
            TreeNodeIterator iterator = new TreeNodeIterator(nodeRoot);
            currentNode = iterator.Next();

            // This also clears _nodes, the same as in CollectColorSwitches.
            _nodes.Clear();
            while (currentNode != null)
            {
                if (IsFontSwitch(currentNode.TreeNode))
                {
                    _fontSwitches.Add(currentNode.TreeNode);
                }

                currentNode = iterator.Next();
            }
        }

        private bool IsSupportingTag(RichTextTreeNode nodeToCheck)
        {
            // \titlepg and \facingp match anywhere in the text, while \headery and \footery must
            // begin the trimmed text, so \headery720 matches.
            if (nodeToCheck.NodeText.Contains("\\titlepg"))
                return true;

            if (nodeToCheck.NodeText.Contains("\\facingp"))
                return true;

            if (nodeToCheck.NodeText.Trim().StartsWith("\\headery"))
                return true;
            
            if (nodeToCheck.NodeText.Trim().StartsWith("\\footery"))
                return true;
            
            return false;
        }

        private void CollectAllHeaders(RichTextTreeNode rootNode)
        {
            // Both the count and the list are reset, so each call reflects only rootNode.
            _nCount = 0;
            TreeNodeVisitInfo currentNode;
            TreeNodeIterator iterator = new TreeNodeIterator(rootNode);
            currentNode = iterator.Next();

            _nodes.Clear();
            while (currentNode != null)
            {
                // For a header or footer word the whole enclosing group is kept, for a stylesheet
                // word its group is kept, and for a page-layout tag only that node is kept.
                if (IsHeaderNode(currentNode.TreeNode))
                {
                    RichTextTreeNode pParentNode = currentNode.TreeNode.Parent;
                    _nodes.Add(pParentNode);
                    _nCount++;
                }
                else if (IsSupportingTag(currentNode.TreeNode))
                {
                    _nodes.Add(currentNode.TreeNode);
                }
                else if (IsStylesheetNode(currentNode.TreeNode))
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
            // Collection runs on the copy that RichTextDocument.Copy returns, and the tables kept
            // for MergeTo are that copy's tables.
            RichTextDocument doc = RichTextDocument.Copy(document);
            CollectAllHeaders(doc.RootNode);

            _inputColorTable = doc.ColorTable;
            _inputFontTable = doc.FontTable;
        }

        private void MergeFontTable(RichTextDocument destDocument)
        {
            destDocument.FontTable.Append(_inputFontTable);
        }

        private void MergeColorTable(RichTextDocument destDocument)
        {
            destDocument.ColorTable.Append(_inputColorTable);
        }

		private string GetTrailingWhiteSpaces(string strText)
		{
			// Returns the white space at the end of strText. For \f3 followed by a space, the core
			// trims to \f3 of length 3, so Substring(3, 1) yields the single space. Renumbering
			// keeps this space so that following text starting with a digit is not read as part of
			// the new number.
			string strTemp = strText.TrimStart();
			string strResult = strTemp.TrimEnd();
			return strTemp.Substring(strResult.Length, strTemp.Length - strResult.Length);
		}

		private void UpdateFontIndices(RichTextTreeNode rootNode, int globalOffset)
		{
			TreeNodeVisitInfo currentNode;
			TreeNodeIterator iterator = new TreeNodeIterator(rootNode);
			currentNode = iterator.Next();

			// Every font switch in the walk from rootNode becomes its number plus the offset.
			// Trailing white space is kept, and leading white space is dropped.
			int offset = globalOffset;
			while (currentNode != null)
			{
				if (IsFontSwitch(currentNode.TreeNode))
				{
					int originalId = GetFontIndex(currentNode.TreeNode);
					string spaces = GetTrailingWhiteSpaces(currentNode.TreeNode.NodeText);
					currentNode.TreeNode.NodeText = "\\f" + (originalId + offset) + spaces;
				}

				currentNode = iterator.Next();
			}
		}

		private void UpdateColorIndices(RichTextTreeNode rootNode, RichTextDocument destDocument)
		{
			TreeNodeVisitInfo currentNode;
			TreeNodeIterator iterator = new TreeNodeIterator(rootNode);
			currentNode = iterator.Next(); 

            int offset = 0;
			// With 3 destination colors, \cf1 becomes \cf4 and \brdrcf0 becomes \brdrcf3. The
			// count is read on each call, and MergeTo appends the source colors only after all
			// calls, so that append cannot alter these offsets.
			offset = destDocument.ColorTable.Colors.Count;
			while (currentNode != null)
			{
				if (IsColorSwitch(currentNode.TreeNode))
				{
					int originalIndex = GetColorIndex(currentNode.TreeNode);
					string spaces = GetTrailingWhiteSpaces(currentNode.TreeNode.NodeText);
					currentNode.TreeNode.NodeText = "\\cf" + (originalIndex + offset) + spaces;
				}
				else if (IsParagraphBorder(currentNode.TreeNode))
				{
					int  originalIndex = GetParaBorderColorIndex(currentNode.TreeNode);
                    string spaces = GetTrailingWhiteSpaces(currentNode.TreeNode.NodeText);
                    currentNode.TreeNode.NodeText = "\\brdrcf" + (originalIndex + offset) + spaces;
				}

				currentNode = iterator.Next();
			}
		}

		/// <summary>
		/// This method is used to add a color table on the document if an existing one is not there.
		/// </summary>
		/// <returns>The new color table node</returns>
		private RichTextTreeNode PrepareColorTableNodes()
		{
			// Builds {\colortbl;}, in which the lone semicolon ends one empty entry that RTF uses
			// for the default color.
			RichTextTreeNode colorTbl = new RichTextTreeNode( RichTextNodeType.Group, "" );
			colorTbl.Children.AddLast(new RichTextTreeNode(RichTextNodeType.Control, "\\colortbl"));
			colorTbl.Children.AddLast(new RichTextTreeNode(RichTextNodeType.Text, ";"));

			return colorTbl;
		}

		/// <summary>
		/// This method returns the first node index,
		/// the content that follows this node will be placed after the header content.
		/// </summary>
		private RichTextTreeNode GetInsertionPoint(RichTextDocument document)
		{
            // MergeTo inserts after this node: the first \pard, or, in a destination without one,
            // its color table or else its font table group, which come before the text.
            return document.FindNode("\\pard", RichTextNodeType.Control) ?? document.ColorTable.ColorTableRoot ?? document.FontTable.FontTableRoot;
        }

        private RichTextTreeNode PrepareDestFontTable(int nOffset)
        {
            // Renumbers the source font table in place and returns its group, or returns null when
            // the source has no font table. The group must have at least one child.
            RichTextTreeNode destFontTable = _inputFontTable.FontTableRoot;
            if (destFontTable == null)
                return null;

            // The first child is detached so that the Append in MergeFontTable moves only the
            // remaining children.
            destFontTable.Children.First.LeaveParent();

            TreeNodeVisitInfo currentNode;
            TreeNodeIterator iterator = new TreeNodeIterator(destFontTable);
            currentNode = iterator.Next();

            while (currentNode != null)
            {
                if (IsFontSwitch(currentNode.TreeNode))
                {
                    int originalId = GetFontIndex(currentNode.TreeNode);
                    // Unlike UpdateFontIndices, this drops trailing white space, so \f0 followed
                    // by a space becomes \f100000.
                    currentNode.TreeNode.NodeText = "\\f" + (originalId + nOffset);
                }

                currentNode = iterator.Next();
            }

            return destFontTable;
        }

        /// <summary>
        /// This method determines appropriately whether we should insert a font table or not,
        /// based on whether there is already a font table or not.
        /// </summary>
        /// <param name="document">destination document where header should be inserted.</param>
        public override void MergeTo(RichTextDocument document)
        {
            // The anchor is taken before any table group is created below, so a group added here
            // is never chosen as the anchor.
            RichTextTreeNode insertionPoint = GetInsertionPoint(document);

            // Uses the same offset that UpdateFontIndices applies to the spliced groups, so a
            // switch and its table entry still match: \f2 becomes \f100002 in both places. MergeTo
            // relies on the in-place change, not on the returned group.
            PrepareDestFontTable(FontIndexOffset);

            if (_inputFontTable.FontTableRoot != null)
            {
                if (document.FontTable.FontTableRoot == null)
                {
                    // When the destination has no font table, a {\fonttbl} group is placed as the
                    // next sibling of the group that holds \deff0. Without \deff0 nothing is
                    // placed, and the Append in MergeFontTable then creates a root group outside
                    // the document tree.
                    RichTextTreeNode defaultFontNode = document.FindNode("\\deff0", RichTextNodeType.Control);
                    if (defaultFontNode != null)
                    {
                        defaultFontNode = defaultFontNode.Parent;
                        RichTextTreeNode fontTableGroupNode = new RichTextTreeNode(RichTextNodeType.Group, "");
                        fontTableGroupNode.Children.AddLast(new RichTextTreeNode(RichTextNodeType.Control, "\\fonttbl"));
                        defaultFontNode.AddAfter(fontTableGroupNode);
                        document.FontTable.FontTableRoot = fontTableGroupNode;
                    }
                }

                MergeFontTable(document);
            }

            if (_inputColorTable.ColorTableRoot != null)
            {
                if (document.ColorTable.ColorTableRoot == null)
                {
                    // Needs a \fonttbl control node somewhere in the destination. This step runs
                    // after the font step so that a group created there can serve as the anchor,
                    // and the new {\colortbl;} goes right after that font table group.
                    RichTextTreeNode fontTableNode = document.FindNode("\\fonttbl", RichTextNodeType.Control).Parent;
                    RichTextTreeNode colorTblNode = PrepareColorTableNodes();
                    fontTableNode.AddAfter(colorTblNode);
                    document.ColorTable.ColorTableRoot = colorTblNode;
                }
            }

			for( int nIndex = 0; nIndex < _nodes.Count; nIndex++)
			{
				// Each node goes after the one inserted before it, so the collected order is kept:
				// nodes H, S and F placed after \pard give \pard H S F. Renumbering runs on each
				// node once it is in the destination.
				insertionPoint.AddAfter(_nodes[nIndex]);
				insertionPoint = _nodes[nIndex];

				UpdateColorIndices(insertionPoint, document);
				UpdateFontIndices(insertionPoint, FontIndexOffset);
			}

			// The color table is appended last, so the color counts read during renumbering are
			// the destination's own.
			if (_inputColorTable.ColorTableRoot != null)
			{
				MergeColorTable(document);
			}
		}

        #endregion
    }
}
