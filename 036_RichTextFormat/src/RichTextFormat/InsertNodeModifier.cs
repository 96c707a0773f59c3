/*
 * Apply reads the index and node from Arguments and asks the document which text token holds that
 * character index. It then picks one of three placements: after the last token, before the token,
 * or after the first part of a split token. Flags live on an inner Modifier. Apply catches any
 * failure, logs it and returns false. Undo detaches the node from its parent.
 */
using System;
using RichTextFormat.Log;

namespace RichTextFormat
{
    /// <summary>
    /// Puts a node into the tree in front of the character at a given index of the document text
    /// (after the last token when the index is past the text), splitting the text token that holds
    /// that character. Arguments are the index and the node. Undo takes the node out again.
    /// </summary>
    public class InsertNodeModifier : IModifier
    {
        /// <summary>
        /// Slots of Arguments, which the document fills before Apply: the character index at 0 and
        /// the node at 1.
        /// </summary>
        private const int NmIdxPosition = 0;
        private const int NmIdxNode = 1;

        private object[] _args;
        private RichTextDocument _richTextDocument;
        /// <summary>
        /// A plain Modifier used only to hold the Flags value.
        /// </summary>
        private IModifier _modFlags;

        public InsertNodeModifier(RichTextDocument richTextDoc)
        {
            _richTextDocument = richTextDoc;
            _modFlags = new Modifier();
        }

        public object[] Arguments
        {
            get
            {
                return _args;
            }
            set
            {
                _args = value;
            }
        }

        public ModifierType Type
        {
            get
            {
                return ModifierType.InsertNode;
            }
        }

        public int Flags
        {
            get
            {
                return _modFlags.Flags;
            }
            set
            {
                _modFlags.Flags = value;
            }
        }

        public bool Apply()
        {
            try
            {
                int nIndex = (int)_args[NmIdxPosition];
                RichTextTreeNode nodeToInsert = (RichTextTreeNode)_args[NmIdxNode];

                TokenLocateResult tokenResult = _richTextDocument.LocateTokenByCharIndex(nIndex);
                // -1 means no token holds the index, as when it is past the text; with no tokens
                // at all, the node follows the document area's end node.
                if (tokenResult.TokenIndex == -1)
                {
                    RichTextTreeNode nodeLast = (_richTextDocument.TextTokens.Count > 0) ?
                        _richTextDocument.TextTokens[_richTextDocument.TextTokens.Count - 1] : _richTextDocument.GetDocAreaEndNode();
                    nodeLast.AddAfter(nodeToInsert);
                    return true;
                }

                RichTextTreeNode node = _richTextDocument.TextTokens[tokenResult.TokenIndex];
                // Offset 0 is the token's first character, so no split is needed. Example: index 7
                // in a token that starts at 5 gives Offset 2; the token is split there and the
                // node goes in front of its third character.
                if (tokenResult.Offset == 0)
                {
                    node.Parent.Children.AddBefore(node, nodeToInsert);
                }
                else
                {
                    node.Split(tokenResult.Offset);
                    node.AddAfter(nodeToInsert);
                }
                return true;
            }
            catch (Exception e)
            {
                VRLog.Output(VRLog.LogType.Error, "InsertNodeModifier", "Apply", e.Message);
                return false;
            }
        }

        public bool Undo()
        {
            RichTextTreeNode nodeInserted = (RichTextTreeNode)_args[NmIdxNode];
            // A node without a parent is not in the tree, as after a failed Apply or an earlier
            // Undo, so nothing is removed.
            if (nodeInserted.Parent == null)
                return false;

            nodeInserted.LeaveParent();
            return true;
        }
    }
}
