/*
 * Shows a Windows Forms dialog for editing a list of document extensions. A caller fills the list
 * through SupportDocumentType, can pass TemplateDocumentExtension to name entries that may not be
 * removed, and reads the edited list back through the same property. Add_Click upper-cases the
 * typed text, cuts everything up to and including a single dot, rejects duplicates, and shows each
 * extension with a name from ExtensionTypeName. The text-changed and selection handlers switch the
 * Add and Remove buttons on. Labels, column headers and button captions come from Glossary lookups
 * made after the designer setup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using DSS.GUIResourceLib;

using DSS.UtilityLib;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// 지원 문서 형식 설정 대화 상자입니다.
    /// </summary>
    public class SupportDocumentTypeDialog : DialogForm
    {
        private Button okButton;
        private Button cancelButton;
        private Button removeButton;
        private Button addButton;
        private TextBox inputDocumentTypeTextBox;

        private string titleText;
        private string informationText;
        private string infoDocumentText;
        private string addText;
        private string removeText;
        private string extensionColumnText;
        private string failColumnText;
        private string okText;
        private string cancelText;

        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Label informationLabel;
        private ListView documentTypeListView;
        private Label infoDocumentLabel;
        /// <summary>
        /// Extensions that Remove_Click refuses to delete. It starts empty, so every entry can be
        /// removed until TemplateDocumentExtension replaces it.
        /// </summary>
        private ArrayList _arrTemplateDocumentExtension;

        public SupportDocumentTypeDialog()
        {
            //
            // Windows Form 디자이너 지원에 필요합니다.
            //
            InitializeComponent();

            // Must run after InitializeComponent, because it writes text into the labels, buttons
            // and list view created there.
            InitializeSupportDocumentTypeDialogComponent();
            _arrTemplateDocumentExtension = new ArrayList();
        }

        public string[] SupportDocumentType
        {
            // Returns only the first column of each row, the extension text, in list order; the
            // name column is left out.
            get
            {
                List<string> supportDocumentExtension = new List<string>();
                foreach (ListViewItem item in this.documentTypeListView.Items)
                {
                    supportDocumentExtension.Add(item.Text);
                }
                return supportDocumentExtension.ToArray();
            }

            set
            {
                new System.Collections.Generic.List<string>();
                // Clearing first makes the setter replace the list rather than append to it.
                // Entries are added as given, without the upper-casing or duplicate check that
                // Add_Click applies.
                this.documentTypeListView.Items.Clear();
                foreach (string document in value)
                {
                    string extensionName;
                    ExtensionTypeName.GetExtensionTypeName(out extensionName, document);
                    this.documentTypeListView.Items.Add(document).SubItems.Add(extensionName);
                }
            }
        }

        public ArrayList TemplateDocumentExtension
        {
            set
            {
                this._arrTemplateDocumentExtension = value;
            }
        }

        /// <summary>
        /// SupportDocumentTypeDialog 컴포넌트 초기화
        /// </summary>
        private void InitializeSupportDocumentTypeDialogComponent()
        {
            this.titleText = Glossary.GetString(1981);
            this.informationText = Glossary.GetString(2134);
            this.infoDocumentText = Glossary.GetString(2135);
            this.addText = Glossary.GetString(1104);
            this.removeText = Glossary.GetString(1105);
            this.extensionColumnText = Glossary.GetString(1994);
            this.failColumnText = Glossary.GetString(1995);
            this.okText = Glossary.GetString(3029);
            this.cancelText = Glossary.GetString(3030);

            this.Text = titleText;
            this.informationLabel.Text = informationText;
            this.infoDocumentLabel.Text = infoDocumentText;
            this.addButton.Text = addText;
            this.removeButton.Text = removeText;

            // The extension column comes first to match each item's Text; the name column holds
            // the sub-item.
            this.documentTypeListView.Columns.Add(extensionColumnText, 80);
            this.documentTypeListView.Columns.Add(failColumnText, 130);

            this.okButton.Text = okText;
            this.cancelButton.Text = cancelText;
        }

        /// <summary>
        /// InputDocumentType_TextChanged event handler
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Event Argument.</param>
        private void InputDocumentType_TextChanged(object sender, EventArgs e)
        {
            // Add stays disabled only for empty text; text of only spaces still enables it.
            this.addButton.Enabled = !(string.IsNullOrEmpty(this.inputDocumentTypeTextBox.Text));
        }

        /// <summary>
        /// DocumentType_SelectedIndexChanged event handler
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Event Argument.</param>
        private void DocumentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler only turns Remove on; Remove_Click turns it off again after deleting an
            // entry.
            if (this.documentTypeListView.FocusedItem != null && this.documentTypeListView.FocusedItem.Selected == true)
            {
                this.removeButton.Enabled = true;
            }
        }

        /// <summary>
        /// Add_Click event handler
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Event Argument.</param>
        private void Add_Click(object sender, EventArgs e)
        {
            // Upper-casing makes "doc" and "DOC" the same entry for the ordinal duplicate check
            // below.
            string document = this.inputDocumentTypeTextBox.Text.ToUpper();
            string extensionName;
            int index;

            if (document.Contains("."))
            {
                index = 0;
                foreach (char c in this.inputDocumentTypeTextBox.Text)
                {
                    if (c.Equals('.'))
                    {
                        index++;
                    }
                }

                // Text with two or more dots, such as "a.b.doc", is dropped without any message.
                if (index >= 2)
                {
                    return;
                }
                else
                {
                    // For "*.doc" the dot is at index 1, so Remove(0, 2) leaves "DOC"; for "doc."
                    // nothing is left and the method returns.
                    index = document.IndexOf(".");
                    document = document.Remove(0, index + 1);
                    if (document.Length == 0)
                    {
                        return;
                    }
                }
            }


            // The comparison is exact and case-sensitive, so a lower-case entry loaded through
            // SupportDocumentType does not block its upper-case form.
            foreach (ListViewItem item in this.documentTypeListView.Items)
            {
                if (item.Text.Equals(document))
                {
                    return;
                }
            }

            ExtensionTypeName.GetExtensionTypeName(out extensionName, document);
            this.documentTypeListView.Items.Add(document).SubItems.Add(extensionName);
            // Clearing the box raises TextChanged, which turns the Add button off again.
            this.inputDocumentTypeTextBox.Clear();
        }

        /// <summary>
        /// Remove_Click event handler
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Event Argument.</param>
        private void Remove_Click(object sender, EventArgs e)
        {
            if (this.documentTypeListView.SelectedItems.Count == 0)
            {
                return;
            }

            // A selected extension that also appears in the template list triggers a warning and
            // stays in the list; this comparison is case-sensitive as well.
            string document = this.documentTypeListView.SelectedItems[0].Text;
            foreach (string s in this._arrTemplateDocumentExtension)
            {
                if (document.Equals(s))
                {
                    MessageBox.Show(Glossary.GetString(2096), Glossary.GetString(1981), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            this.documentTypeListView.Items.Remove(this.documentTypeListView.FocusedItem);
            this.inputDocumentTypeTextBox.Clear();
            // Remove stays off until a new selection raises SelectedIndexChanged.
            this.removeButton.Enabled = false;
        }

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드
        /// <summary>
        /// 이 메서드는 수정하지 마시기 바랍니다.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.inputDocumentTypeTextBox = new System.Windows.Forms.TextBox();
            this.informationLabel = new System.Windows.Forms.Label();
            this.documentTypeListView = new System.Windows.Forms.ListView();
            this.infoDocumentLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(220, 262);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(301, 262);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // removeButton
            // 
            this.removeButton.Enabled = false;
            this.removeButton.Location = new System.Drawing.Point(301, 102);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.TabIndex = 3;
            this.removeButton.Text = "button2";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.Remove_Click);
            // 
            // addButton
            // 
            this.addButton.Enabled = false;
            this.addButton.Location = new System.Drawing.Point(301, 34);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 1;
            this.addButton.Text = "button1";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.Add_Click);
            // 
            // inputDocumentTypeTextBox
            // 
            this.inputDocumentTypeTextBox.Location = new System.Drawing.Point(22, 36);
            this.inputDocumentTypeTextBox.Name = "inputDocumentTypeTextBox";
            this.inputDocumentTypeTextBox.Size = new System.Drawing.Size(253, 21);
            this.inputDocumentTypeTextBox.TabIndex = 0;
            this.inputDocumentTypeTextBox.TextChanged += new System.EventHandler(this.InputDocumentType_TextChanged);
            // 
            // informationLabel
            // 
            this.informationLabel.AutoSize = true;
            this.informationLabel.Location = new System.Drawing.Point(18, 14);
            this.informationLabel.Name = "informationLabel";
            this.informationLabel.Size = new System.Drawing.Size(41, 15);
            this.informationLabel.TabIndex = 8;
            this.informationLabel.Text = "label1";
            // 
            // documentTypeListView
            // 
            this.documentTypeListView.FullRowSelect = true;
            this.documentTypeListView.Location = new System.Drawing.Point(22, 102);
            this.documentTypeListView.MultiSelect = false;
            this.documentTypeListView.Name = "documentTypeListView";
            this.documentTypeListView.Size = new System.Drawing.Size(253, 140);
            this.documentTypeListView.TabIndex = 2;
            this.documentTypeListView.UseCompatibleStateImageBehavior = false;
            this.documentTypeListView.View = System.Windows.Forms.View.Details;
            this.documentTypeListView.SelectedIndexChanged += new System.EventHandler(this.DocumentType_SelectedIndexChanged);
            // 
            // infoDocumentLabel
            // 
            this.infoDocumentLabel.AutoSize = true;
            this.infoDocumentLabel.Location = new System.Drawing.Point(18, 78);
            this.infoDocumentLabel.Name = "infoDocumentLabel";
            this.infoDocumentLabel.Size = new System.Drawing.Size(41, 15);
            this.infoDocumentLabel.TabIndex = 10;
            this.infoDocumentLabel.Text = "label1";
            // 
            // SupportDocumentTypeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(401, 299);
            this.Controls.Add(this.infoDocumentLabel);
            this.Controls.Add(this.documentTypeListView);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.inputDocumentTypeTextBox);
            this.Controls.Add(this.informationLabel);
            this.Name = "SupportDocumentTypeDialog";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
