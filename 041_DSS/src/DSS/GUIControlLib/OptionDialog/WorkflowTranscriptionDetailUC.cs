/*
 * Shows and edits the settings for opening a word processor after a workflow action, read from and
 * written back to a CfgWfTransctiption object held by CacheOptionManager. LoadOptions fills the
 * controls and builds the list view, WriteBackOptions copies them back, and the click handlers
 * edit the rows in between. Rows 0..n-1 of lvwOpenWordProcessor match _arrTemplateList[0..n-1] one
 * to one, and one extra gray, unnumbered row is always last: it shows _strDefaultTemplate, which
 * is kept outside the list. Every handler that moves, adds or removes a row makes the same change
 * to _arrTemplateList so this pairing holds. Saving also merges the template file extensions into
 * a folder's semicolon-separated supported document type list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
	public partial class WorkflowTranscriptionDetailUC : SettingDetailUC
	{
        /// <summary>
        /// Default template path in directory form: Alias2Dir converts it on load and Dir2Alias
        /// converts it back on save. It is shown only in the last list row.
        /// </summary>
        private string _strDefaultTemplate = string.Empty;
		/// <summary>
		/// The list view is added to ExecudeControls after InitializeComponent, because the
		/// designer code is what creates that ArrayList.
		/// </summary>
		public WorkflowTranscriptionDetailUC()
        {
            InitializeComponent();
            this.grpOpenWordProccessor.ExecudeControls.Add(this.lvwOpenWordProcessor);
        }

        /// <summary>
        /// Sets the localized texts and builds the list columns. The column order fixes the
        /// SubItems indices used by every handler: 0 number, 1 file name, 2 author, 3 work type.
        /// </summary>
        private void SetControls()
        {
            this.grpOpenWordProccessor.Text = GUIResourceLib.Glossary.GetString(2388);  // 停止後の動作
            this.chkOpenWordprocessor.Text = GUIResourceLib.Glossary.GetString(2225);   // ワープロソフトを起動する
            this.btnFilename.Text = "...";
            this.rbtOpenSpecifiedWordprocessor.Text = GUIResourceLib.Glossary.GetString(2223);   // 指定したワープロソフトを起動
            this.rbtUsingDocumentTemp.Text = GUIResourceLib.Glossary.GetString(2224);    // 文書テンプレートと関連付けを行っているワープロソフトを起動
            this.lblMessageOpenWordProcessor.Text = GUIResourceLib.Glossary.GetString(2285);
            this.btnAdd.Text = GUIResourceLib.Glossary.GetString(1125) + "...";
            this.btnModify.Text = GUIResourceLib.Glossary.GetString(2403) + "...";
            this.btnRemove.Text = GUIResourceLib.Glossary.GetString(1126) + "...";
            this.lvwOpenWordProcessor.Columns.Add("", 30);
            this.lvwOpenWordProcessor.Columns.Add(GUIResourceLib.Glossary.GetString(2103), 130);
            this.lvwOpenWordProcessor.Columns.Add(GUIResourceLib.Glossary.GetString(1008), 130);
            // A width of -2 makes WinForms size this last column to fit its header and the
            // remaining space.
            this.lvwOpenWordProcessor.Columns.Add(GUIResourceLib.Glossary.GetString(1173), -2);
            this.btnUp.Image = GUIResourceLib.Accessor.GetImage("MM_WindingUpArrow");
            this.btnDown.Image = GUIResourceLib.Accessor.GetImage("MM_WindingDownArrow");
        }
        /// <summary>
        /// Null until LoadOptions reads the config successfully. While it is null, WriteBackOptions
        /// saves nothing and returns false.
        /// </summary>
        private OptionManagement.CfgWfTransctiption _objCfgWfTranscription = null;
        /// <summary>
        /// Ordered template associations in the same order as the list rows. The default template
        /// is not in this list.
        /// </summary>
        private ArrayList _arrTemplateList = null;
        /// <summary>
        /// Returns false if nothing was loaded or the base write-back fails. Otherwise it copies
        /// the control state into the config, converts the default template path back to alias
        /// form, and saves. The returned value reflects only the SetCfgWfTransctiption result, and
        /// the folder type update runs whatever that result is.
        /// </summary>
        public override bool WriteBackOptions()
        {
            bool blnRet = false;
            if (_objCfgWfTranscription != null)
            {
                blnRet = base.WriteBackOptions();
                if (blnRet == true)
                {
                    _objCfgWfTranscription.uiOpenWordProcessor = BoolToUint(this.chkOpenWordprocessor.Checked);
                    // Stores 1 for the specified word processor and 2 for template association.
                    // LoadOptions reads 1 as specified and any other value as template.
                    _objCfgWfTranscription.uiOpenWordProcessorValue = (uint)(this.rbtOpenSpecifiedWordprocessor.Checked ? 1 : 2);
                    _objCfgWfTranscription.strOpenWordProcessorWordProcessor = this.txtFilename.Text;
                    _objCfgWfTranscription.cntOpenWordProcessorTemplateList = _arrTemplateList;
                    string strTemplate;
                    // The alias form is stored only when Dir2Alias succeeds and returns a
                    // non-empty string. On failure or an empty result, the raw path is stored
                    // unchanged.
                    if (UtilDataManager.GetInstance().OptionManager.Dir2Alias(_strDefaultTemplate, out strTemplate))
                    {
                        if (string.IsNullOrEmpty(strTemplate))
                        {
                            _objCfgWfTranscription.strOpenWordProcessorDefaultTemplate = _strDefaultTemplate;
                        }
                        else
                        {
                            _objCfgWfTranscription.strOpenWordProcessorDefaultTemplate = strTemplate;
                        }
                    }
                    else
                    {
                        _objCfgWfTranscription.strOpenWordProcessorDefaultTemplate = _strDefaultTemplate;
                    }
                    blnRet = (CacheOptionManager.SetCfgWfTransctiption(_objCfgWfTranscription) == OptionManagement.Return.NoError) ? true : false;
                    // Runs even when the save above failed, so the folder type list can still
                    // change.
                    this.WritebackSupportDocumentType();
                }
            }
            return blnRet;
        }

        /// <summary>
        /// Adds the extension of each template, and of the default template, to the folder's
        /// supported document type list. Each type is stored in upper case without its dot and is
        /// added only if not already present. Nothing happens if the folder config is missing or
        /// locked for this group and user.
        /// </summary>
        private void WritebackSupportDocumentType()
        {
            // デフォルトテンプレートごとCfgWfTemplateの書き戻し
            OptionManagement.CfgFdFolder cfgFdFolder = null;
            // The folder id depends on the model type: 18 when it is 1, and 119 for any other
            // value.
            uint uiFolder = (CacheOptionManager.uiModelType == 1) ? 18u : 119u;
            CacheOptionManager.GetCfgFdFolder(uiFolder, out cfgFdFolder);

            if (cfgFdFolder == null) { return; }

            if (this.GetLockCondition(cfgFdFolder.strSupprotDocumentTypeGroup, cfgFdFolder.strSupprotDocumentTypeUser))
            {
                // ロック状態時は処理なし
                return;
            }


            // Empty entries are dropped, so "DOC;;TXT" gives the two entries DOC and TXT.
            string[] typeList = cfgFdFolder.strSupprotDocumentType.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            List<string> lstTypeList = new List<string>();
            lstTypeList.AddRange(typeList);

            // For example, "letter.dotx" gives ".DOTX" and then "DOTX". Types added here join
            // lstTypeList, so a second template ending in .dotx finds the match and is not added
            // again.
            foreach (CfgWfTemplate cfgWfTemplate in this._arrTemplateList)
            {
                bool blnMatch = false;
                // Path.GetExtension returns an empty string for a name without an extension, and
                // the check below skips such a name.
                string strType = Path.GetExtension(cfgWfTemplate.strName).ToUpper();
                if (!string.IsNullOrEmpty(strType))
                {
                    if (strType.Substring(0, 1).Equals(".")) { strType = strType.Remove(0, 1); }

                    foreach (string type in lstTypeList)
                    {
                        // An exact, case-sensitive comparison: an existing lowercase "dotx" would
                        // not match "DOTX", and both would end up in the list.
                        if (strType.Equals(type))
                        {
                            blnMatch = true;
                            break;
                        }
                    }

                    if (!blnMatch)
                    {
                        lstTypeList.Add(strType);
                    }
                }
            }

            // デフォルトテンプレートを追加
            string strDefTemplate = Path.GetExtension(this._strDefaultTemplate).ToUpper();
            // The default template goes through the same steps, after all list entries, so its
            // type is appended last if it is new.
            bool blnDefMatch = false;
            if (!string.IsNullOrEmpty(strDefTemplate))
            {
                if (strDefTemplate.Substring(0, 1).Equals(".")) { strDefTemplate = strDefTemplate.Remove(0, 1); }

                foreach (string type in lstTypeList)
                {
                    if (strDefTemplate.Equals(type))
                    {
                        blnDefMatch = true;
                        break;
                    }
                }

                if (!blnDefMatch)
                {
                    lstTypeList.Add(strDefTemplate);
                }
            }

            // Existing order is kept and new types are appended in the order found. For example,
            // "DOC;TXT" with templates a.dotx and b.doc and default c.rtf becomes
            // "DOC;TXT;DOTX;RTF".
            cfgFdFolder.strSupprotDocumentType = string.Join(";", lstTypeList.ToArray());
            CacheOptionManager.SetCfgFdFolder(cfgFdFolder);
            // Raises the change notification with the folder's own uiType, not with the id used to
            // fetch it.
            OnFolderInformationChanged(cfgFdFolder.uiType);
        }

        /// <summary>
        /// Applies the localized texts and list columns through SetControls.
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            this.SetControls();
        }
        protected override void LoadOptions()
        {
            // This flag stays true while the controls are filled. Setting Checked and Text below
            // fires the change handlers, which call ApplySetting.
            this._blnDataLoading = true;

            if (CacheOptionManager.GetCfgWfTransctiption(out _objCfgWfTranscription) == Return.NoError)
            {
                if (_objCfgWfTranscription != null)
                {
                    // The lock result is applied to the whole group box, so a locked setting
                    // blocks all these controls together.
                    this.grpOpenWordProccessor.ControlLocked = this.GetLockCondition(_objCfgWfTranscription.strOpenWordProcessorGroup, _objCfgWfTranscription.strOpenWordProcessorUser);
                    // CheckedChanged fires only if the value actually changes. The enabled state
                    // of dependent controls then comes from the handlers or stays as it was.
                    this.chkOpenWordprocessor.Checked = UintToBool(this._objCfgWfTranscription.uiOpenWordProcessor);
                    if (this._objCfgWfTranscription.uiOpenWordProcessorValue == 1)
                        this.rbtOpenSpecifiedWordprocessor.Checked = true;
                    else
                        this.rbtUsingDocumentTemp.Checked = true;
                    this.txtFilename.Text = this._objCfgWfTranscription.strOpenWordProcessorWordProcessor;
                    this._arrTemplateList = this._objCfgWfTranscription.cntOpenWordProcessorTemplateList;

                    // Template rows are numbered from 1. The default row added later has no
                    // number.
                    int temp = 1;
                    this.lvwOpenWordProcessor.Items.Clear();
                    foreach (CfgWfTemplate templateAssociation in _arrTemplateList)
                    {
                        ListViewItem itemTemplateAssociation = new ListViewItem();
                        itemTemplateAssociation.Text = string.Format("{0}", temp);
                        itemTemplateAssociation.SubItems.Add(Path.GetFileName(templateAssociation.strName));
                        // An empty author or work type is shown as "*", the same way btnAdd_Click
                        // and btnModify_Click show it.
                        if (string.IsNullOrEmpty(templateAssociation.strAuthor))
                            itemTemplateAssociation.SubItems.Add("*");
                        else
                            itemTemplateAssociation.SubItems.Add(templateAssociation.strAuthor);
                        if (string.IsNullOrEmpty(templateAssociation.strWorkType))
                            itemTemplateAssociation.SubItems.Add("*");
                        else
                            itemTemplateAssociation.SubItems.Add(templateAssociation.strWorkType);
                        this.lvwOpenWordProcessor.Items.Add(itemTemplateAssociation);
                        temp++;
                    }
                    string strTemplate;
                    // Same fallback as on save: the alias is resolved only when Alias2Dir succeeds
                    // with a non-empty result, and otherwise the stored string is used as the
                    // path.
                    if (UtilDataManager.GetInstance().OptionManager.Alias2Dir(this._objCfgWfTranscription.strOpenWordProcessorDefaultTemplate, out strTemplate))
                    {
                        if (string.IsNullOrEmpty(strTemplate))
                        {
                            this._strDefaultTemplate = this._objCfgWfTranscription.strOpenWordProcessorDefaultTemplate;
                        }
                        else
                        {
                            this._strDefaultTemplate = strTemplate;
                        }
                    }
                    else
                    {
                        this._strDefaultTemplate = this._objCfgWfTranscription.strOpenWordProcessorDefaultTemplate;
                    }

                    // The default row must stay last. SetUpDownButtonEnabled,
                    // lvwOpenWordProcessor_Renumbering, btnModify_Click and the Up/Down bounds all
                    // treat index Count-1 as this row.
                    ListViewItem itemDefault = new ListViewItem();
                    itemDefault.Text = "";
                    itemDefault.SubItems.Add(Path.GetFileName(this._strDefaultTemplate));
                    itemDefault.SubItems.Add("*");
                    itemDefault.SubItems.Add("*");
                    itemDefault.ForeColor = Color.Gray;
                    this.lvwOpenWordProcessor.Items.Add(itemDefault);

                    // The list was just refilled and nothing is selected, so the per-row buttons
                    // start disabled even though template mode is active.
                    if (this.chkOpenWordprocessor.Checked && this.rbtUsingDocumentTemp.Checked)
                    {
                        this.btnModify.Enabled = false;
                        this.btnRemove.Enabled = false;
                        this.btnDown.Enabled = false;
                        this.btnUp.Enabled = false;
                    }
                }
            }
            else
            {
                // When the config cannot be read, the controls keep their previous contents and
                // _objCfgWfTranscription keeps the out value.
                Log.Output(Log.LogType.Error, "WorkflowTranscriptionDetailUC", "LoadOptions", "OptionManagerにWorkflow/TransctiptionのXML情報がない");
            }
            this._blnDataLoading = false;
            // The base load runs after the loading flag is cleared.
            base.LoadOptions();
        }

        /// <summary>
        /// Public entry point for reloading the page from the cached config.
        /// </summary>
        public override void CallLoadOptions()
        {
            this.LoadOptions();
        }

        protected override bool CheckForLack()
        {
            return base.CheckForLack();
        }

        protected override bool CheckValue()
        {
            return base.CheckValue();
        }

        /// <summary>
        /// Uses the row layout: rows 0..n-1 are templates and row n is the default, so Items.Count
        /// is n+1. For example, with 3 templates (Count 4), selecting row 2 enables Up, Modify and
        /// Remove but not Down. Selecting row 3, the default row, enables only Modify.
        /// </summary>
        private void SetUpDownButtonEnabled()
        {
            // FocusedItem can remain set after the selection is cleared, so Selected is checked as
            // well.
            if (this.lvwOpenWordProcessor.FocusedItem == null || !this.lvwOpenWordProcessor.FocusedItem.Selected)
            {
                this.btnModify.Enabled = false;
                this.btnRemove.Enabled = false;
                this.btnUp.Enabled = false;
                this.btnDown.Enabled = false;
                return;
            }

            this.btnModify.Enabled = true;
            this.btnRemove.Enabled = true;
            this.btnUp.Enabled = true;
            this.btnDown.Enabled = true;
            if (this.lvwOpenWordProcessor.SelectedItems.Count != 0)
            {
                // Only the default row exists, so only Modify is left enabled.
                if (this.lvwOpenWordProcessor.Items.Count == 1)
                {
                    this.btnUp.Enabled = false;
                    this.btnRemove.Enabled = false;
                    this.btnDown.Enabled = false;
                    return;
                }
                if (this.lvwOpenWordProcessor.SelectedItems[0].Index == 0)
                {
                    this.btnUp.Enabled = false;
                }
                // The last template row cannot move down, because that would swap it with the
                // default row.
                if (this.lvwOpenWordProcessor.SelectedItems[0].Index == this.lvwOpenWordProcessor.Items.Count - 2)
                {
                    this.btnDown.Enabled = false;
                }
                if (this.lvwOpenWordProcessor.SelectedItems[0].Index == this.lvwOpenWordProcessor.Items.Count - 1)
                {
                    this.btnRemove.Enabled = false;
                    this.btnUp.Enabled = false;
                    this.btnDown.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Renumbers the rows 1..Count-1 and leaves the last row, the default, blank. For example,
        /// with Count 3 the labels are "1", "2", "".
        /// </summary>
        private void lvwOpenWordProcessor_Renumbering()
        {
            int temp = 1;
            foreach (ListViewItem item in this.lvwOpenWordProcessor.Items)
            {
                if (this.lvwOpenWordProcessor.Items.Count == temp)
                {
                    item.SubItems[0].Text = string.Empty;
                }
                else
                {
                    item.SubItems[0].Text = string.Format("{0}", temp);
                }
                temp++;
            }
        }

        /// <summary>
        /// Enables the radio buttons, then calls both radio handlers directly so the controls below
        /// them follow the combined state. Their own CheckedChanged would not fire, because the
        /// radio values do not change here.
        /// </summary>
        void chkOpenWordprocessor_CheckedChanged(object sender, EventArgs e)
        {
            this.rbtOpenSpecifiedWordprocessor.Enabled = this.chkOpenWordprocessor.Checked;
            this.rbtUsingDocumentTemp.Enabled = this.chkOpenWordprocessor.Checked;
            this.rbtOpenSpecifiedWordprocessor_CheckedChanged(sender, e);
            this.rbtUsingDocumentTemp_CheckedChanged(sender, e);
            this.ApplySetting();
        }

        void rbtUsingDocumentTemp_CheckedChanged(object sender, EventArgs e)
        {
            // The list and its buttons are usable only when opening is on and template mode is
            // selected.
            bool blnState = this.rbtUsingDocumentTemp.Checked && this.chkOpenWordprocessor.Checked;

            this.lblMessageOpenWordProcessor.Enabled = blnState;
            this.lvwOpenWordProcessor.Enabled = blnState;
            this.btnAdd.Enabled = blnState;
            if (!blnState)
            {
                this.btnModify.Enabled = blnState;
                this.btnRemove.Enabled = blnState;
                this.btnUp.Enabled = blnState;
                this.btnDown.Enabled = blnState;
            }
            else
            {
                // When the list becomes usable, the row buttons are set from the current selection
                // rather than all switched on.
                this.lvwOpenWordProcessor_SelectedIndexChanged(this.lvwOpenWordProcessor, e);
            }
            this.ApplySetting();
        }

        void rbtOpenSpecifiedWordprocessor_CheckedChanged(object sender, EventArgs e)
        {
            // The path box and browse button are usable only when opening is on and the specified
            // word processor mode is selected.
            this.txtFilename.Enabled = this.rbtOpenSpecifiedWordprocessor.Checked && this.chkOpenWordprocessor.Checked;
            this.btnFilename.Enabled = this.rbtOpenSpecifiedWordprocessor.Checked && this.chkOpenWordprocessor.Checked;
            this.ApplySetting();
        }

        void txtFilename_TextChanged(object sender, EventArgs e)
        {
            this.ApplySetting();
        }

        /// <summary>
        /// The dialog starts at the current path and shows only .exe files. On cancel the text is
        /// left unchanged. On OK the new text fires txtFilename_TextChanged, which applies the
        /// setting.
        /// </summary>
        void btnFilename_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.FileName = this.txtFilename.Text;
            dialog.Filter = "EXE FILE(*.exe)|*.exe";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.txtFilename.Text = dialog.FileName;
            }
        }

        void lvwOpenWordProcessor_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetUpDownButtonEnabled();
        }

        /// <summary>
        /// Needs a selected template row at index 1 or higher; the button state ensures it is never
        /// the default row. Both rows are cloned because a ListViewItem cannot sit in the list
        /// twice. The number labels are swapped so the labels stay in position order. For example,
        /// selecting row 2 ("3") leaves row 1 as "2" and row 2 as "3", and moves list element 2 to
        /// index 1.
        /// </summary>
        void btnUp_Click(object sender, EventArgs e)
        {
            this.lvwOpenWordProcessor.BeginUpdate();

            int selectindex = this.lvwOpenWordProcessor.SelectedItems[0].Index;
            ListViewItem item = (ListViewItem)this.lvwOpenWordProcessor.Items[selectindex].Clone();
            ListViewItem itemBefore = (ListViewItem)this.lvwOpenWordProcessor.Items[selectindex - 1].Clone();
            string temp = item.SubItems[0].Text;
            item.SubItems[0].Text = itemBefore.SubItems[0].Text;
            itemBefore.SubItems[0].Text = temp;
            this.lvwOpenWordProcessor.Items[selectindex] = itemBefore;
            this.lvwOpenWordProcessor.Items[selectindex - 1] = item;
            this.lvwOpenWordProcessor.Items[selectindex - 1].Focused = true;
            this.lvwOpenWordProcessor.Items[selectindex - 1].Selected = true;

            // The matching template is moved the same way, so list index and row index still
            // agree.
            OptionManagement.CfgWfTemplate templateAssociation = (OptionManagement.CfgWfTemplate)this._arrTemplateList[selectindex];
            this._arrTemplateList.Remove(templateAssociation);
            this._arrTemplateList.Insert(selectindex - 1, templateAssociation);

            this.lvwOpenWordProcessor.EndUpdate();
            this.lvwOpenWordProcessor.EnsureVisible(selectindex - 1);
            this.lvwOpenWordProcessor.Focus();
            this.ApplySetting();
        }

        /// <summary>
        /// Mirror of btnUp_Click. The button state allows this only up to index Count-3, so a
        /// template is never swapped with the default row.
        /// </summary>
        void btnDown_Click(object sender, EventArgs e)
        {
            this.lvwOpenWordProcessor.BeginUpdate();

            int selectindex = this.lvwOpenWordProcessor.SelectedItems[0].Index;
            ListViewItem item = (ListViewItem)this.lvwOpenWordProcessor.Items[selectindex].Clone();
            ListViewItem itemNext = (ListViewItem)this.lvwOpenWordProcessor.Items[selectindex + 1].Clone();
            string temp = item.SubItems[0].Text;
            item.SubItems[0].Text = itemNext.SubItems[0].Text;
            itemNext.SubItems[0].Text = temp;
            this.lvwOpenWordProcessor.Items[selectindex] = itemNext;
            this.lvwOpenWordProcessor.Items[selectindex + 1] = item;
            this.lvwOpenWordProcessor.Items[selectindex + 1].Focused = true;
            this.lvwOpenWordProcessor.Items[selectindex + 1].Selected = true;

            OptionManagement.CfgWfTemplate templateAssociation = (OptionManagement.CfgWfTemplate)this._arrTemplateList[selectindex];
            this._arrTemplateList.Remove(templateAssociation);
            this._arrTemplateList.Insert(selectindex + 1, templateAssociation);

            this.lvwOpenWordProcessor.EndUpdate();
            this.lvwOpenWordProcessor.EnsureVisible(selectindex + 1);
            this.lvwOpenWordProcessor.Focus();
            this.ApplySetting();
        }

        void btnAdd_Click(object sender, EventArgs e)
        {
            // With 100 templates already listed, the 101st is refused with a warning and a log
            // entry.
            if (this._arrTemplateList.Count >= 100)
            {
                System.Windows.Forms.MessageBox.Show(string.Format(GUIResourceLib.Glossary.GetString(1343), GUIResourceLib.Glossary.GetString(1011), "100"), GUIResourceLib.Glossary.GetString(1158), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Log.Output(Log.LogType.Warn, "WorkflowTranscriptionDetailUC", "btnAdd_Click", "テンプレートを100件以上登録しようとした");
                return;
            }
            TemplateAccociationDialog dialog = new TemplateAccociationDialog();
            dialog.StartPosition = FormStartPosition.CenterParent;
            // The dialog gets the current list together with -1 as its index, unlike
            // btnModify_Click, which passes the index of the edited row.
            dialog.TemplateList = this._arrTemplateList;

            dialog.TemplateListSelectIndex = -1;
            
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                int rowCount = this.lvwOpenWordProcessor.Items.Count;
                // Inserted just before the default row. With 2 templates, rowCount is 3, so the new row
                // goes to index 2 with the label "3". This matches its position after Add appends
                // it to _arrTemplateList.
                ListViewItem item = this.lvwOpenWordProcessor.Items.Insert(rowCount - 1, rowCount.ToString());
                item.SubItems.Add(Path.GetFileName(dialog.TemplateAssociationName));

                if (string.IsNullOrEmpty(dialog.TemplateAssociationAuthor))
                    item.SubItems.Add("*");
                else
                    item.SubItems.Add(dialog.TemplateAssociationAuthor);
                if (string.IsNullOrEmpty(dialog.TemplateAssociationWorkType))
                    item.SubItems.Add("*");
                else
                    item.SubItems.Add(dialog.TemplateAssociationWorkType);

                OptionManagement.CfgWfTemplate templateAssociation = new OptionManagement.CfgWfTemplate();
                templateAssociation.strName = dialog.TemplateAssociationName;
                templateAssociation.strAuthor = dialog.TemplateAssociationAuthor;
                templateAssociation.strWorkType = dialog.TemplateAssociationWorkType;
                // Appended at the end, which is the same position as the row just inserted before
                // the default row.
                this._arrTemplateList.Add(templateAssociation);
                
                // Renumbering also resets the default row's label to blank after the insertion.
                this.lvwOpenWordProcessor_Renumbering();
                this.SetUpDownButtonEnabled();
                this.ApplySetting();
            }
            dialog.Dispose();
        }

        /// <summary>
        /// The last row edits only the default template name, with IsDefaultTemplate set. Any other
        /// row edits the template at the same index in _arrTemplateList, and the dialog gets the
        /// list and that index.
        /// </summary>
        void btnModify_Click(object sender, EventArgs e)
        {
            TemplateAccociationDialog dialog = new TemplateAccociationDialog();
            ListViewItem currentItem = this.lvwOpenWordProcessor.SelectedItems[0];
            OptionManagement.CfgWfTemplate templateAssociation = null;
            if (this.lvwOpenWordProcessor.SelectedItems[0].Index == this.lvwOpenWordProcessor.Items.Count - 1)
            {
                dialog.TemplateAssociationName = this._strDefaultTemplate;
                dialog.IsDefaultTemplate = true;
            }
            else
            {
                templateAssociation = (OptionManagement.CfgWfTemplate)this._arrTemplateList[currentItem.Index];
                dialog.TemplateAssociationAuthor = templateAssociation.strAuthor;
                dialog.TemplateAssociationWorkType = templateAssociation.strWorkType;
                dialog.TemplateAssociationName = templateAssociation.strName;
                dialog.TemplateList = this._arrTemplateList;
                dialog.TemplateListSelectIndex = currentItem.Index;
            }
            
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The branch follows the dialog's IsDefaultTemplate after it closes. The default
                // branch changes only the name column and _strDefaultTemplate.
                if (dialog.IsDefaultTemplate)
                {
                    currentItem.SubItems[1].Text = Path.GetFileName(dialog.TemplateAssociationName);
                    this._strDefaultTemplate = dialog.TemplateAssociationName;
                }
                else
                {
                    currentItem.SubItems[1].Text = Path.GetFileName(dialog.TemplateAssociationName);
                    if (string.IsNullOrEmpty(dialog.TemplateAssociationAuthor))
                        currentItem.SubItems[2].Text = "*";
                    else
                        currentItem.SubItems[2].Text = dialog.TemplateAssociationAuthor;
                    if (string.IsNullOrEmpty(dialog.TemplateAssociationWorkType))
                        currentItem.SubItems[3].Text = "*";
                    else
                        currentItem.SubItems[3].Text = dialog.TemplateAssociationWorkType;

                    // Null only when the default row was chosen. The object is the list's own
                    // element, updated in place and stored back at the same index.
                    if (templateAssociation != null)
                    {
                        templateAssociation.strName = dialog.TemplateAssociationName;
                        templateAssociation.strAuthor = dialog.TemplateAssociationAuthor;
                        templateAssociation.strWorkType = dialog.TemplateAssociationWorkType;
                        this._arrTemplateList[currentItem.Index] = templateAssociation;
                    }
                }
                this.ApplySetting();
            }
            dialog.Dispose();
        }

        /// <summary>
        /// Asks for confirmation, then removes the focused row and the template at the same index.
        /// The button state allows Remove only on template rows, so the index is always inside
        /// _arrTemplateList. For example, removing row 1 of 3 templates leaves the labels "1", "2",
        /// "" and a list of 2.
        /// </summary>
        void btnRemove_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(string.Format(GUIResourceLib.Glossary.GetString(1345), GUIResourceLib.Glossary.GetString(1011)), GUIResourceLib.Glossary.GetString(1158), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
            {
                return;
            }

            int selectindex = this.lvwOpenWordProcessor.FocusedItem.Index;
            this.lvwOpenWordProcessor.Items.Remove(this.lvwOpenWordProcessor.FocusedItem);
            this._arrTemplateList.RemoveAt(selectindex);
            this.lvwOpenWordProcessor_Renumbering();
            this.SetUpDownButtonEnabled();
            this.ApplySetting();
            // Once no templates remain, Modify and Remove are switched off, whatever
            // SetUpDownButtonEnabled set above.
            if (this._arrTemplateList.Count == 0)
            {
                this.btnModify.Enabled = false;
                this.btnRemove.Enabled = false;
            }
        }
    }
}
