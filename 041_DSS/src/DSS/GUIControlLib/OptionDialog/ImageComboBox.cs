/*
 * Owner-draws a combo box so that each ImageComboBoxItem shows an image from the control's
 * ImageList, then its text in its own colour; any other item is drawn as plain text indented by
 * the image width. The constructor creates a 32-bit image list and switches to fixed-height owner
 * drawing, after which OnDrawItem paints every row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DSS.GUIControlLib.OptionDialog
{
    public class ImageComboBox : ComboBox
    {
        private ImageList _imglstImageList;

        public ImageList ImageList
        {
            get { return _imglstImageList; }
            set { _imglstImageList = value; }
        }

        public ImageComboBox()
            :base()
        {
            _imglstImageList = new ImageList();
            _imglstImageList.ColorDepth = ColorDepth.Depth32Bit;
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();

            // A negative index means no list item is being drawn, so the control's current Text is
            // painted instead.
            if (e.Index < 0)
            {
                e.Graphics.DrawString(this.Text, e.Font, new SolidBrush(e.ForeColor), e.Bounds.Left + _imglstImageList.ImageSize.Width, e.Bounds.Top);
            }
            else
            {
                // The type must match exactly; a subclass of ImageComboBoxItem falls through to
                // the plain-text branch.
                if (this.Items[e.Index].GetType() == typeof(ImageComboBoxItem))
                {
                    ImageComboBoxItem i = this.Items[e.Index] as ImageComboBoxItem;
                    // Transparent is the item's default and is taken to mean the list's normal
                    // text colour should be used.
                    Color clrFore = (i.ForeColor != Color.FromKnownColor(KnownColor.Transparent)) ? i.ForeColor : e.ForeColor;

                    // ImageIndex is checked before ImageKey: an item with index 2 and key "a"
                    // draws image 2.
                    if (i.ImageIndex != -1)
                    {
                        ImageList.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, i.ImageIndex);
                        e.Graphics.DrawString(i.Text, e.Font, new SolidBrush(clrFore), _imglstImageList.ImageSize.Width, e.Bounds.Top);
                    }
                    else if (i.ImageKey != null)
                    {
                        int intIndex = _imglstImageList.Images.IndexOfKey(i.ImageKey);
                        ImageList.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, intIndex);
                        e.Graphics.DrawString(i.Text, e.Font, new SolidBrush(clrFore), _imglstImageList.ImageSize.Width, e.Bounds.Top);
                    }
                    else
                    {
                        e.Graphics.DrawString(i.Text, e.Font, new SolidBrush(clrFore), _imglstImageList.ImageSize.Width, e.Bounds.Top);
                    }
                }
                else
                {
                    e.Graphics.DrawString(GetItemText(this.Items[e.Index]), e.Font, new SolidBrush(e.ForeColor), e.Bounds.Left + _imglstImageList.ImageSize.Width, e.Bounds.Top);
                }
            }

            // Called after the custom painting, so DrawItem subscribers run last and can draw over
            // the row.
            base.OnDrawItem(e);
        }
    }
}
