/*
 * Edits a FormatConversion property through a modal ConvertDictationDialog. For properties whose
 * converter is AudioFormatConverter or FileFormatConverter, it offers the converter's standard
 * values in a drop-down list. In the list case, EditValue keeps the editor service and the current
 * value in fields and opens a ListBox through DropDownControl. The Click and KeyDown handlers
 * close the list and overwrite selectItem with the chosen entry, and EditValue then returns
 * selectItem; any other property gets null.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using DSS.GUIControlLib.OptionDialog;
using DSS.GUIResourceLib;
using DSS.GUIControlLib;
using DSS.FileOperationLib;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// 変換設定用のエディタ
    /// </summary>
    class PropertyFormatConvertion : System.Drawing.Design.UITypeEditor
    {
        private const int cICON_WIDTH = 16;
        private const int cICON_HEIGHT = 16;
        private const int cMERGE_ICON_TEXT = 2;	// 余白

        /// <summary>
        /// Holds a value only while one drop-down is open, and is cleared afterwards; the handlers
        /// call CloseDropDown on it.
        /// </summary>
        private IWindowsFormsEditorService edSvc;
        /// <summary>
        /// Starts as the incoming value, so closing the list without a choice returns that value
        /// unchanged.
        /// </summary>
        private object selectItem;
        public PropertyFormatConvertion()
        { }


        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // DropDown is the style for the converter-based properties that EditValue serves with
            // its list.
            UITypeEditorEditStyle style = UITypeEditorEditStyle.DropDown;

            if ((context != null) && (context.PropertyDescriptor.PropertyType == typeof(FormatConversion)))
            {
                style = UITypeEditorEditStyle.Modal;
            }

            return style;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            Log.Output(Log.LogType.Info, "PropertyFormatConvertion", "EditValue", "イベント発生");

            object ret = null;

            if (context.PropertyDescriptor.PropertyType == typeof(FormatConversion))
            {
                FormatConversion property = value as FormatConversion;

                // 一時オブジェクト初期化
                ConvertDictationDialog converter = new ConvertDictationDialog();
                converter.DeleteCheck = property.OriginalDeletion;
                converter.AutoConvertCheck = property.Enabled;
                converter.AudioFormat = property.AudioFormatValue;
                converter.StartPosition = FormStartPosition.CenterParent;
                //ダイアログを簡易設定と詳細設定で表示する。
                converter.Setting = ConvertDictationDialog.SettingOption.FullSetting;

                // OK copies the three fields back; after a cancel the property keeps its values
                // but is still cloned below.
                if (converter.ShowDialog() == DialogResult.OK)
                {
                    // 一時オブジェクトから戻す
                    property.OriginalDeletion = converter.DeleteCheck;
                    property.Enabled = converter.AutoConvertCheck;
                    property.AudioFormatValue = converter.AudioFormat;
                }

                ret = (FormatConversion)property.Clone();

            }
            else if ((context.PropertyDescriptor.Converter is AudioFormatConverter) || (context.PropertyDescriptor.Converter is FileFormatConverter))
            {
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc != null)
                {
                    ICollection collection = context.PropertyDescriptor.Converter.GetStandardValues();
                    string[] objArray = new string[collection.Count];
                    // CopyTo into a string array needs every standard value to be a string.
                    collection.CopyTo(objArray, 0);

                    ListBox listBox = new ListBox();
                    listBox.DrawMode = DrawMode.Normal;
                    listBox.BorderStyle = BorderStyle.None;
                    listBox.SelectionMode = SelectionMode.One;
                    listBox.ItemHeight = cICON_HEIGHT;
                    listBox.Items.AddRange(objArray);
                    listBox.Height = listBox.PreferredHeight;
                    listBox.SelectedItem = value;
                    listBox.Click += new EventHandler(list_Click);
                    listBox.KeyDown += new KeyEventHandler(list_KeyDown);

                    selectItem = value;

                    // DropDownControl blocks until a handler calls CloseDropDown, so selectItem is
                    // read only after the user has chosen or escaped.
                    edSvc.DropDownControl(listBox);

                    ret = selectItem;
                }

                // If the service was not available, the list is never shown and ret stays null.
                edSvc = null;

            }

            return ret;
        }

        private void list_KeyDown(object sender, KeyEventArgs e)
        {
            // Return or Space take the selection only if there is one; Escape closes without
            // changing selectItem, and other keys do nothing.
            if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Space))
            {
                edSvc.CloseDropDown();

                ListBox listBox = (ListBox)sender;
                if (listBox.SelectedIndex >= 0)
                {
                    selectItem = listBox.SelectedItem;
                    return;
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                edSvc.CloseDropDown();
            }
        }

        private void list_Click(object sender, EventArgs e)
        {
            edSvc.CloseDropDown();
            ListBox listBox = (ListBox)sender;

            // With no selection, SelectedIndex is -1 and the original value is kept.
            if (listBox.SelectedIndex >= 0)
            {
                selectItem = listBox.SelectedItem;
            }
        }

    }

}
