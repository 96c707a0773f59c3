/*
 * A grid row that keeps its fore and back colours in fields and copies each change into the row's
 * DefaultCellStyle, which cells without their own colour inherit.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SelsaTro
{
    public class RenteTecRow : DataGridViewRow
    {
        private Color foreColor;
        private Color backColor;

        /// <summary>
        /// For a new row these are usually Color.Empty, the unset style value.
        /// </summary>
        public RenteTecRow() : base()
        {
            this.foreColor = this.DefaultCellStyle.ForeColor;
            this.backColor = this.DefaultCellStyle.BackColor;
        }

        public Color ForeColor
        {
            // Returns the field, so a direct change to DefaultCellStyle made elsewhere is not seen
            // here.
            get { return this.foreColor; }
            set
            {
                this.foreColor = value;

                if (this.DefaultCellStyle.ForeColor != this.foreColor)
                {
                    this.DefaultCellStyle.ForeColor = this.foreColor;
                }
            }
        }

        public Color BackColor
        {
            get { return this.backColor; }
            set
            {
                this.backColor = value;

                if (this.DefaultCellStyle.BackColor != this.backColor)
                {
                    this.DefaultCellStyle.BackColor = this.backColor;
                }
            }
        }
    }
}
