/*
 * Event data that carries the DataGridViewColumn a filter click refers to. Column stays null until
 * the caller sets it after construction.
 */
using System;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
    public class FilterCliickEventArgs : EventArgs
    {
        private DataGridViewColumn column;

        public DataGridViewColumn Column
        {
            get
            {
                return column;
            }
            set
            {
                column = value;
            }
        }

        public FilterCliickEventArgs()
            : base()
        {
        }
    }
}
