/*
 * Text-box cell that paints an optional icon or image to the left of its string value, or centred
 * when the value is empty. Folder overlay images are then stacked on the icon area according to
 * boolean flags set from outside. Paint falls back to plain base painting when there is no icon.
 * GetPreferredSize widens the base size by the icon and gap so auto-sizing leaves room for it.
 * Overlay images come from the FolderIcon singleton, and the flags take effect on the next paint.
 */
using System.Windows.Forms;
using System.Drawing;
using SelsaTro;

namespace DSS.GUIControlLib
{
    //--------------------------------------------------------------------------//
    // Image만 표시하는 DataGridView Cell. TextImageColumn등에서 사용
    // 왼쪽에 아이콘 그림
  
    public class DataGridViewIconTextCell : DataGridViewTextBoxCell
    {
        #region 생성자, 변수, Properties
        /// <summary>
        /// Gap in pixels between the icon and the text; GetPreferredSize counts it too.
        /// </summary>
        private const int cMERGE_ICON_TEXT = 2;

        /// <summary>
        /// Drawn only when it holds an Icon or an Image; any other object is stored but never
        /// painted.
        /// </summary>
        private object _icoIcon;
        private bool on;
        private bool netWork;
        private bool disabledFolder;
        private bool ownerShip;
        private bool encrypted;
        private bool authorTray;
        private bool rebuildXml;
                
        public DataGridViewIconTextCell()
            : base()
        {
            this._icoIcon = null;
        }  

        public bool DisabledFolder
        {
            set { this.disabledFolder = value; }
        }

        public bool NetWork
        {
            set { this.netWork = value; }
        }

        public bool OwnerShip
        {
            set { this.ownerShip = value; }
        }

        public bool Encrypted
        {
            set { this.encrypted = value; }
        }

        public bool AuthorTray
        {
            set { this.authorTray = value; }
        }

        public bool RebuildXml
        {
            set { this.rebuildXml = value; }
        }

        public object IconImage
        {
            get { return this._icoIcon; }
            set { this._icoIcon = value; }
        }

        public bool On
        {
            get
            {
                return this.on;
            }
            set
            {
                this.on = value;
            }
        }
        #endregion
    
