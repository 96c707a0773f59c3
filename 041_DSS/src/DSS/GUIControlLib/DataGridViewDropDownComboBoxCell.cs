/*
 * Base combo-box cell that commits the editor's text when the user presses Enter or Tab or when
 * the editor validates, and widens the drop-down to fit its items. Subclasses subscribe
 * dataGridView1_EditingControlShowing on enter and hook the protected handlers there. OnLeave here
 * removes that grid subscription whenever EventCheck is set. editValue is shared by the key and
 * validation handlers: whichever runs first while it is null copies the edited text into both item
 * lists and the current cell. Later calls do nothing until a subclass resets editValue to null.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using SelsaTro;

namespace DSS.GUIControlLib
{
    //--------------------------------------------------------------------------//
    public class DataGridViewDropDownComboBoxCell : DataGridViewComboBoxCell
    {
        protected bool EventCheck = false;    // Event 중복으로 추가 방지 및 중복 처리방지.
        /// <summary>
        /// Null means the current edit has not been committed yet. It is set by the first Enter,
        /// Tab or Validating after editing starts.
        /// </summary>
        protected string editValue = null;
        
        #region 생성자, Properties
        public DataGridViewDropDownComboBoxCell()
        {
            this.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
        }

        #region Base Function
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Forces window colours and a regular-weight font on the editor, whatever the cell's
            // own style says.
            dataGridViewCellStyle.BackColor = SystemColors.Window;
            dataGridViewCellStyle.ForeColor = SystemColors.WindowText;

            dataGridViewCellStyle.Font = new Font(dataGridViewCellStyle.Font, FontStyle.Regular);

            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        }

        protected override void OnEnter(int rowIndex, bool throughMouseClick)
        {
            base.OnEnter(rowIndex, throughMouseClick);
        }

        protected override void OnLeave(int rowIndex, bool throughMouseClick)
        {
            if (this.EventCheck)
            {
                // Removing a new delegate for the same method and target detaches the handler
                // added on enter. Without this, the grid would keep calling this cell after focus
                // moves.
                this.DataGridView.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
                this.EventCheck = false;
            }
            base.OnLeave(rowIndex, throughMouseClick);
        }
        #endregion

        /// <summary>
        /// Empty hook that subclasses override to configure the editor when the grid shows it.
        /// </summary>
        protected virtual void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
        }
        #endregion

        #region Editing Event Handler
        protected void combo_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            DataGridViewComboBoxEditingControl combo = sender as DataGridViewComboBoxEditingControl;
            DataGridView dataGridView = combo.EditingControlDataGridView;

            if (e.KeyCode == Keys.Return ||
                e.KeyCode == Keys.Tab)
            {
                // Only the first Enter or Tab commits; combo_Validating uses the same null guard,
                // so a value is written once per edit.
                if (this.editValue == null)
                {
                    editValue = (string)this.EditedFormattedValue;
                            
                    // The text is added to both the editor list and the cell's own Items, so the
                    // value assigned below is one the combo cell lists.
                    if (combo.Items.IndexOf(editValue) == -1)
                    {
                        combo.Items.Add(editValue);
                    }
                    if (this.Items.IndexOf(editValue) == -1)
                    {
                        this.Items.Add(editValue);
                    }
                    combo.EditingControlFormattedValue = editValue;
                    // Writes to the grid's current cell, which owns the editor that raised this
                    // event.
                    dataGridView.CurrentCell.Value = editValue;
                }
            }
        }
        
        protected void combo_Validating(object sender, CancelEventArgs e)
        {
            DataGridViewComboBoxEditingControl combo = sender as DataGridViewComboBoxEditingControl;
            DataGridView dataGridView = combo.EditingControlDataGridView;

            // Same commit path as the Enter and Tab case, so leaving the editor by other means
            // also stores the typed text.
            if (this.editValue == null)
            {
                editValue = (string)this.EditedFormattedValue;

                if (combo.Items.IndexOf(editValue) == -1)
                {
                    combo.Items.Add(editValue);
                }
                if (this.Items.IndexOf(editValue) == -1)
                {
                    this.Items.Add(editValue);
                }
                combo.EditingControlFormattedValue = editValue;
                dataGridView.CurrentCell.Value = editValue;
            }
        }

        protected void combo_DropDown(object sender, EventArgs e)
        {
            DataGridViewComboBoxEditingControl combo = sender as DataGridViewComboBoxEditingControl;
            if (combo == null)
            {
                Log.Output(Log.LogType.Warn, MethodBase.GetCurrentMethod(), "combo == null");
                return;
            }

            // Each non-empty item is measured with the grid font. DropDownWidth is then updated
            // through GetDropDownListWidth, which receives the width produced for the previous
            // item, so the final value reflects all items.
            Graphics g = combo.CreateGraphics();
            if ((this.DataGridView == null) ||
                (this.DataGridView.Font == null))
            {
                Log.Output(Log.LogType.Warn, MethodBase.GetCurrentMethod(), "(this.DataGridView == null) || (this.DataGridView.Font == null)");
                return;
            }
            Font font = this.DataGridView.Font;
            foreach (string item in combo.Items)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    SizeF textSize = g.MeasureString(item, font);
                    this.DropDownWidth = SelsaTro.SelsaTro.GetDropDownListWidth(this.DropDownWidth, textSize.Width);
                }
            }
        }
        #endregion    
    }
}
