/*
 * Collects an author ID, a worktype ID and a destination folder for an automatic collection rule,
 * and only lets the user confirm once a folder is chosen and at least one ID is filled. Three
 * flags record those conditions; the property setters, the two text-change handlers and the folder
 * button each update them and then set or raise the OK button's enabled state. The folder button
 * opens DSSFolderSelectDialog with the folder list, display folders and setting type supplied by
 * the caller, then stores the chosen folder reference, its type path and its display path.
 * Pressing OK compares the entered IDs with RuleList and keeps the dialog open on an exact
 * duplicate pair.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using DSS.GUIControlLib.OptionDialog;
using OptionManagement;
using DSS.FolderLib;
using DSS.UtilityLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// RuleSettingDialog の概要の説明です。
    /// 設定メニューの自動振り分け設定ダイアログのフォルダ選択を変更する為、
    /// 自動振り分けの自動取り込み設定から
    /// ルール設定するフォルダを選択する為に使用される
    /// </summary>
	public partial class RuleSettingDialog : DialogForm
	{
        #region Member Values
        /// <summary>
        /// These flags are the only inputs to the OK button's enabled state; they record whether a
        /// folder was chosen and whether each ID box holds text.
        /// </summary>
        private bool _blnSelectedFolder = false;
        private bool _blnInputAuthorID = false;
        private bool _blnInputWorktypeID = false;

        /// <summary>
        /// Used to build the folder tree only when non-null; _enumFolderType is passed in as the
        /// preselected type and later replaced by the path built from the chosen folder.
        /// </summary>
        ArrayList _arrFolderList = null;
        string _enumFolderType = "";

        DSSFolderSelectDialog.CalledSettingType settingType
            = DSSFolderSelectDialog.CalledSettingType.AutoClassification;

        public DSSFolderSelectDialog.CalledSettingType SettingType
        {
            set
            {
                settingType = value;
            }
        }

        public ArrayList FolderList
        {
            set
            {
                _arrFolderList = value;
            }
        }

        [Category("表示"), Description("AuthorIDを表します。")]
        public String AuthorID
        {
            set
            {
                // Assigning Text can raise _txtAuthorID_TextChanged, which may rewrite the value;
                // the flag below is then taken from the resulting text.
                _txtAuthorID.Text = value;
                if (String.IsNullOrEmpty(_txtAuthorID.Text))
                {
                    this._blnInputAuthorID = false;
                }
                else
                {
                    this._blnInputAuthorID = true;
                }
                // This setter can enable OK but never disables it, and it needs the author ID
                // specifically, while the WorktypeID setter accepts either ID.
                if (_blnInputAuthorID && _blnSelectedFolder)
                {
                    _btnOK.Enabled = true;
                }
            }
            get
            {
                return _txtAuthorID.Text;
            }
        }

        [Category("表示"), Description("WorktypeIDを表します。")]
        public string WorktypeID
        {
            set
            {
                _txtWorktypeID.Text = value;
                if (String.IsNullOrEmpty(_txtWorktypeID.Text))
                {
                    _blnInputWorktypeID = false;
                }
                else
                {
                    this._blnInputWorktypeID = true;
                }
                if ((_blnInputAuthorID || _blnInputWorktypeID) && _blnSelectedFolder)
                {
                    _btnOK.Enabled = true;
                }
            }
            get
            {
                return _txtWorktypeID.Text;
            }
        }

        public String FolderType
        {
            set
            {
                _enumFolderType = value;
            }
            get
            {
                return _enumFolderType;
            }
        }

        [Category("表示"), Description("移動先のフォルダを表します。")]
        public String DestinationFolder
        {
            set
            {
                _txtDestination.Text = value;
                // Any assignment, even an empty string, marks the folder as chosen.
                _blnSelectedFolder = true;
                if (_blnInputAuthorID || _blnInputWorktypeID)
                {
                    if (_blnSelectedFolder)
                    {
                        _btnOK.Enabled = true;
                    }
                }
            }
            get
            {
                return _txtDestination.Text;
            }
        }

        /// <summary>
        /// Rules already defined; _btnOK_Click checks the entered IDs against them. The constructor
        /// sets it to an empty list, and a null value skips the check.
        /// </summary>
        ArrayList _arrRuleList;

        public ArrayList RuleList
        {
            set
            {
                _arrRuleList = value;
            }
            get
            {
                return _arrRuleList;
            }
        }
        #region フォルダ参照
        private FolderReference folderReference;
        private List<FolderReference> displayFolders;
        /// <summary>振り分け先のフォルダ</summary>
        public FolderReference Folder
        {
            get
            {
                return folderReference;
            }
            set
            {
                folderReference = value;
            }
        }
        /// <summary>自動振り分けに表示するワークグループのディレクトリ</summary>
        public List<FolderReference> DisplayFolders
        {
            set
            {
                this.displayFolders = value;
            }
        }
        #endregion
            
        #endregion

        public RuleSettingDialog()
		{

			InitializeComponent();
            // Must follow InitializeComponent, because it overwrites the designer's placeholder
            // texts with Glossary strings.
            InitializeUserComponent();
		}

        public void InitializeUserComponent()
        {
            this.Text = Glossary.GetString(GlossaryTable.G2747);  // 自動振り分けルール
            _lblAuthorID.Text = Glossary.GetString(GlossaryTable.G1009) + ":";
            _lblWorktypeID.Text = Glossary.GetString(GlossaryTable.G1178) + ":";
            _lblDestination.Text = Glossary.GetString(GlossaryTable.G2547);
            _btnOK.Text = Glossary.GetString(1110);
            _btnCancel.Text = Glossary.GetString(1014);
            lblInforamtion.Text = Glossary.GetString(GlossaryTable.G3875);  // Author IDかWorktype IDのどちらかを必ず設定してください。
            _arrRuleList = new ArrayList();
        }

        #region Event Process

        private void _txtAuthorID_TextChanged(object sender, EventArgs e)
        {
            // The check returns corrected text and a selection. Writing back only when the text
            // differs means the nested TextChanged that the assignment raises makes no further
            // write once the text passes the check unchanged.
            StringCheck.CheckStringResult retAuthorID = StringCheck.CheckVer3AuthorIDString(_txtAuthorID.Text,
                _txtAuthorID.SelectionStart);
            if (retAuthorID.resultCheckStr.CompareTo(_txtAuthorID.Text) != 0)
            {
                _txtAuthorID.Text = retAuthorID.resultCheckStr;
                _txtAuthorID.SelectionStart = retAuthorID.resultSelectStart;
                _txtAuthorID.SelectionLength = retAuthorID.resultSelectLen;
            }
            _blnInputAuthorID = _txtAuthorID.Text.Length == 0 ? false : true;
            // Unlike the property setters, this handler both enables and disables OK, so clearing
            // both IDs turns it off again.
            this._btnOK.Enabled = ((_blnInputAuthorID || _blnInputWorktypeID) &&
                _blnSelectedFolder == true);
        }

        private void _txtWorktypeID_TextChanged(object sender, EventArgs e)
        {
            StringCheck.CheckStringResult retWorktypeID = StringCheck.CheckWorktypeIDString(_txtWorktypeID.Text,
                _txtWorktypeID.SelectionStart);
            if (retWorktypeID.resultCheckStr.CompareTo(_txtWorktypeID.Text) != 0)
            {
                _txtWorktypeID.Text = retWorktypeID.resultCheckStr;
                _txtWorktypeID.SelectionStart = retWorktypeID.resultSelectStart;
                _txtWorktypeID.SelectionLength = retWorktypeID.resultSelectLen;
            }
            _blnInputWorktypeID = _txtWorktypeID.Text.Length == 0 ? false : true;
            this._btnOK.Enabled = ((_blnInputAuthorID || _blnInputWorktypeID)  &&
                _blnSelectedFolder == true);
        }

        private void _btnSelectFolder_Click(object sender, EventArgs e)
        {
            DSSFolderSelectDialog dlg = new DSSFolderSelectDialog();

            dlg.DisplayFolders = this.displayFolders;

            dlg.SettingType = settingType;

            dlg.StartPosition = FormStartPosition.CenterParent;
            // Without a folder list the selection dialog opens with no constructed tree and no
            // preselected type.
            if (_arrFolderList != null)
            {
                dlg.ConstructFolderTree(_arrFolderList);
                dlg.SelectedFolderType = _enumFolderType;
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _blnSelectedFolder = true;
                FolderReference folder = dlg.SelectedFolder;
                FolderReference parentFolder = dlg.SelectFolderParent;
                // The type path is built from the parent and the chosen folder and kept in
                // _enumFolderType, so FolderType returns the new path; the display text is derived
                // from it.
                _enumFolderType = OptionBaseForm.CreateFolderTypePath(parentFolder, folder);
                String strFolderName = OptionBaseForm.CreateFolderPath(_enumFolderType);
                
                this.folderReference = folder;
                _txtDestination.Text = strFolderName;
            }
            // The results are read from the dialog before it is disposed.
            dlg.Dispose();

            // Recomputed even after Cancel, when the earlier flags still apply.
            this._btnOK.Enabled = ((_blnInputAuthorID || _blnInputWorktypeID)  &&
                _blnSelectedFolder == true);
        }

        private void _btnOK_Click(object sender, EventArgs e)
        {
            // With no rule list there is nothing to compare against, and the button's OK
            // DialogResult closes the dialog.
            if (_arrRuleList == null)
            {
                return;
            }
            foreach(CfgWfRule rec in _arrRuleList)
            {
                // Null IDs are replaced in place on the caller's records, so an empty text box
                // matches a rule whose ID is null.
                if(rec.strAuthor == null)
                {
                    rec.strAuthor = String.Empty;
                }
                if(rec.strWorktype == null)
                {
                    rec.strWorktype = String.Empty;
                }
                // Both IDs must be exactly equal (ordinal, case-sensitive). For example, a rule
                // ("A01", "") matches input author "A01" with an empty worktype, but input "a01"
                // does not.
                if(rec.strAuthor.Equals(this._txtAuthorID.Text) && rec.strWorktype.Equals(_txtWorktypeID.Text))                    
                {
                    //!< ダイアログの結果を処理しないようにする
                    DialogResult = DialogResult.None;
                    // Setting DialogResult to None above cancels the close that the button's OK
                    // DialogResult would otherwise cause, so the user stays in the dialog and can
                    // edit the IDs after the warning.
                    MessageBox.Show(String.Format(Glossary.GetString(GlossaryTable.G3873),Glossary.GetString(GlossaryTable.G1009)),
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
        }

        #endregion



    }
}
