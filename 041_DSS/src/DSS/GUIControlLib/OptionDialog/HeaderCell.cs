/*
 * Describes one header cell by its grid position, the rows and columns it spans, its colours, its
 * text alignment and whether a sort mark shows; it only holds values and draws nothing itself.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DSS.GUIControlLib.OptionDialog
{
    public class HeaderCell
    {
        private int _row;
        private int _column;
        private string _text;

        /// <summary>
        /// Spans start at 1, so a cell covers just its own row and column until a caller widens it.
        /// </summary>
        private int _rowSpan=1;

        private int _columnSpan=1;

        /// <summary>
        /// Color.Empty here means no colour has been chosen for the cell.
        /// </summary>
        private Color _backgroundColor=Color.Empty;

        private Color _foreColor=Color.Empty;       

        /// <summary>
        /// Left unset, this holds the enum's zero value, NotSet.
        /// </summary>
        private DataGridViewContentAlignment _textAlign;

        /// <summary>
        /// False unless a caller turns it on.
        /// </summary>
        private bool _sortVisible;

        public HeaderCell()
        {

        }

        public int Row
        {
            get{return _row;}
            set{_row=value;}
        }

        public int Column
        {
            get{return _column;}
            set{_column=value;}
        }

        public int RowSpan
        {
            get{return _rowSpan;}
            set{_rowSpan=value;}
        }

        public int ColumnSpan
        {
            get{return _columnSpan;}
            set{_columnSpan=value;}
        }

        public Color BackgroundColor
        {
            get{return _backgroundColor;}
            set{_backgroundColor=value;}
        }

        public Color ForeColor
        {
            get{return _foreColor;}
            set{_foreColor=value;}
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public DataGridViewContentAlignment TextAlign
        {
            get { return _textAlign; }
            set { _textAlign = value; }
        }

        public bool SortVisible
        {
            get{return _sortVisible;}
            set{_sortVisible=value;}
        }
    }
}
