/*
 * Applies one character insert or delete to a RichTextDocument's text tokens as an undoable
 * command. Callers set Arguments, an object array holding the opcode at index 0, the character
 * index in document text at 1 and, for inserts, the character at 2, and then call Apply. Apply
 * finds the token and offset through LocateTokenByCharIndex, saves that token's evaluated text and
 * edits it in place. Undo writes the saved text back into the same node, so only the most recent
 * Apply can be undone.
 */
using System;
using System.Collections.Generic;
using RichTextFormat.Log;
namespace RichTextFormat
{
    public class CharModifier : IModifier
    {
        #region Member Variables & Constants

        private const int CmIdxOpCode = 0;
        private const int CmIdxPosition = 1;
        private const int CmIdxChar = 2;
        /// <summary>
        /// Shares slot 2 with CmIdxChar; Apply reads no string argument.
        /// </summary>
        private const int CmIdxString = 2;


        private object[] _args;
        private string _strNodePrevContent;
        private RichTextDocument _richTextDocument;
        private RichTextTreeNode _nodeToUpdate;
        /// <summary>
        /// Holds the Flags value; the Flags property forwards to this Modifier instance.
        /// </summary>
        private IModifier _modFlags;

        #endregion

        public CharModifier(RichTextDocument richTextDoc)
        {
            _richTextDocument = richTextDoc;
            _modFlags = new Modifier();
        }


        #region IManipulator Members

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
                return ModifierType.ManipulateChar;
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

        /// <summary>
        /// An opcode other than InsertChar or DeleteChar falls to the default case and returns true
        /// with nothing changed. The casts throw if the array holds other types, and Apply does not
        /// catch that.
        /// </summary>
        public bool Apply()
        {
            int nPosition;
            char ch;
            CharModifierOpCode eOpCode;

            bool bRet = true;

            eOpCode = (CharModifierOpCode) _args[CmIdxOpCode];

            switch (eOpCode)
            {
                case CharModifierOpCode.InsertChar:
                    nPosition = (int) _args[CmIdxPosition];
                    ch = (char) _args[CmIdxChar];
                    bRet = this.InsertChar(nPosition, ch);
                    break;

                case CharModifierOpCode.DeleteChar:
                    nPosition = (int)_args[CmIdxPosition];
                    bRet = this.DeleteChar(nPosition);
                    break;

                default:
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Before any Apply, or after one that failed before choosing a node, _nodeToUpdate is
        /// null. The resulting exception is logged and false is returned.
        /// </summary>
        public bool Undo()
        {
            try
            {
                _nodeToUpdate.EvaluatedNodeText = _strNodePrevContent;
            }
            catch (Exception e)
            {
                VRLog.Output(VRLog.LogType.Error, "CharModifier", "Undo", e.Message);
                return false;
            }
            return true;
        }

        #endregion

        #region Core Functionalities

        private bool InsertChar(Int32 nIndex,char charToInsert)
        {
             
            bool bFixHyperLinks = false;
            try
            {
                if (bFixHyperLinks)
                {
                    return InsertChar(nIndex, charToInsert,InsertCharOptions.NoBoundaryChecking);
                }
                else
                {
                    return InsertChar(nIndex, charToInsert,InsertCharOptions.Default);
                }
            }
                    
            catch (Exception e)
            {
                VRLog.Output(VRLog.LogType.Error, "CharModifier", "InsertChar(int nIndex, char charToInsert)", e.Message);
                return false;
            }
        }

        private bool InsertChar(Int32 nIndex,char charToInsert,InsertCharOptions eOptions)
        {

            _nodeToUpdate = null;

            

            // -1 is what LocateTokenByCharIndex reports for not found, so it is refused up front.
            if (nIndex == -1)
                return false;

            try
            {
                TokenLocateResult tokenResult =  _richTextDocument.LocateTokenByCharIndex(nIndex);               

                if (tokenResult.TokenIndex != -1) // ok found the token
                {
                    _nodeToUpdate = _richTextDocument.TextTokens[tokenResult.TokenIndex];

                    // For a WideCharNode token, the insertion goes into the node just before its
                    // NodeLow. That node is also put into the token list at the same index, with
                    // offset 0, so the character lands at its start.
                    if (_nodeToUpdate.NodeType == RichTextNodeType.WideChar)
                    {
                        WideCharNode extendedWideCharNode = (WideCharNode)_nodeToUpdate;
                        _nodeToUpdate = extendedWideCharNode.NodeLow.PreviousSibling;

                        _richTextDocument.TextTokens.Insert(tokenResult.TokenIndex, _nodeToUpdate);
                        tokenResult.Offset = 0;
                    }
                }
                else
                {
                    // An index past the end of the text appends to the last token: with tokens
                    // "ab" and "cd", index 10 gives offset 2 and "cdX". An empty token list throws
                    // here, and the method returns false.
                    _nodeToUpdate = _richTextDocument.TextTokens[_richTextDocument.TextTokens.Count - 1];
                    tokenResult.Offset = _richTextDocument.TextTokens[_richTextDocument.TextTokens.Count - 1].EvaluatedNodeText.Length;
                }

                // Saved before the edit so Undo can restore it. Example: with tokens "ab" and
                // "cd", index 3 locates token 1 at offset 1, giving "cXd".
                _strNodePrevContent = _nodeToUpdate.EvaluatedNodeText;


                _nodeToUpdate.EvaluatedNodeText = _nodeToUpdate.EvaluatedNodeText.Insert( tokenResult.Offset, Convert.ToString(charToInsert));
                return true;
            }
            catch (Exception e)
            {
                VRLog.Output(VRLog.LogType.Error, "CharModifier", "InsertChar", e.Message);
               
                return false;
            }

        }

        /// <summary>
        /// Removes the one character at nIndex from its token's evaluated text. An index that no
        /// token covers returns false without saving anything for Undo.
        /// </summary>
        public bool DeleteChar(Int32 nIndex)
        {
            _nodeToUpdate = null;

            if (nIndex == -1)
                return false;
            try
            {

                TokenLocateResult tokenResult = _richTextDocument.LocateTokenByCharIndex(nIndex);
                if (tokenResult.TokenIndex != -1) // ok found the token
                {
                    _nodeToUpdate = _richTextDocument.TextTokens[tokenResult.TokenIndex];
                    _strNodePrevContent = _nodeToUpdate.EvaluatedNodeText;
                    _nodeToUpdate.EvaluatedNodeText = _nodeToUpdate.EvaluatedNodeText.Remove(tokenResult.Offset, 1);

                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                VRLog.Output(VRLog.LogType.Error, "CharModifier", "DeleteChar", e.Message);
                return false;
            }
            return true;
        }
        #endregion
    }
}
