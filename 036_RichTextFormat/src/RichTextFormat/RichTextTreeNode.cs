/*
 * Represents a node of the parsed rich-text tree. Each node keeps its raw RTF text and type, plus
 * an evaluated text and type that give its plain-text meaning; for example, \par evaluates to a
 * newline of type Text. Children sit in a RichTextTreeNodeCollection, which writes the Parent and
 * sibling links of the nodes it holds. Setting NodeText recomputes the evaluated pair, while
 * setting EvaluatedNodeText changes only the evaluated text.
 */
using System;
using System.Collections.Generic;


namespace RichTextFormat
{
    public class RichTextTreeNode : ICloneable
    {
        #region Class Member Declarations

        // Pointers
		protected RichTextTreeNodeCollection _tncChildren;

		// Attributes
		protected RichTextNodeType _eNodeType;
		/// <summary>
		/// EvalNodeText writes this as a side effect, so it can differ from _eNodeType.
		/// </summary>
		protected RichTextNodeType _eNodeEvalType;
		protected string _strNodeText;
		protected string _strNodeEvalText;
		protected RichTextTreeNode _parentNode;

		// Links
		protected RichTextTreeNode _pNextSibling;
		protected RichTextTreeNode _pPrevSibling;

		// Tag
		protected object _objTag;

		#endregion

		public RichTextTreeNode(RichTextNodeType type, string strContent)
        {
            _eNodeType = type;
            // The raw type is set here before EvalNodeText runs, because that call overwrites it
            // for recognised words. Unlike the NodeText setter, the constructor does not apply
            // FilterNodeText.
            _eNodeEvalType = type;
            _strNodeText = strContent;
            _strNodeEvalText = EvalNodeText(strContent);
            _tncChildren = new RichTextTreeNodeCollection(this);
        }

        public object Clone()
        {
            // Copies both texts and both types, including an evaluated text that was set directly,
            // for example by Split. Children, parent, siblings and Tag are not copied, so the copy
            // is detached.
            RichTextTreeNode copy = new RichTextTreeNode(this.NodeType, this.NodeText);
			copy._strNodeText = this._strNodeText;
			copy._strNodeEvalText = this._strNodeEvalText;
			copy._eNodeType = this._eNodeType;
			copy._eNodeEvalType = this._eNodeEvalType;

			return copy;
        }

        public object CloneBranch()
        {
			return null;
        }

        private void CloneBranchRecursive()
        {
        }

        public RichTextTreeNode FindChildNodeByText(string strTextToFind)
        {
			return FindChildNodeByText(strTextToFind, 0);
        }

		public RichTextTreeNode FindChildNode(string strTextToFind)
		{
			return _FindChild(strTextToFind, this);
		}

		public RichTextTreeNode _FindChild(string strTextToFind, RichTextTreeNode nodeRoot)
		{
			RichTextTreeNode pNode = null;

			// Runs a depth-first search for the first node whose raw text contains strTextToFind.
			// nodeRoot itself is tested first, so FindChildNode can return this node. Because it
			// is a substring match, searching for \f also finds \fonttbl.
			if( nodeRoot.NodeText.Contains(strTextToFind) == true)
			{
				return nodeRoot;
			}

			// Each child is fetched with GetAt, which walks from the head of the list every time.
			for ( int nIndex = 0; nIndex < nodeRoot.Children.Count; nIndex++)
			{
				pNode = _FindChild(strTextToFind, nodeRoot.Children.GetAt(nIndex));

				if(pNode != null)
					break;
			}

			return pNode;
		}
		
		public bool Split(int nOffset)
		{
			// Valid offsets run from 0 to the evaluated length minus one. Splitting Hello at 2
			// leaves He here and adds a following sibling whose raw text is llo. This node's
			// NodeText is not changed, and the node needs a parent for AddAfter.
			if( nOffset < 0 || nOffset > (this.EvaluatedNodeText.Length - 1) )
				return false;
			
			string firstPart = this.EvaluatedNodeText.Remove(nOffset);
			string restPart = this.EvaluatedNodeText.Substring(nOffset, this.EvaluatedNodeText.Length - nOffset);
			this.EvaluatedNodeText = firstPart;
			RichTextTreeNode newNode = new RichTextTreeNode(this.NodeType, restPart);
			AddAfter(newNode);
			
			return true;
		}

		public void LeaveParent()
		{
			// This node needs a parent. Removal through the parent's collection also clears this
			// node's sibling links.
			this.Parent.RemoveChild(this);
		}

        public RichTextTreeNode FindChildNodeByText(string strTextToFind, int nDisp)
        {
            RichTextTreeNode pFoundNode = null;
            // Only direct children are scanned. Trimmed text must match exactly, and the first
            // match or null is returned.
            for (RichTextTreeNode pCurrentChild = this.Children.First; pCurrentChild != null; pCurrentChild = pCurrentChild.NextSibling)
            {
				if( pCurrentChild.NodeText.Trim() == strTextToFind )
                {
                    pFoundNode = pCurrentChild;
                    break;
                }
            }

            return pFoundNode;
        }

