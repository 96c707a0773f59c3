/*
 * Shows a checkbox list of filter values for one grid column and reads back the chosen values.
 * Each node's Tag holds a FilterList entry, which carries a raw value, an extra value and a
 * checked flag. The node's display text comes from the column type. A caller clears the panel,
 * adds entries with AddMenuItem, and reads the checked ones with SelectedMenu, typically after
 * OkClick. CompareValue orders FilterList entries by ListValue using the column's compare
 * function.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SelsaTro;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
    public class FilterList
    {
        private object listValue;

        public object ListValue
        {
            get { return listValue; }
            set { listValue = value; }
        }

        private object addition;

        public object Addition
        {
            get { return addition; }
            set { addition = value; }
        }

        private bool check;

        public bool Checked
        {
            get { return check; }
            set { check = value; }
        }

        public FilterList()
        {
            listValue = null;
            addition = null;
            check = false;
        }
    }

    public partial class FilterPanel : UserControl
    {
        /// <summary>
        /// The handlers are attached straight to the OK button's Click, so the sender they receive
        /// is the button, not this panel.
        /// </summary>
        public event EventHandler OkClick
        {
            add { this.okButton.Click += value; }
            remove { this.okButton.Click -= value; }
        }

        public event EventHandler CancelClick
        {
            add { this.cancelButton.Click += value; }
            remove { this.cancelButton.Click -= value; }
        }

        public FilterPanel()
        {
            InitializeComponent();

            // This value replaces the item height of 15 set in InitializeComponent.
            menuTreeView.ItemHeight = 18;

            okButton.Text = Glossary.GetString(3029);
            cancelButton.Text = Glossary.GetString(3030);
        }

        /// <summary>
        /// Only top-level checked nodes are read, and AddMenuItem adds nodes only at that level.
        /// Entries already in lists are kept, since the list is appended to and never cleared.
        /// </summary>
        public void SelectedMenu(ref List<FilterList> lists)
        {
            foreach (TreeNode node in menuTreeView.Nodes)
            {
                if (node.Checked == true)
                {
                    FilterList filterList = node.Tag as FilterList;
                    if (filterList != null)
                    {
                        lists.Add(filterList);
                    }
                }
            }
        }

        public void Clear()
        {
            menuTreeView.Nodes.Clear();
        }

        /// <summary>
        /// "1" maps to one glossary string. "0", null and any other value map to the second string.
        /// </summary>
        private string GetYesNoText(string value)
        {
            if (value == "1")
                return Glossary.GetString(1270);
            else if (value == "0")
                return Glossary.GetString(1271);

            return Glossary.GetString(1271);
        }

        private string GetListText(FilterList list, GeneralDataGridView.ColumnType type)
        {
            string listText;
            // This cast throws when ListValue is not a string. A null value stays null and is
            // returned as the text for types that keep the raw value.
            string value = (string)list.ListValue;
            listText = value;
            switch (type)
            {
                case GeneralDataGridView.ColumnType.ProcessStatus:
                    {
                        // Both enums start as -1 casts, are filled by ref from the text by
                        // GetProcessStatusEnumValue, and the resulting pair is turned into display
                        // text.
                        DictationProcess dictationProcess = (DictationProcess)(-1);
                        DictationStatus dictationStatus = (DictationStatus)(-1);
                        GeneralDataGridView.GetProcessStatusEnumValue(value, ref dictationProcess, ref dictationStatus);
                        listText = DSSDataGridView.GetProcessStatusString(dictationProcess, dictationStatus);
                    }
                    break;
                case GeneralDataGridView.ColumnType.Priority:
                    // Only "1" gets the first string. Every other value, "0" included, gets the
                    // second.
                    if (value == "1")
                        listText = Glossary.GetString(1129);
                    else if (value == "0")
                        listText = Glossary.GetString(1090);
                    else
                        listText = Glossary.GetString(1090);
                    break;
                case GeneralDataGridView.ColumnType.InstructionComment:
                    listText = GetYesNoText(value);
                    break;
                case GeneralDataGridView.ColumnType.Encrypted:
                    listText = GetYesNoText(value);
                    break;
                case GeneralDataGridView.ColumnType.Locked:
                    listText = GetYesNoText(value);
                    break;
                case GeneralDataGridView.ColumnType.VoiceRecognition:
                    listText = GetYesNoText(value);
                    break;
                case GeneralDataGridView.ColumnType.LocationStatus:
                    listText = GetYesNoText(value);
                    break;
                case GeneralDataGridView.ColumnType.Receiver:
                    // For Receiver, the display text comes from Addition instead of the raw value.
                    listText = (string)list.Addition;
                    break;
                // These types, and any type without a case, show the raw value unchanged.
                case GeneralDataGridView.ColumnType.DoSpeechRecognition:
                    break;
                case GeneralDataGridView.ColumnType.PriorityLevel:
                    break;
            }

            return listText;
        }

        /// <summary>
        /// A null list adds a placeholder node whose text is a glossary string in parentheses. Its
        /// FilterList has empty strings, so SelectedMenu can return an entry with an empty value.
        /// The check argument is used only in this case. Otherwise the node's check state comes
        /// from list.Checked.
        /// </summary>
        public void AddMenuItem(FilterList list, GeneralDataGridView.ColumnType type, bool check)
        {
            TreeNode node = new TreeNode();

            if (list != null)
            {
                node.Text = GetListText(list, type);
                node.Tag = list;
                node.Checked = list.Checked;
            }
            else
            {
                StringBuilder text = new StringBuilder();
                text.Append("(");
                text.Append(Glossary.GetString(1521));
                text.Append(")");
                node.Text = text.ToString();

                FilterList filterList = new FilterList();
                filterList.ListValue = "";
                filterList.Addition = "";

                node.Tag = filterList;
                node.Checked = check;
            }

            menuTreeView.Nodes.Add(node);
        }


        private void menuTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
        }
    }

    /// <summary>
    /// Comparer for sorting filter entries by ListValue with the compare function for a column
    /// type.
    /// </summary>
    public class CompareValue : IComparer<FilterList>
    {
        GeneralDataGridView.CompareFunc func;

        public CompareValue(GeneralDataGridView.ColumnType type)
        {
            func = GeneralDataGridView.GetCompareFunc(type);
        }

        public int Compare(FilterList x, FilterList y)
        {
            // When the column type has no compare function, every pair compares as equal, so a
            // sort gives no defined order.
            if (func != null)
                return func.Invoke(x.ListValue, y.ListValue);

            return 0;
        }
    }
}
