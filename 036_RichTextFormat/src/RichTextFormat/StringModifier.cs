using System;
using System.Collections.Generic;
using RichTextFormat.Log;

namespace RichTextFormat
{
    /// <summary>
    /// Inserts a string at a character index of the document text, or deletes a number of
    /// characters from one, and remembers the old text of every token it changed so Undo can put
    /// it back. Arguments are opcode, position, then the string or the count.
    /// </summary>
    public class StringModifier : IModifier
    {
        private const int SmIdxOpCode = 0;
        private const int SmIdxPosition = 1;
        private const int SmIdxValue = 2;

        private object[] _args;
        private RichTextDocument _richTextDocument;
        private IModifier _modFlags;
        private List<RichTextTreeNodeState> _changedNodes = new List<RichTextTreeNodeState>();

        public StringModifier(RichTextDocument richTextDoc)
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
                return ModifierType.ManipulateStrings;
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
            _changedNodes.Clear();
            try
            {
                int nPosition = (int)_args[SmIdxPosition];
                switch ((StringModifierOpCode)_args[SmIdxOpCode])
                {
                    case StringModifierOpCode.InsertString:
                        return InsertString(nPosition, (string)_args[SmIdxValue]);
                    case StringModifierOpCode.DeleteString:
                        return DeleteString(nPosition, (int)_args[SmIdxValue]);
                }
            }
            catch (Exception e)
            {
                VRLog.Output(VRLog.LogType.Error, "StringModifier", "Apply", e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Restores the changed tokens, the last changed first.
        /// </summary>
        public bool Undo()
        {
            for (int nIndex = _changedNodes.Count - 1; nIndex >= 0; nIndex--)
            {
                _changedNodes[nIndex].Node.EvaluatedNodeText = _changedNodes[nIndex].SavedNodeText;
            }
            return true;
        }

        /// <summary>
        /// An index past the text appends to the last token.
        /// </summary>
        private bool InsertString(int nIndex, string strToInsert)
        {
            if (nIndex < 0 || _richTextDocument.TextTokens.Count == 0)
                return false;

            TokenLocateResult tokenResult = _richTextDocument.LocateTokenByCharIndex(nIndex);
            RichTextTreeNode node;
            if (tokenResult.TokenIndex != -1)
            {
                node = _richTextDocument.TextTokens[tokenResult.TokenIndex];
            }
            else
            {
                node = _richTextDocument.TextTokens[_richTextDocument.TextTokens.Count - 1];
                tokenResult.Offset = node.EvaluatedNodeText.Length;
            }

            _changedNodes.Add(new RichTextTreeNodeState(node));
            node.EvaluatedNodeText = node.EvaluatedNodeText.Insert(tokenResult.Offset, strToInsert);
            return true;
        }

        /// <summary>
        /// Deletes token by token from the position on; returns false when the position is past
        /// the text.
        /// </summary>
        private bool DeleteString(int nIndex, int nCount)
        {
            if (nIndex < 0)
                return false;

            while (nCount > 0)
            {
                TokenLocateResult tokenResult = _richTextDocument.LocateTokenByCharIndex(nIndex);
                if (tokenResult.TokenIndex == -1)
                    return _changedNodes.Count > 0;

                RichTextTreeNode node = _richTextDocument.TextTokens[tokenResult.TokenIndex];
                int nRemove = Math.Min(nCount, node.EvaluatedNodeText.Length - tokenResult.Offset);

                _changedNodes.Add(new RichTextTreeNodeState(node));
                node.EvaluatedNodeText = node.EvaluatedNodeText.Remove(tokenResult.Offset, nRemove);
                nCount -= nRemove;
            }
            return true;
        }
    }
}
