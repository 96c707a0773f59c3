/*
 * Pairs a position in the RichTextDocumentTokens list with a character offset inside that token's
 * evaluated text. LocateTokenByCharIndex reports -1 for both when no token covers the index.
 */
namespace RichTextFormat
{
    public class TokenLocateResult
    {
        private int _nTokenIndex;
        private int _nOffset;

        public TokenLocateResult(int nTokenIndex, int nOffset)
        {
            _nTokenIndex = nTokenIndex;
            _nOffset = nOffset;

        }

        public int TokenIndex
        {
            get
            {
                return _nTokenIndex;
            }
            set
            {
                _nTokenIndex = value;
            }
        }

        public int Offset
        {
            get
            {
                return _nOffset;
            }
            set
            {
                _nOffset = value;
            }
        }

        
    }
}
