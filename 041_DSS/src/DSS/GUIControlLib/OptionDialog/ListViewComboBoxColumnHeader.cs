/*
 * Attaches a ComboBox to a list view column and exposes its items, sorting and drop-down style by
 * forwarding each to that box.
 */
using System.Windows.Forms;

namespace DSS.GUIControlLib.OptionDialog
{
    public class ListViewComboBoxColumnHeader : ColumnHeader
    {
        private ComboBox _cmbComboBox;

        public ComboBox.ObjectCollection Items
        {
            get { return _cmbComboBox.Items; }
        }

        public ComboBox ComboBox
        {
            get { return _cmbComboBox; }
        }

        public bool Sorted
        {
            get { return _cmbComboBox.Sorted; }
            set { _cmbComboBox.Sorted = value; }
        }

        public ComboBoxStyle DropDownStyle
        {
            get { return _cmbComboBox.DropDownStyle; }
            set { _cmbComboBox.DropDownStyle = value; }
        }

        public ListViewComboBoxColumnHeader()
            :base()
        {
            // Created here so the forwarding properties always have a box to read from.
            _cmbComboBox = new ComboBox();
        }
    }
}
