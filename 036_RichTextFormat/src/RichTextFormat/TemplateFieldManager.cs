using System.Collections.Generic;

namespace RichTextFormat
{
    /// <summary>
    /// Fills the placeholders of a template document: Update replaces every occurrence of each
    /// field added with its value; UpdateFieldWithNode puts a node in the place of a placeholder.
    /// </summary>
    public class TemplateFieldManager
    {
        private RichTextDocument _document;
        private List<TemplateField> _fields = new List<TemplateField>();

        public TemplateFieldManager(RichTextDocument document)
        {
            _document = document;
        }

        public void Add(TemplateField field)
        {
            _fields.Add(field);
        }

        public void Update()
        {
            foreach (TemplateField field in _fields)
            {
                int nIndex = _document.GetText().IndexOf(field.Label);
                while (nIndex >= 0)
                {
                    RemoveText(nIndex, field.Label.Length).EvaluatedNodeText += field.Value;
                    _document.Refresh();
                    nIndex = _document.GetText().IndexOf(field.Label, nIndex + field.Value.Length);
                }
            }
        }

        /// <summary>
        /// Returns false when the placeholder is not in the document.
        /// </summary>
        public bool UpdateFieldWithNode(string strLabel, RichTextTreeNode nodeToInsert)
        {
            int nIndex = _document.GetText().IndexOf(strLabel);
            if (nIndex < 0)
                return false;

            RichTextTreeNode nodeBefore = RemoveText(nIndex, strLabel.Length);
            nodeBefore.AddAfter(nodeToInsert);
            _document.Refresh();
            return true;
        }

        /// <summary>
        /// Removes the text at nIndex, of nLength characters, and returns the token that held its
        /// first character, cut there; the text that followed the removed text in that token goes
        /// to a new text node after it.
        /// </summary>
        private RichTextTreeNode RemoveText(int nIndex, int nLength)
        {
            RichTextDocumentTokens tokens = _document.TextTokens;
            TokenLocateResult first = tokens.LocateTokenByCharIndex(nIndex);
            TokenLocateResult last = tokens.LocateTokenByCharIndex(nIndex + nLength - 1);
            RichTextTreeNode nodeFirst = tokens[first.TokenIndex];
            RichTextTreeNode nodeLast = tokens[last.TokenIndex];

            string strAfter = nodeLast.EvaluatedNodeText.Substring(last.Offset + 1);
            if (first.TokenIndex != last.TokenIndex)
            {
                nodeLast.EvaluatedNodeText = strAfter;
                _document.DeleteTokenRange(first, last, false, false);
                strAfter = "";
            }
            nodeFirst.EvaluatedNodeText = nodeFirst.EvaluatedNodeText.Substring(0, first.Offset);
            if (strAfter.Length > 0)
                nodeFirst.AddAfter(new RichTextTreeNode(RichTextNodeType.Text, strAfter));

            return nodeFirst;
        }
    }
}
