/*
 * Combo-box cell whose string value encodes a process mode and a status.
 * GeneralDataGridView.GetProcessStatusEnumValue splits that string into a DictationProcess and a
 * DictationStatus, and the cell paints a process image on the left with status text beside it.
 * In-cell painting uses the two delegates passed to the constructor. The owner-drawn drop-down
 * items and GetPreferredSize use DSSDataGridView.GetProcessImage and GetStatusString instead. On
 * enter the cell subscribes to the grid's EditingControlShowing and CellValidating events: the
 * first switches the editor to owner-draw with DrawItem_Event, and the second restores normal
 * drawing and detaches that handler. OnLeave removes both grid subscriptions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using SelsaTro;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
    //--------------------------------------------------------------------------//
    // Process의 FastMode와 Status를 Image, Text로 표시.
    public class DataGridViewIconTextComboBoxCell : DataGridViewComboBoxCell
    {
        #region 생성자, 변수 
        private const int cMERGE_ICON_TEXT = 2;

        bool EventCheck = false;    // Event 중복으로 추가 방지 및 중복 처리방지.

        /// <summary>
        /// Both delegates receive an enum value as an int: GetImage gets the process and GetString
        /// gets the status.
        /// </summary>
        public delegate Image GetImage(int id);
        public delegate string GetString(int id);

        private GetImage getImageMethod;
        private GetString getStringMethod;

        #endregion

        #region 생성자, Properties
        /// <summary>
        /// FastMode, Status 표시
        /// </summary>
        public DataGridViewIconTextComboBoxCell(GetImage getImage, GetString getString)
        {
            EventCheck = false;
            this.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            // If either delegate is null, Paint draws a blank cell and GetPreferredSize returns
            // the base size.
            this.getImageMethod = getImage;
            this.getStringMethod = getString;
        }
        #endregion

        #region OnEnter, OnLeave, CellValidating
        protected override void OnEnter(int rowIndex, bool throughMouseClick)
        {
            // The flag keeps each grid event to one subscription from this cell while it has
            // focus.
            if (!EventCheck)
            {
                this.DataGridView.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
                this.DataGridView.CellValidating += new DataGridViewCellValidatingEventHandler(this.DataGridView_CellValidating);
                EventCheck = true;
            }
                
            base.OnEnter(rowIndex, throughMouseClick);
        }

        protected override void OnLeave(int rowIndex, bool throughMouseClick)
        {
            if (EventCheck)
            {
                this.DataGridView.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
                this.DataGridView.CellValidating -= new DataGridViewCellValidatingEventHandler(this.DataGridView_CellValidating);
                EventCheck = false;
            }
            base.OnLeave(rowIndex, throughMouseClick);
        }

        /// <summary>
        /// Undoes what dataGridView1_EditingControlShowing set up, so a reused editor stops drawing
        /// through this cell. It runs for any cell validated in the grid while this cell is
        /// subscribed.
        /// </summary>
        private void DataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // NullReferenceException이 발생으로 try catch 문 추가
            try
            {
                if (sender != null)
                {
                    if (((DataGridView)sender).EditingControl != null)
                    {
                        ((ComboBox)((DataGridView)sender).EditingControl).DrawMode = DrawMode.Normal;
                        ((ComboBox)((DataGridView)sender).EditingControl).DrawItem -= new DrawItemEventHandler(this.DrawItem_Event);
                    }
                }
            }
            catch (System.NullReferenceException)
            {
            }
        }
        #endregion

        #region Paint
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Without a value, or without either delegate, the cell paints background and borders
            // only.
            if ((value == null) ||
                (this.getImageMethod == null) || (this.getStringMethod == null))
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, "", "", errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }
            
            Rectangle adjustedCellBounds = cellBounds;
            Rectangle border = this.BorderWidths(advancedBorderStyle);
            adjustedCellBounds.X += border.X;
            adjustedCellBounds.Y += border.Y;
            adjustedCellBounds.Height -= border.Height;
            adjustedCellBounds.Width -= border.Width;

            string statusText = "";
            Rectangle adjustTextBounds = cellBounds;
            Rectangle adjustIconBounds = cellBounds;

            // Initial values passed by ref to the parser of the cell's string value.
            DictationProcess process = DictationProcess.None;
            DictationStatus status = DictationStatus.Idle;
            GeneralDataGridView.GetProcessStatusEnumValue((string)value,// processMode type이므로 Cast를 넣어줌
                ref process,
                ref status);

            // The status text comes from the constructor's string delegate, keyed by the status as
            // an int.
            statusText = this.getStringMethod((int)status);

            Font font = this.DataGridView.Rows[rowIndex].DefaultCellStyle.Font;
            if (font == null)
            {
                font = this.DataGridView.Font;
            }

            // The text starts icon size plus 2 pixels from the cell's left edge and is centred
            // vertically; the icon sits at the left of the border-adjusted area. With icon size
            // 16, cell height 24 and text height 14, the text lands at X+18, Y+5.
            int controlSize = SelsaTro.SelsaTro.GetIconSize(this.Size.Height);
            int x = controlSize + cMERGE_ICON_TEXT;
            SizeF textSize = graphics.MeasureString(statusText, font);
          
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

            // The base paint with empty text draws background, borders and selection under the
            // custom text and icon.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, "", "", errorText, cellStyle, advancedBorderStyle, paintParts);

            if ((elementState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                // Text is drawn at a point rather than in a rectangle, so it is not clipped to the
                // text rectangle's width.
                graphics.DrawString(statusText, font, new SolidBrush(Color.White), adjustTextBounds.X, adjustTextBounds.Y);
            }
            else
            {
                graphics.DrawString(statusText, font, new SolidBrush(this.DataGridView.Rows[rowIndex].DefaultCellStyle.ForeColor), adjustTextBounds.X, adjustTextBounds.Y);
            }
           
            // The image comes from the constructor's image delegate, keyed by process; a null
            // image leaves only the text.
            Image img = this.getImageMethod((int)process);

            if (img != null)
            {
                graphics.DrawImage(img, adjustIconBounds);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox combo = e.Control as ComboBox;

            combo.DrawMode = DrawMode.OwnerDrawFixed;
            // This DrawItem handler is detached again in DataGridView_CellValidating.
            combo.DrawItem += new DrawItemEventHandler(this.DrawItem_Event);
        }

        /// <summary>
        /// Owner-draws one drop-down entry: the item string is parsed the same way as in Paint, the
        /// process image goes on the left and the status text follows. DropDownWidth is then
        /// updated from the text width and icon size.
        /// </summary>
        private void DrawItem_Event(object sender, DrawItemEventArgs e)
        {
            if (this.DataGridView == null)
            {
                Log.Output(Log.LogType.Warn, MethodBase.GetCurrentMethod(), "this.DataGridView == null");
                return;
            }

            Font font;
            try
            {
                // Falls back to the grid font when the row sets none and forces a regular style.
                // Any exception is logged and the item is not drawn.
                font = this.DataGridView.Rows[this.RowIndex].DefaultCellStyle.Font ?? this.DataGridView.Font;
                if (font.Style != FontStyle.Regular)
                {
                    font = new Font(font, FontStyle.Regular);
                }
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Warn, MethodBase.GetCurrentMethod(), string.Empty, ex);
                return;
            }
     
            // Border widths from the grid's cell style shrink the rectangle used for the icon; the
            // text rectangle is built from the unshrunk e.Bounds.
            DataGridViewAdvancedBorderStyle border = ((DataGridViewComboBoxEditingControl)sender).EditingControlDataGridView.AdvancedCellBorderStyle;
            Rectangle adjustedCellBounds = e.Bounds;
            Rectangle dimension = BorderWidths(border);
            adjustedCellBounds.X += dimension.X;
            adjustedCellBounds.Y += dimension.Y;
            adjustedCellBounds.Height -= dimension.Height;
            adjustedCellBounds.Width -= dimension.Width;

            Rectangle adjustTextBounds = e.Bounds;
            Rectangle adjustIconBounds = e. Bounds;

            // A negative index means there is no list item to draw.
            if (e.Index < 0) return;
            
            string itemValue = ((ComboBox)sender).Items[e.Index].ToString();
            DictationProcess process = DictationProcess.None;
            DictationStatus status = DictationStatus.Idle;
            GeneralDataGridView.GetProcessStatusEnumValue(itemValue,
                ref process,
                ref status);
            
            string statusText = this.getStringMethod((int)status);
           
            int controlSize = SelsaTro.SelsaTro.GetIconSize(this.Size.Height);
            int x = controlSize + cMERGE_ICON_TEXT;

            SizeF textSize = e.Graphics.MeasureString(statusText, font);

            adjustTextBounds = new Rectangle(
                e.Bounds.X + x, 
                e.Bounds.Y + ((int)((e.Bounds.Height - textSize.Height) / 2)),
                e.Bounds.Width - x,
                e.Bounds.Height);

            adjustIconBounds = new Rectangle(
                adjustedCellBounds.X, 
                adjustedCellBounds.Y + (adjustedCellBounds.Height - controlSize) / 2,
                controlSize,
                controlSize);

            // The image and the drawn text for list items come from DSSDataGridView's static
            // lookups, keyed by process and status.
            Image img = DSSDataGridView.GetProcessImage((int)process);
            string processText = DSSDataGridView.GetStatusString((int)status);

            // The background, including any selection highlight, is drawn first so the icon and
            // text sit on top of it.
            e.DrawBackground();

            if (img != null)
            {
                e.Graphics.DrawImage(img, adjustIconBounds);
            }

            e.Graphics.DrawString(processText, font,
                new SolidBrush(e.ForeColor), adjustTextBounds.X, adjustTextBounds.Y);
            // Passes the current width, the measured text width and the icon size to
            // GetDropDownListWidth and stores the result.
            this.DropDownWidth = SelsaTro.SelsaTro.GetDropDownListWidth(DropDownWidth, textSize.Width, controlSize);
        }

        /// <summary>
        /// Parses the cell's own value. It returns the base size when either delegate is missing or
        /// no process image exists for the parsed process.
        /// </summary>
        protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
        {
            if ((this.getImageMethod == null) || (this.getStringMethod == null))
            {
                return base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);
            }
            DictationProcess process = DictationProcess.None;
            DictationStatus status = DictationStatus.Idle;
            GeneralDataGridView.GetProcessStatusEnumValue((string)this.Value,
                ref process,
                ref status);

            Image img = DSSDataGridView.GetProcessImage((int)process);
            string statusText = DSSDataGridView.GetStatusString((int)status);

            if (img == null)
            {
                return base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);
            }

            int controlSize = SelsaTro.SelsaTro.GetIconSize(this.Size.Height);
            Size textSize = base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);

            // The width is the measured status text plus icon size, the 2-pixel gap, 20 pixels,
            // the horizontal scroll-bar thumb width and one border width. For example, 60-pixel
            // text and icon size 16 give 98 plus those two system metrics; the height stays the
            // base height.
            int nWidth = DataGridViewCell.MeasureTextPreferredSize(graphics, statusText, cellStyle.Font, 1f, TextFormatFlags.Default).Width + controlSize + cMERGE_ICON_TEXT + 20 + (SystemInformation.HorizontalScrollBarThumbWidth + SystemInformation.BorderSize.Width);
            return new Size(nWidth, textSize.Height);
        }
        #endregion
    }
}
