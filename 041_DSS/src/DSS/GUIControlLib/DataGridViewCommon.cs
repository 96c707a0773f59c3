/*
 * Provides two combo box cell types for a DataGridView. The first shows plain text until the cell
 * is edited and widens its drop-down list to fit the items. The second offers work type IDs. Each
 * cell subscribes to the grid's EditingControlShowing event when it is entered, and in that
 * handler it sets up the editing ComboBox: its draw mode, its style, its items and the handlers on
 * its events. The EventCheck flag keeps the grid subscription to one per entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelsaTro;
using OptionManagement;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// Text combo cell: its drop-down list is widened so the item text fits.
    /// </summary>
    public class DataGridViewTextComboBoxCell : DataGridViewComboBoxCell
    {
        /// <summary>
        /// True while this cell is subscribed to the grid's EditingControlShowing event, so OnEnter
        /// and OnLeave add and remove the handler in pairs.
        /// </summary>
        private bool EventCheck = false;

        public DataGridViewTextComboBoxCell()
            : base()
        {
            DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
        }

        protected override void OnEnter(int rowIndex, bool throughMouseClick)
        {
            // Without this guard, entering the cell again would subscribe a second time, and the
            // editing setup would run twice.
            if (EventCheck == false)
            {
                this.DataGridView.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);

                EventCheck = true;
            }

            base.OnEnter(rowIndex, throughMouseClick);
        }

        protected override void OnLeave(int rowIndex, bool throughMouseClick)
        {
            if (EventCheck == true)
            {
                // A new delegate for the same method and target counts as equal to the one added,
                // so this removes the earlier subscription.
                this.DataGridView.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);

                EventCheck = false;
            }

            base.OnLeave(rowIndex, throughMouseClick);
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox comboBox = e.Control as ComboBox;

            // The grid can show an editing control that is not a ComboBox, so the handler returns
            // at once in that case.
            if (comboBox == null)
                return;

            comboBox.DrawMode = DrawMode.Normal;
            comboBox.DropDown += new EventHandler(combo_DropDown);
        }

        protected void combo_DropDown(object sender, EventArgs e)
        {
            DataGridViewComboBoxEditingControl control = sender as DataGridViewComboBoxEditingControl;
            if (control == null)
                return;

            Font font = control.Font;
			// If DropDwonBox Font is null, Use DataGridViewCell Font
			if (font == null)
			{
				font = this.DataGridView.Font;
			}

            Graphics g = control.CreateGraphics();

            foreach (string item in control.Items)
            {
                // Null and empty items are skipped and do not change the width.
                if (string.IsNullOrEmpty(item) == true)
                    continue;

                SizeF sf = g.MeasureString(item, font);
                // DropDownWidth is passed in and written back for each item, so every measured
                // item text feeds into the final width.
                DropDownWidth = SelsaTro.SelsaTro.GetDropDownListWidth(DropDownWidth, sf.Width);
            }
        }
    }

    /// <summary>
    /// Work type combo cell: its editing list holds the current value plus the IDs from
    /// UtilDataManager.
    /// </summary>
    public class DataGridViewWorkTypeComboBoxCell : DataGridViewDropDownComboBoxCell
    {
        public DataGridViewWorkTypeComboBoxCell()
            : base()
        {
            DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
        }

        protected override void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // This is a direct cast, so an editing control that is not a ComboBox throws here.
            ComboBox comboBox = (ComboBox)e.Control;

            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.DropDown += new EventHandler(combo_DropDown);
            comboBox.Validating += new System.ComponentModel.CancelEventHandler(combo_Validating);
            comboBox.PreviewKeyDown += new PreviewKeyDownEventHandler(combo_PreviewKeyDown);

            // The loop runs backwards so RemoveAt never shifts an index it has yet to visit. It
            // keeps only the items equal to the current Value.
            for (int i = comboBox.Items.Count - 1; i >= 0; i--)
            {
                if ((string)comboBox.Items[i] != (string)this.Value)
                {
                    comboBox.Items.RemoveAt(i);
                }
            }

            CfgWfWorktype workTypeList = UtilDataManager.GetInstance().CfgWorktype;
            if (workTypeList != null)
            {
                // Every configured ID except the current value is appended. For example, items
                // [A,B,C] with Value B become [B], and then each configured ID other than B is
                // added after it. If no work type list is configured, only the current value is
                // kept.
                foreach (CfgWfWorktypeID cfgWorkTypeID in workTypeList.arrWorktypeIDList)
                {
                    if ((string)this.Value != cfgWorkTypeID.strId)
                    {
                        comboBox.Items.Add(cfgWorkTypeID.strId);
                    }
                }
            }

            // editValue is cleared each time the editing control is set up.
            editValue = null;
        }

        protected override void OnEnter(int rowIndex, bool throughMouseClick)
        {
            if (EventCheck == false)
            {
                this.DataGridView.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);

                EventCheck = true;
            }

            base.OnEnter(rowIndex, throughMouseClick);
        }
    }
}
