/*
 * Restricts the drop-down cell's editor to author IDs. When focus enters, the cell subscribes to
 * the grid's EditingControlShowing event. Each time the editor appears, the list is reloaded to
 * hold the cell's current value followed by every other ID from the configured author list. Enter,
 * Tab, validation and drop-down handling come from the base class, which also removes the grid
 * subscription on leave.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using SelsaTro;
using OptionManagement;
using DSS;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
    //--------------------------------------------------------------------------//

    public class DataGridViewAuthorComboBoxCell : DataGridViewDropDownComboBoxCell
    {
        public DataGridViewAuthorComboBoxCell()
            : base()
        {
            this.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
        }
        #region Base Function
        /// <summary>
        /// Runs each time the grid shows an editor while this cell is subscribed. Clearing
        /// editValue at the end lets the base Validating or PreviewKeyDown handler commit the next
        /// choice once.
        /// </summary>
        protected override void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox combo = (ComboBox)e.Control;

            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.DropDown += new EventHandler(combo_DropDown);
            combo.Validating += new CancelEventHandler(combo_Validating);
            combo.PreviewKeyDown += new PreviewKeyDownEventHandler(combo_PreviewKeyDown);

            // 본인 이외의 Author ID 삭제
            for (int i = combo.Items.Count - 1; i >= 0; i--)
            {
                // The loop walks backwards so RemoveAt does not shift items not yet visited. Only
                // entries equal to the current value stay; for example, items A, B, C with value B
                // leave just B.
                if ((string)combo.Items[i] != (string)this.Value)
                {
                    combo.Items.RemoveAt(i);
                }
            }

            CfgWfAuthor cfgAuthor = UtilDataManager.GetInstance().CfgAuthor;
            if (cfgAuthor != null)
            {
                foreach (CfgWfAuthorID authorID in cfgAuthor.arrAuthorIDList)
                {
                    // The current value is skipped because it is already in the list, so it does
                    // not appear twice.
                    if ((string)this.Value != authorID.strId)
                    {
                        combo.Items.Add(authorID.strId);
                    }
                }
            }

            this.editValue = null;
        }

        protected override void OnEnter(int rowIndex, bool throughMouseClick)
        {
            // EventCheck keeps this cell to one grid subscription. The base OnLeave removes that
            // subscription and resets the flag.
            if (!this.EventCheck)
            {
                this.DataGridView.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
                this.EventCheck = true;
            }
            base.OnEnter(rowIndex, throughMouseClick);
        }
        #endregion
    }
}