        #region Paint
        protected override void Paint(
        Graphics graphics,
        Rectangle clipBounds,
        Rectangle cellBounds,
        int rowIndex,
        DataGridViewElementStates elementState,  
        object value,
        object formattedValue,
        string errorText,
        DataGridViewCellStyle cellStyle,
        DataGridViewAdvancedBorderStyle advancedBorderStyle,
        DataGridViewPaintParts paintParts)
        {
            // The value is treated as a string from here on, so it must be null or a string.
            if (value == null)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, "",
                      "", errorText, cellStyle,
                      advancedBorderStyle, paintParts);
                return;
            }
            else if ((this.IconImage == null) &&
                    ((string)value == ""))
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, "",
                      "", errorText, cellStyle,
                      advancedBorderStyle, paintParts);
                return;
            }
            else if (this.IconImage == null)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value,
                      formattedValue, errorText, cellStyle,
                      advancedBorderStyle, paintParts);
                return;
            }

            Rectangle adjustedCellBounds = cellBounds;
            Rectangle border = this.BorderWidths(advancedBorderStyle);
            adjustedCellBounds.X += border.X;
            adjustedCellBounds.Y += border.Y;
            adjustedCellBounds.Height -= border.Height;
            adjustedCellBounds.Width -= border.Width;
            
            string text = "";
            Rectangle adjustTextBounds = cellBounds;
            Rectangle adjustIconBounds = cellBounds;
            
            // Uses the row's default font, falling back to the grid font when the row sets none.
            Font font = this.DataGridView.Rows[rowIndex].DefaultCellStyle.Font;
            if (font == null)
            {
                font = this.DataGridView.Font;
            }
            int controlSize = SelsaTro.SelsaTro.GetIconSize(this.Size.Height);
            // An empty value centres the icon in the bordered area. Otherwise the icon sits at the
            // left edge and the text starts icon size plus cMERGE_ICON_TEXT pixels in; an icon
            // size of 16 puts the text at X+18 with its width reduced by 18.
            if (((string)value) == "")
            {
                adjustIconBounds = new Rectangle(
                    adjustedCellBounds.X + (adjustedCellBounds.Width - controlSize) / 2,
                    adjustedCellBounds.Y + (adjustedCellBounds.Height - controlSize) / 2,
                    controlSize,
                    controlSize);
            }
            else
            {
                text =  (string)value;
                string textValue = (string)formattedValue;

                int x = controlSize + cMERGE_ICON_TEXT;
                SizeF textSize = graphics.MeasureString(text, font);
                // The text rectangle is taken from cellBounds rather than the border-adjusted
                // bounds, and is centred vertically by the measured text height.
                adjustTextBounds = new Rectangle(
                    cellBounds.X + x,
                    cellBounds.Y + ((int)((cellBounds.Height - textSize.Height) / 2)),
                    cellBounds.Width - x,
                    cellBounds.Height);
                adjustIconBounds = new Rectangle(
                    adjustedCellBounds.X,
                    adjustedCellBounds.Y + (adjustedCellBounds.Height - controlSize) / 2,
                    controlSize,
                    controlSize);
            }

            // The base paint with empty text draws background, borders and selection before the
            // custom text and icon go on top.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, "",
                "", errorText, cellStyle, 
                advancedBorderStyle, paintParts);
            if ((string)value != "")
            {   
                // Selected cells use white text; others use the row's default fore colour.
                if ((elementState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                {
                    CommonMethods.DrawString(graphics, text, font,
                        new SolidBrush(Color.White), adjustTextBounds);
                }
                else
                {
                    CommonMethods.DrawString(graphics, text, font,
                        new SolidBrush(this.DataGridView.Rows[rowIndex].DefaultCellStyle.ForeColor), adjustTextBounds);
                }
            }

            // An Icon is drawn with DrawIcon and an Image with DrawImage, both scaled into the
            // same square.
            if (this.IconImage is Icon)
            {
                graphics.DrawIcon((Icon)this.IconImage, adjustIconBounds);
            }
            else if (this.IconImage is Image)
            {
                graphics.DrawImage((Image)this.IconImage, adjustIconBounds);
            }

            // Every overlay uses the icon rectangle and they are drawn in this order, so later
            // ones paint over earlier ones. Each overlay is skipped when FolderIcon returns no
            // image, and a null FolderIcon instance skips them all.
            FolderIcon hicon = FolderIcon.GetInstance();
	        if( hicon == null)
		        return;
	        Image img = null;
	        // The disabled-folder overlay needs both the network flag and the disabled flag.
	        if( netWork && disabledFolder)
	        {
		        img = hicon.GetDisableFolderImage();
		        if( img != null )
            	{
			        graphics.DrawImage(img, adjustIconBounds );
		        }
	        }
	        if( ownerShip )
	        {
		        img = hicon.GetOwnershipImage();
		        if( img != null )
            	{
			        graphics.DrawImage(img, adjustIconBounds );
		        }
	        }
            if(encrypted)
            {
                img = hicon.GetEncryptedImage();
                if(img != null)
                {
                    graphics.DrawImage(img, adjustIconBounds);
                }
            }
            if (rebuildXml)
            {
                img = hicon.RebuildXmlImage();
                if (img != null)
                {
                    graphics.DrawImage(img, adjustIconBounds);
                }
            }
        }

        /// <summary>
        /// Adds icon size, the gap and a further 20 pixels to the base width; a base width of 80
        /// and icon size of 16 give 118. The height is the base height.
        /// </summary>
        protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
        {
            if (this.IconImage == null)
            {
                return base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);
            }
            int controlSize = SelsaTro.SelsaTro.GetIconSize(this.Size.Height);

            Size textSize = base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);
            return new Size(textSize.Width + controlSize + cMERGE_ICON_TEXT + 20, textSize.Height);
        }
        #endregion

        #region Etc
        /// <summary>
        /// Simple value pair holding an Icon and its text.
        /// </summary>
        public struct IconText
        {
            private Icon _icoIcon;
            private string _strText;
            
            public IconText(Icon icon, string text)
            {
                _icoIcon = icon;
                _strText = text;
            }

            public Icon Icon
            {
                get { return this._icoIcon; }
                set { this._icoIcon = value; }
            }

            public string Text
            {
                get { return this._strText; }
                set { this._strText = value; }
            }
        }
        #endregion
    }
}