        public void AppendChild(RichTextTreeNode childNode)
        {
            this._tncChildren.AddLast(childNode);
            childNode.Parent = this;
        }

        public void AddAfter(RichTextTreeNode nodeToAdd)
        {
            if (nodeToAdd == null)
                return;

            // Inserts nodeToAdd as this node's next sibling; this node must have a parent.
            // nodeToAdd is not first removed from any list it is already in.
            Parent._tncChildren.AddAfter(this, nodeToAdd);
        }

        public void RemoveChild(RichTextTreeNode nodeToRemove)
        {
            if (nodeToRemove == null)
                return;

            this._tncChildren.Remove(nodeToRemove);
            nodeToRemove.Parent = null;
        }
		
		public RichTextTreeNodeCollection Children
		{
			get 
			{ 
				return _tncChildren; 
			}
		}
		
		public RichTextNodeType EvaluatedNodeType
		{
			get
			{
				return _eNodeEvalType;
			}
			set
			{
				_eNodeEvalType = value;
			}
		}
		
        private string EvalNodeText(string strNodeText)
        {
			// \par, \line, \tab and \rquote are checked before RichTextUtilility's tests. Anything
			// else keeps its untrimmed text and raw type; for example, \tab with a trailing space
			// evaluates to a tab character of type Text.
			string strTemp = strNodeText.Trim();
			string strRetVal = "";

			if( strTemp == "\\par" )
			{
				strRetVal = "\n";
				_eNodeEvalType = RichTextNodeType.Text;
			}
			else if( strTemp == "\\line" )
			{
				strRetVal = "\n";
				_eNodeEvalType = RichTextNodeType.Text;
			}
			else if( strTemp == "\\tab" )
			{
				strRetVal = "\t";
				_eNodeEvalType = RichTextNodeType.Text;
			}
			else if( strTemp == "\\rquote" )
			{
				strRetVal = "'";
				_eNodeEvalType = RichTextNodeType.Text;
			}
            else if (RichTextUtilility.IsWideChar(strTemp))
            {
				strRetVal = strNodeText;
				_eNodeEvalType = RichTextNodeType.Control;
            }
			else if( RichTextUtilility.IsSpecialCharControlWord(strTemp) )
			{
				strRetVal = RichTextUtilility.ConvertSpecialCharControlWordToText(strTemp);
				_eNodeEvalType = RichTextNodeType.Text;
			}
			else
			{
				strRetVal = strNodeText;
				_eNodeEvalType = _eNodeType;
			}

			return strRetVal;
        }

        private string FilterNodeText(string strNodeText)
        {
            // Only the exact Environment.NewLine sequence is removed, and only from text starting
            // with \par, which includes \pard.
            return strNodeText.StartsWith("\\par") ? strNodeText.Replace(Environment.NewLine, "") : strNodeText;
		}
		
		public RichTextNodeType NodeType
		{
			get
			{
				return _eNodeType;
			}
			set
			{
				_eNodeType = value;
			}
		}

		/// <summary>
		/// Gets or sets the next sibling of the current node.
		/// </summary>
		public RichTextTreeNode NextSibling
		{
			get
			{
				return _pNextSibling;
			}
			set
			{
				_pNextSibling = value;
			}
		}

        /// <summary>
        /// Gets or sets the previous sibling of the current node.
        /// </summary>
        public RichTextTreeNode PreviousSibling
        {
            get
            {
                return _pPrevSibling;
            }
            set
            {
                _pPrevSibling = value;
            }
        }
		
		public string GroupTitle
		{
			get
			{
				// Returns the trimmed raw text of the first child, or an empty string when the
				// node has no children.
				if( this.Children.Count > 0 )
					return ((RichTextTreeNode)Children.First).NodeText.Trim();
				else
					return "";
			}
		}

		public string NodeText
		{
			get
			{
				return _strNodeText;
			}
			set
			{
				// Filters and then re-evaluates, so \par followed by the platform newline is
				// stored as \par and evaluates to a newline.
				_strNodeText = FilterNodeText(value);
				_strNodeEvalText = EvalNodeText(_strNodeText);
			}
		}

		public virtual string EvaluatedNodeText
		{
			get
			{
				return _strNodeEvalText;
			}
			set
			{
				// Leaves NodeText and both types unchanged.
				_strNodeEvalText = value;
			}
		}
		
		public RichTextTreeNode Parent
		{
			get
			{
				return _parentNode;
			}
			set
			{
				_parentNode = value;
			}
		}
		
		public object Tag
		{
			get
			{
				return _objTag;
			}
			set
			{
				_objTag = value;
			}
		}
    }
}
