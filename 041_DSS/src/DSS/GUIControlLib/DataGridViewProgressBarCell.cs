/*
 * Draws a grid cell's integer value as a horizontal progress bar with a centred percentage label,
 * and defines a row type that holds properties for a document and dictation entry. The cell keeps
 * a minimum and maximum (0 and 100 by default) and clamps the value into that range while
 * painting. Paint draws in layers, each gated by the requested paint parts: border, background,
 * bar outline and fill, text, then error icon. A negative value stops painting after the
 * background.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelsaTro;
using DSS.DictationLib;
using DSS.DssFormat;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// Text-box cell whose value is an int and is shown as a progress bar. Maximum, Mimimum and
    /// changeFinishColor are read only while painting.
    /// </summary>
    public class DataGridViewProgressBarCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// When true, a bar at 100% is filled slate grey instead of green-yellow.
        /// </summary>
        bool finishColorChange;
        private int maximumValue;
        private int mimimumValue;

        public DataGridViewProgressBarCell()
        {
            this.maximumValue = 100;
            this.mimimumValue = 0;

            this.Value = 50; // Sets an initial value when the row is created and it's not the new row.
        }
 		/// <summary>
 		/// Backs finishColorChange. Paint reads it only when the computed percentage is exactly 1.
 		/// </summary>
 		public bool changeFinishColor
        {
            get
            {
                return finishColorChange;
            }
            set
            {
                finishColorChange = value;
            }
        }
        /// <summary>
        /// Upper end of the range. A painted value above it is drawn as full.
        /// </summary>
        public int Maximum
        {
            get
            {
                return this.maximumValue;
            }
            set
            {
                this.maximumValue = value;
            }
        }
        /// <summary>
        /// Lower end of the range. A painted value below it, but not negative, is drawn as empty.
        /// </summary>
        public int Mimimum
        {
            get
            {
                return this.mimimumValue;
            }
            set
            {
                this.mimimumValue = value;
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(int);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                // Since this the new row (the last row which is always empty), set the initial value to zero so that it doesn't show up as a disabled progress bar.
                return 0;
            }
        }

        /// <summary>
        /// Copies the range onto the clone so that cells cloned from a column template keep this
        /// cell's Maximum and Mimimum.
        /// </summary>
        public override object Clone()
        {
            DataGridViewProgressBarCell cell = (DataGridViewProgressBarCell)base.Clone();
            cell.Maximum = this.Maximum;
            cell.Mimimum = this.Mimimum;
            return cell;
        }

        /// <summary>
        /// Value must be non-null and its text must parse as an integer, otherwise the call throws
        /// before anything is drawn.
        /// </summary>
        protected override void Paint(System.Drawing.Graphics graphics,
            System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value,
            object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            int currentValue = 0;
            currentValue = int.Parse(value.ToString());
            
            // Paint the borders.
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            // Calculate the area in which to draw the cell's interior.
            Rectangle borderWidths = this.BorderWidths(advancedBorderStyle);
            // Interior rectangle inside the cell borders. It is used for both the background fill
            // and, after padding, the bar and text.
            Rectangle valBounds = new Rectangle( cellBounds.Left + borderWidths.Left,
                                                 cellBounds.Top + borderWidths.Top,
                                                 cellBounds.Width - borderWidths.Right,
                                                 cellBounds.Height - borderWidths.Bottom);


            // The selection colour is used only when the cell is selected and the caller asked for
            // the selection background.
            Color cellBackground;
            if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected &&
                (paintParts & DataGridViewPaintParts.SelectionBackground) == DataGridViewPaintParts.SelectionBackground)
            {
                cellBackground = cellStyle.SelectionBackColor;
            }
            else
            {
                cellBackground = cellStyle.BackColor;
            }

            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                using (SolidBrush cellBackgroundBrush = new SolidBrush(cellBackground))
                {
                    graphics.FillRectangle(cellBackgroundBrush, valBounds);
                }
            }
            
            // A negative value means no progress bar is drawn.
            if (currentValue < 0)
            {
                // Leaving here also skips the percentage text and the error icon, so only the
                // border and background appear.
                return;
                
            }

            // If the currentValue is below the minimum, make it the minimum value.
            if (currentValue < mimimumValue)
            {
                // For example, with range 10..100, a value of 5 becomes 10 and a value of 250
                // becomes 100. The fraction that follows is then (value - min) / (max - min), so
                // 55 gives 0.5.
                currentValue = mimimumValue;
            }

            if (currentValue > maximumValue)
            {
                currentValue = maximumValue;
            }

            // Calculate the percentage of progress bar to fill.
            double percentage = ((double)(currentValue -
                                                      mimimumValue)) /
                                                      (maximumValue - mimimumValue);

            // Calculate the progress bar position and bounds.
            valBounds.Offset(cellStyle.Padding.Right, cellStyle.Padding.Top);
            // Shrinks the area by the total horizontal and vertical padding after the offset, so
            // the bar stays within the padded region.
            valBounds.Width = valBounds.Width - cellStyle.Padding.Horizontal;
            valBounds.Height = valBounds.Height - cellStyle.Padding.Vertical;


            if ((paintParts & DataGridViewPaintParts.ContentForeground) == DataGridViewPaintParts.ContentForeground)
            {
                // Draw the progress bar border.
                Rectangle progressBarBounds = valBounds;
                // Leaves a 3-pixel margin on each side before drawing the 1-pixel black outline.
                progressBarBounds.Inflate(-3, -3);
                graphics.DrawRectangle(Pens.Black, progressBarBounds);

                // Adjust the bounds to paint the progress bar fill.
                Rectangle rect = new Rectangle(progressBarBounds.Left + 1, progressBarBounds.Top + 1, progressBarBounds.Width - 1, progressBarBounds.Height - 1);
                // Fill width scales with the fraction. For an inner width of 80 and a fraction of
                // 0.25 it is 20, and a fraction of 0 gives an empty fill.
                rect.Width = (int)Math.Round(rect.Width * percentage);
                // Exactly 1 only when the clamped value equals Maximum, including values that were
                // clamped down from above it.
                if (percentage == 1.0f && changeFinishColor)
                {
                    graphics.FillRectangle(Brushes.SlateGray, rect);
                }
                else
                {
                    graphics.FillRectangle(Brushes.GreenYellow, rect);
                }
            }

            if (this.DataGridView.CurrentCellAddress.X == this.ColumnIndex &&
                this.DataGridView.CurrentCellAddress.Y == this.RowIndex &&
                (paintParts & DataGridViewPaintParts.Focus) == DataGridViewPaintParts.Focus)
            {
                bool cellCurrent = this.DataGridView.Focused;
            }

            // Draw the text content of the cell, ignoring alignment.
            if ((paintParts & DataGridViewPaintParts.ContentForeground) == DataGridViewPaintParts.ContentForeground)
            {
                // Draw a String representing the percentage value in the center of the cell content(progress bar). The String is formated as percentage.
                string s = string.Format("{0}%", Math.Round(percentage * 100));
                // Centres the label in both directions regardless of the cell style's alignment.
                TextFormatFlags flags = TextFormatFlags.VerticalCenter |
                    TextFormatFlags.HorizontalCenter;
                Color color = cellStyle.ForeColor;
                // Insets the text area by 2 pixels so the label does not touch the bar outline.
                valBounds.Inflate(-2, -2);
                TextRenderer.DrawText(graphics, s,
                    cellStyle.Font, valBounds, color, flags);
            }

            if ((paintParts & DataGridViewPaintParts.ErrorIcon) == DataGridViewPaintParts.ErrorIcon &&
                    this.DataGridView.ShowCellErrors && !string.IsNullOrEmpty(errorText))
            {
                Rectangle iconBounds = GetErrorIconBounds(graphics, cellStyle, rowIndex);
                // GetErrorIconBounds returns a position relative to the cell, so it is shifted by
                // the cell's origin before the icon is painted.
                iconBounds.Offset(cellBounds.X, cellBounds.Y);
                PaintErrorIcon(graphics, iconBounds, cellBounds, errorText);
            }
        }
    }

    #region VRDataGridViewRow Class
    /// <summary>
    /// Row type derived from RenteTecRow that implements IMelonDataGridViewRow. It holds file,
    /// folder, document, dictation, result and status properties as plain auto-properties with no
    /// logic of their own.
    /// </summary>
    public class VRDataGridViewRow : RenteTecRow, IMelonDataGridViewRow
    {
        public string FileName { get; set; }
        public string Folder { get; set; }
        public string RandomFolder { get; set; }
        public DocumentReference Document { get; set; }
        public DictationReference Dictation { get; set; }
        public bool Success { get; set; }
        public int ErrorID { get; set; }
        public string ErrorDetail { get; set; }
        public DateTime DateTime { get; set; }
        public string AccDocument { get; set; }
        public string Author { get; set; }
        public string WorktypeID { get; set; }
        public string DictationPath { get; set; }
        public string SpeechRecognitionResult { get; set; }
        public string SpeechRecognitionDetail { get; set; }
        public int AdaptationStatus{ get; set; }
        public string AdaptationStatusString { get; set; }
        public string AdaptationDetail { get; set; }
        public int ObjectID { get; set; }
        public DssPriorityStatus Priority { get; set; }
        public bool IsMovedToTop { get; set; }
        public bool IsCheckedRow { get; set; }

        /// <summary>
        /// Every new row starts with no Document and with IsCheckedRow set to true.
        /// </summary>
        public VRDataGridViewRow()
        {
            this.Document = null;
            this.IsCheckedRow = true;
        }
    }

    #endregion VRDataGridViewRow Class
}
