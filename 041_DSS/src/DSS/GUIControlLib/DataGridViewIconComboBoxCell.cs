/*
 * Combo-box cell that shows no text in the cell itself and paints one fixed icon, chosen by the
 * IconType passed to the constructor. The icon is centred in the cell only when the cell's Tag is
 * the string "1". While the cell has focus it subscribes to the grid's EditingControlShowing event
 * and switches the editor to owner-draw. DrawItem_Event then renders the items "1" and "0" as
 * glossary strings and widens the drop-down to fit. The images are loaded on first use and held in
 * static fields shared by every instance of the cell.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using SelsaTro;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
    //--------------------------------------------------------------------------//
    // Image만 표시하는 DataGridViewComboBoxCell
    
    public class DataGridViewIconComboBoxCell : DataGridViewComboBoxCell
    {
        /// <summary>
        /// Resource names passed to GUIResourceLib.Accessor.GetImage, one for each IconType except
        /// None.
        /// </summary>
        private const string LocationStatusImageName = "DM_TM_Icon_OffLineMode_22";
        private const string PriorityImageName = "DM_TM_Icon_PriorityHigh_22";
        private const string VoiceRecognitionImageName = "DM_TM_Icon_VoiceRecognition_22";
        private const string LockedImageName = "DM_TM_Icon_Rocked_22";
        private const string EncryptedImageName = "DM_TM_Icon_Encrypted2_22";
        private const string InstructionCommentImageName = "DM_TM_Icon_InstructionComment_22";
       
        // Dictation Menu Link때문에 캐싱
        private static System.Drawing.Image locationStatusImage;
        private static System.Drawing.Image priorityImage;
        private static System.Drawing.Image voiceRecognitionImage;
        private static System.Drawing.Image lockedImage;
        private static System.Drawing.Image encryptedImage;
        private static System.Drawing.Image instructionCommentImage;

        /// <summary>
        /// None makes Paint draw an empty cell; each other value selects one of the cached images
        /// in GetImage.
        /// </summary>
        public enum IconType
        {
            None = 0,
            LocationStatus = 1,
            Priority = 2,
            VoiceRecognition = 3,
            Locked = 4,
            Encrypted = 5,
            InstructionComment = 6
        }
         
        /// <summary>
        /// Fixed at construction; nothing changes it afterwards.
        /// </summary>
        private IconType imageType;

        /// <summary>
        /// True while the EditingControlShowing subscription added in OnEnter is in place; OnLeave
        /// clears it.
        /// </summary>
        bool EventCheck;

        public DataGridViewIconComboBoxCell(DataGridViewIconComboBoxCell.IconType type)
        {
            imageType = type;
            this.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            EventCheck = false;
        }

        /// <summary>
        /// Loads the image for a type on first request and caches it in a static field. Later calls
        /// from any instance return that same object. None or an unlisted value returns null.
        /// </summary>
        private System.Drawing.Image GetImage(IconType type)
        {
            switch (type)
            {
                case IconType.LocationStatus:
                    if (locationStatusImage == null)
                    {
                        locationStatusImage = GUIResourceLib.Accessor.GetImage(LocationStatusImageName);
                    }
                    return locationStatusImage;

                case IconType.Priority:
                    if (priorityImage == null)
                    {
                        priorityImage = GUIResourceLib.Accessor.GetImage(PriorityImageName);
                    }
                    return priorityImage;

                case IconType.VoiceRecognition:
                    if (voiceRecognitionImage == null)
                    {
                        voiceRecognitionImage = GUIResourceLib.Accessor.GetImage(VoiceRecognitionImageName);
                    }
                    return voiceRecognitionImage;

                case IconType.Locked:
                    if (lockedImage == null)
                    {
                        lockedImage = GUIResourceLib.Accessor.GetImage(LockedImageName);
                    }
                    return lockedImage;

                case IconType.Encrypted:
                    if (encryptedImage == null)
                    {
                        encryptedImage = GUIResourceLib.Accessor.GetImage(EncryptedImageName);
                    }
                    return encryptedImage;

                case IconType.InstructionComment:
                    if (instructionCommentImage == null)
                    {
                        instructionCommentImage = GUIResourceLib.Accessor.GetImage(InstructionCommentImageName);
                    }
                    return instructionCommentImage;

                default:
                    return null;
            }
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }
        
        #region Base Function
        protected override void OnEnter(int rowIndex, bool throughMouseClick)
        {
            if (!EventCheck)
            {
                this.DataGridView.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
                EventCheck = true;
            }
                
            base.OnEnter(rowIndex, throughMouseClick);
        }

        protected override void OnLeave(int rowIndex, bool throughMouseClick)
        {
            if (EventCheck)
            {
                this.DataGridView.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
                EventCheck = false;
            }
            base.OnLeave(rowIndex, throughMouseClick);
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewComboBoxEditingControl combo = e.Control as DataGridViewComboBoxEditingControl;

            combo.DrawMode = DrawMode.OwnerDrawFixed;
            // Removing before adding stops this cell's DrawItem handler from stacking when the
            // same editor control is shown again.
            combo.DrawItem -= new DrawItemEventHandler(this.DrawItem_Event);
            combo.DrawItem += new DrawItemEventHandler(this.DrawItem_Event);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // A null value or IconType.None paints only the background and borders, with blank
            // text and no icon.
            if (value == null ||
                this.imageType == IconType.None)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, "", "", errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }
            
            // Shrinks the cell by its border widths, then centres a square of GetIconSize(cell
            // height) in what remains. For example, a 100x24 cell with 1-pixel right and bottom
            // borders gives a 99x23 area; an icon size of 16 lands at x offset 41 and y offset 3.
            Rectangle adjustedCellBounds = cellBounds;
            Rectangle border = this.BorderWidths(advancedBorderStyle);
            adjustedCellBounds.X += border.X;
            adjustedCellBounds.Y += border.Y;
            adjustedCellBounds.Height -= border.Height;
            adjustedCellBounds.Width -= border.Width;
            int controlSize = SelsaTro.SelsaTro.GetIconSize(this.Size.Height);

            Rectangle iconBounds = new Rectangle(
                adjustedCellBounds.X + (adjustedCellBounds.Width - controlSize) / 2,
                adjustedCellBounds.Y + (adjustedCellBounds.Height - controlSize) / 2,
                controlSize,
                controlSize);

     
            // The base paint draws background, border and selection with empty text, so the stored
            // value never shows as text.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, "",
                "", errorText, cellStyle, advancedBorderStyle, paintParts);

            // The icon is drawn only when Tag is exactly the string "1"; any other Tag leaves the
            // cell blank.
            if ((this.Tag is string) && ((string)this.Tag == "1"))
            {
                System.Drawing.Image img = GetImage(this.imageType);
                graphics.DrawImage(img, iconBounds);
            }
        }

        /// <summary>
        /// Draws one drop-down entry. The value "1" or "0" becomes a glossary string and anything
        /// else is drawn as empty text. DropDownWidth is then updated from the measured text width.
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
                // Uses the row's default font, converted to regular style if it is bold or
                // otherwise styled. Any exception here, such as a missing font or row, is logged
                // and the item is not drawn.
                font = this.DataGridView.Rows[this.RowIndex].DefaultCellStyle.Font;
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

            // Border widths from the grid's cell border style are trimmed off the item rectangle,
            // and the text is centred vertically in the area that remains.
            DataGridViewAdvancedBorderStyle border = ((DataGridViewComboBoxEditingControl)sender).EditingControlDataGridView.AdvancedCellBorderStyle;
            Rectangle adjustedCellBounds = e.Bounds;
            Rectangle dimension = BorderWidths(border);
            adjustedCellBounds.X += dimension.X;
            adjustedCellBounds.Y += dimension.Y;
            adjustedCellBounds.Height -= dimension.Height;
            adjustedCellBounds.Width -= dimension.Width;
            Rectangle adjustTextBounds = adjustedCellBounds;

            // A negative index means there is no list item to draw.
            if (e.Index < 0) return;

            try
            {
                string itemValue = ((ComboBox)sender).Items[e.Index].ToString();
                string text = string.Empty;
                if (itemValue == "1")
                {
                    text = Glossary.GetString(1129);
                }
                else if (itemValue == "0")
                {
                    text = Glossary.GetString(1090);
                }

                SizeF textSize = e.Graphics.MeasureString(text, font);

                // Vertical centring uses the measured text height. For example, a 20-pixel-high
                // area with 13-pixel text gives a y offset of 3 after truncation.
                adjustTextBounds = new Rectangle(
                    adjustedCellBounds.X,
                    adjustedCellBounds.Y + ((int)((adjustedCellBounds.Height - textSize.Height) / 2)),
                    adjustedCellBounds.Width,
                    adjustedCellBounds.Height);

                e.DrawBackground();
                CommonMethods.DrawString(e.Graphics, text, font,
                    new SolidBrush(e.ForeColor), adjustTextBounds);
                this.DropDownWidth = SelsaTro.SelsaTro.GetDropDownListWidth(this.DropDownWidth, textSize.Width);
            }
            catch (Exception)
            {
                ;
            }
        }
        #endregion
    }
}
