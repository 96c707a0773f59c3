/*
 * Keeps regular, bold and italic fonts of one family, all at one shared size, built from a base
 * font. The constructor sizes them to 9 points and records that height, and UpdateSize later
 * rebuilds all three together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelsaTro
{
    public class FontSet
    {
        private const float DefaultFontSize = 9.0f;

        private Font baseFont;
        private Font regularFont;
        private Font boldFont;
        private Font italicFont;
        private float currentSize;
        private float defaultFontHeight;

        public float DefaultFontHeight
        {
            get { return this.defaultFontHeight; }
        }

        private FontSet()
        {
        }

        public FontSet(Font baseFont)
        {
            if (baseFont == null)
            {
                throw new ArgumentNullException("baseFont");
            }

            this.baseFont = baseFont;
            // currentSize starts at 0, so this first call always passes the change check and
            // builds all three fonts before the regular one is measured below.
            this.UpdateSize(DefaultFontSize);
            // Measured once at the default 9 points; later UpdateSize calls do not change this
            // value.
            this.defaultFontHeight = this.regularFont.GetHeight();
        }

        public void UpdateSize(float size)
        {
            // Rebuilds only when the size actually changes. Bold and italic are derived from the
            // new regular font, so all three keep one size.
            if (this.currentSize != size)
            {
                this.currentSize = size;
                this.regularFont = new Font(this.baseFont.FontFamily, size, FontStyle.Regular);
                this.boldFont = new Font(this.regularFont, FontStyle.Bold);
                this.italicFont = new Font(this.regularFont, FontStyle.Italic);
            }
        }

        /// <summary>
        /// A combined style such as Bold | Italic matches none of the exact comparisons and gets
        /// the regular font, as do Underline and Strikeout.
        /// </summary>
        public Font GetFont(FontStyle style)
        {
            Font font = this.regularFont;

            if (style == FontStyle.Regular)
            {
                font = this.regularFont;
            }
            else if (style == FontStyle.Bold)
            {
                font = this.boldFont;
            }
            else if (style == FontStyle.Italic)
            {
                font = this.italicFont;
            }

            return font;
        }
    }
}
