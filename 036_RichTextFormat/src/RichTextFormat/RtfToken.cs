/*
 * Base token that holds a start position and length; subclasses such as RTFPlaybackToken set both
 * fields directly.
 */
namespace RichTextFormat
{
    public class RtfToken
    {
        protected int m_nStartPosition;
        protected int m_nLength;

        public RtfToken() { }

        public RtfToken(int nStartPos, int nLength)
        {
            m_nStartPosition = nStartPos;
            m_nLength = nLength;
        }
    }
}
