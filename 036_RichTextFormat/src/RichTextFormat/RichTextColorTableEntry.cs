/*
 * Holds one color-table entry as three separate integer channels behind plain properties; nothing
 * checks the range, so values outside 0 to 255 are kept as given, and a new entry starts as 0, 0,
 * 0.
 */
namespace RichTextFormat
{
    /// <summary>
    /// One color of the color table, from its \red, \green and \blue words.
    /// </summary>
    public class RichTextColorTableEntry
    {
        private int _nRed;
        private int _nGreen;
        private int _nBlue;

        public int Red
        {
            get
            {
                return _nRed;
            }
            set
            {
                _nRed = value;
            }
        }

        public int Green
        {
            get
            {
                return _nGreen;
            }
            set
            {
                _nGreen = value;
            }
        }

        public int Blue
        {
            get
            {
                return _nBlue;
            }
            set
            {
                _nBlue = value;
            }
        }
    }
}
