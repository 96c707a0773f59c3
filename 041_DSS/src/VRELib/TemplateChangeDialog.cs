/*
 * Lists a none entry followed by each template's file name, selects the row the caller put in
 * _nSelectedIndex, and on closing with OK writes the selected row back into that field. The caller
 * sets _sAppName, _sStringNone and _nSelectedIndex, calls FillTemplateList, shows the dialog, then
 * reads _nSelectedIndex; row 0 is none and row n is template n - 1.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace VRELib
{
    /// <summary>
    /// Chooses the template of the document: none, or one of the templates (by file name). The
    /// choice is the index in that list (0 is none).
    /// </summary>
    public class TemplateChangeDialog : Form
    {
        private readonly ListBox templateList = new ListBox();

        public string _sAppName;
        public string _sStringNone;
        /// <summary>
        /// Read by FillTemplateList to select a row and overwritten only when the dialog closes
        /// with OK and a row selected.
        /// </summary>
        public int _nSelectedIndex;

        public TemplateChangeDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 240);
            templateList.SetBounds(12, 12, 296, 180);
            Button okButton = new Button();
            okButton.Text = Glossary.GetString(1001);
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(142, 204, 80, 26);
            Button cancelButton = new Button();
            cancelButton.Text = Glossary.GetString(1002);
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(228, 204, 80, 26);
            Controls.AddRange(new Control[] { templateList, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            // A double-click closes the dialog as OK, so OnFormClosing stores the row selected at
            // that moment.
            templateList.DoubleClick += delegate { DialogResult = DialogResult.OK; };
        }

        /// <summary>The recorder whose buttons may move the choice.</summary>
        public DSS.DeviceOperation.Device Device { get; set; }

        /// <summary>
        /// Lists none and the templates, with the current choice selected.
        /// </summary>
        public void FillTemplateList(List<string> templates)
        {
            Text = _sAppName;
            templateList.Items.Clear();
            // A null none text still adds an empty first row, so the templates always start at row
            // 1.
            templateList.Items.Add(_sStringNone ?? string.Empty);
            foreach (string template in templates)
            {
                templateList.Items.Add(Path.GetFileName(template));
            }
            // Out-of-range values select nothing: with two templates there are three rows, so 3 or
            // -1 leave the list unselected.
            if (_nSelectedIndex >= 0 && _nSelectedIndex < templateList.Items.Count)
            {
                templateList.SelectedIndex = _nSelectedIndex;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Cancel, closing the window, or OK with no row selected leave _nSelectedIndex as the
            // caller set it.
            if (DialogResult == DialogResult.OK && templateList.SelectedIndex >= 0)
            {
                _nSelectedIndex = templateList.SelectedIndex;
            }
            base.OnFormClosing(e);
        }
    }
}
