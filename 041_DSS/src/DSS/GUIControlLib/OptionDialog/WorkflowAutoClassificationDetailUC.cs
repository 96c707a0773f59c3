/*
 * Shows and edits a list of rules, each pairing an author with a destination folder, and sends
 * them back to the option cache. LoadOptions reads the routing config from CacheOptionManager,
 * takes its rule list into _arrRuleList and builds one list view row per rule, in the same order.
 * The add, modify and remove handlers then change the row and the rule at the same index together,
 * and keep OptionBaseForm.AutoClassificationFolders in step using each row's folder key.
 * WriteBackOptions puts _arrRuleList back into the config and saves it. The link and the return
 * button only switch the options page through OnChangeCategory.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using OptionManagement;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using DSS.FTP;

namespace DSS.GUIControlLib.OptionDialog
{
	public partial class WorkflowAutoClassificationDetailUC : SettingDetailUC
	{
		#region メンバ変数（プライベート）
		/// <summary>
		/// Routing config read in LoadOptions; when it is null WriteBackOptions saves nothing and
		/// returns false.
		/// </summary>
		private CfgWfRouting _objCfgWfRouting;
		/// <summary>
		/// Rule list kept in step with lvwRouting: row i shows rule i, and the modify and remove
		/// handlers depend on that pairing.
		/// </summary>
		private ArrayList _arrRuleList;
		/// <summary>
		/// Folder tree read once when the control is built, and used in LoadOptions to resolve each
		/// rule's folder.
		/// </summary>
		private List<FolderReference> folders;
        #endregion

        #region コンストラクタ
		public WorkflowAutoClassificationDetailUC()
		{
			InitializeComponent();
			folders = OptionBaseForm.GetFolders(false);
		}
        #endregion

        /// <summary>
        /// すべてのコントロールに文言設定する
        /// </summary>
        private void SetControls()
        {
            grpRouting.Text = Glossary.GetString(3254);
            btnModify.Text = Glossary.GetString(2403);
            btnAdd.Text = Glossary.GetString(1125);
            btnRemove.Text = Glossary.GetString(1126);

            // System and AuthorGroup profiles get a different explanation and link text from the
            // other profiles.
            if (Profile == OptionBaseForm.ProfileType.System
                || Profile == OptionBaseForm.ProfileType.AuthorGroup)
            {
                lblMessageRouting.Text = Glossary.GetString(3270);
                llblSetPassword.Text = Glossary.GetString(3272);
            }
            else
            {
                lblMessageRouting.Text = Glossary.GetString(2130);
                llblSetPassword.Text = Glossary.GetString(2296);
            }
            btnReturn.Image = Accessor.GetImage("DM_TM_BackToOriginalPage");

            // The two columns take 30% and 50% of the list width; at the designed width of 442
            // that is 1326/10 = 132 and 2210/10 = 221 pixels, using integer division.
            lvwRouting.Columns.Add(Glossary.GetString(1009), ((lvwRouting.Width * 3) / 10));
            lvwRouting.Columns.Add(Glossary.GetString(1023), ((lvwRouting.Width * 5) / 10));
        }
		/// <summary>
		/// btnReturn starts hidden in the designer and only becomes visible through this override.
		/// </summary>
		public override void ShowLinkReturnButton()
		{
			btnReturn.Show();
		}
		public override void HideLinkReturnButton()
		{
			btnReturn.Hide();
		}
		/// <summary>
		/// OptionManagerにこの画面から得られた設定を書き込む
		/// </summary>
		/// <returns></returns>
		public override bool WriteBackOptions()
		{
			bool blnHasSetOptions = false;

			// Nothing is written unless LoadOptions got a routing config.
			if (_objCfgWfRouting != null)
			{
				// The base write-back must succeed first; the result is true only if that succeeds
				// and SetCfgWfRouting then returns Normal.
				blnHasSetOptions = base.WriteBackOptions();
				if (blnHasSetOptions)
				{
					//////////オプション情報をセットし、OptionManagerに送る////////
					_objCfgWfRouting.cntRule = _arrRuleList;

					blnHasSetOptions = (CacheOptionManager.SetCfgWfRouting(_objCfgWfRouting) == OptionManagement.Return.Normal);
				}
			}

			return blnHasSetOptions;
		}
		/// <summary>
		/// この画面に各プロファイルによる制限を掛ける
		/// </summary>
		/// <remarks>SettingDetailUCから継承して中で呼ばれます。</remarks>
		protected override void SetEachProfileSettings()
		{
			// Labels and list columns are set from this profile hook, as the base class remark
			// describes.
			SetControls();
		}
		/// <summary>
		/// OptionManagerからこの画面に対応する情報を取得し、画面に設定する
		/// </summary>
		protected override void LoadOptions()
		{
			// The loading flag stays raised while the rows are rebuilt and is lowered on both
			// branches before base.LoadOptions runs.
			_blnDataLoading = true;

			Return enumRet = CacheOptionManager.GetCfgWfRouting(out _objCfgWfRouting);
            if ((enumRet == Return.Normal) && (_objCfgWfRouting != null))
			{
                // Each button's lock comes from its own group and user pair in the config.
                this.btnModify.ControlLocked = GetLockCondition(_objCfgWfRouting.strModifyGroup, _objCfgWfRouting.strModifyUser);
                this.btnAdd.ControlLocked = GetLockCondition(_objCfgWfRouting.strAddGroup, _objCfgWfRouting.strAddUser);
                this.btnRemove.ControlLocked = GetLockCondition(_objCfgWfRouting.strRemoveGroup, _objCfgWfRouting.strRemoveUser);

				_arrRuleList = _objCfgWfRouting.cntRule;

				lvwRouting.Items.Clear();
				// Rows are added in list order, so each row's Index equals the position of its
				// rule in _arrRuleList.
				foreach (CfgWfRule objRule in _arrRuleList)
				{
					//行を追加して、文言を設定する
					FolderListViewItem item = new FolderListViewItem();
					item.Text = objRule.strAuthor;

                    // The folder and its hash key are stored on the row, so modify and remove can
                    // later take that key out of AutoClassificationFolders.
                    FolderReference folder = OptionBaseForm.GetFolder(folders, objRule.strFolder);
                    string folderKey = OptionBaseForm.GetFolderHashkey(folder);
                    item.Folder = folder;
                    item.FolderKey = folderKey;

                    //振り分け先フォルダのパスを生成
                    string strPath = OptionBaseForm.CreateFolderPath(objRule.strFolder);

                    item.SubItems.Add(strPath);
                    lvwRouting.Items.Add(item);
                }
                // After a reload no row is selected, so modify and remove start disabled.
                this.btnModify.Enabled = false;
                this.btnRemove.Enabled = false;
			}
			else
			{
				Log.Output(Log.LogType.Error, "WorkflowAutoClassificationDetailUC", "LoadOptions", "OptionManagerにWorkflow/AutoClassificationのXML情報がない");
			}
			_blnDataLoading = false;
            //アンドゥ用に保持しておく
            base.LoadOptions();
        }
        /// <summary>
        /// 設定値を読み込む
        /// </summary>
        public override void CallLoadOptions()
        {
            // Public entry point that reloads the screen from the option cache.
            this.LoadOptions();
        }
		/// <summary>
		/// Adds no check of its own and returns the base result.
		/// </summary>
		protected override bool CheckForLack()
		{
			return base.CheckForLack();
		}
		protected override bool CheckValue()
		{
			return base.CheckValue();
		}

		/// <summary>
		/// ユーザフォルダ設定画面へ移行するリンクがクリックされた
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void llblSetPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The link opens the folder design page of the first user folder (folder A), where
			// the folders the rules sort into are set up.
			FolderReference folderA = FindFolderOfType(OptionBaseForm.GetFolders(false), DSS.FileOperationLib.FolderType.FolderA);
			// FindFolderOfType returns null when the tree has no folder of that type, and that
			// null is passed to GetFolderHashkey unchanged.
			OnChangeCategory(OptionBaseForm.CategoryType.Workflow.ToString(), WorkflowSettingUC.SubCategoryType.AutoClassification.ToString(),
                OptionBaseForm.CategoryType.FolderDesign.ToString(), OptionBaseForm.GetFolderHashkey(folderA), null);
		}

		/// <summary>
		/// フォルダの木から、その種別の最初のフォルダを探す
		/// </summary>
		private static FolderReference FindFolderOfType(List<FolderReference> folders, DSS.FileOperationLib.FolderType type)
		{
			// The search is depth-first and checks a folder before its subfolders; for example, if
			// the first top-level folder has a FolderA child and the second top-level folder is
			// itself FolderA, the child is found first.
			if (folders == null)
			{
				return null;
			}
			foreach (FolderReference folder in folders)
			{
				if (folder == null)
				{
					continue;
				}
				if (folder.FolderType == type)
				{
					return folder;
				}
				FolderReference found = FindFolderOfType(folder.SubFolders, type);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
		private void lvwRouting_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The buttons follow the focused row's selection: clearing the selection while focus
			// remains disables both; with no focused row the states are left as they are.
			if (lvwRouting.FocusedItem != null)
			{
				btnModify.Enabled = lvwRouting.FocusedItem.Selected;
				btnRemove.Enabled = lvwRouting.FocusedItem.Selected;
			}
		}
		/// <summary>
		/// 著者フォルダ振り分けルールの修正ボタンがクリックされた
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnModify_Click(object sender, EventArgs e)
		{
            // Nothing happens when no row is selected.
            if( lvwRouting.SelectedItems.Count == 0 )
            {
                return;
            }

			RuleSettingDialog objRuleSettingDialog = new RuleSettingDialog();

            objRuleSettingDialog.DisplayFolders = OptionBaseForm.GetFolders(false);

            objRuleSettingDialog.SettingType = DSSFolderSelectDialog.CalledSettingType.AutoClassification;

            ArrayList objArrayListFdFolderList = null;
            CacheOptionManager.GetCfgFdFolderList(out objArrayListFdFolderList);
            ArrayList folderList = new ArrayList();
            foreach (CfgFdFolder folder in objArrayListFdFolderList)
            {
                // A folder is offered when its type is 1000 or more, 1 to 9, or 101 to 109; for
                // example types 5 and 1200 pass, while 10, 100 and 999 do not. The ranges do not
                // overlap, so no folder is added twice.
                if (folder.uiType >= 1000)
                {
                    //個人フォルダ一覧
                    folderList.Add(folder);
                }
                if (((folder.uiType >= 1) && (folder.uiType <= 9))
                    || ((folder.uiType >= 101) && (folder.uiType <= 109)))
                {
                    folderList.Add(folder);
                }
            }
            objRuleSettingDialog.FolderList = folderList;

			objRuleSettingDialog.StartPosition = FormStartPosition.CenterParent;
            // MultiSelect is off, so the first selected item is the only one.
            FolderListViewItem item = (FolderListViewItem)lvwRouting.SelectedItems[0];

			objRuleSettingDialog.AuthorID = item.SubItems[0].Text;
			objRuleSettingDialog.DestinationFolder = item.SubItems[1].Text;

			// The rule is found by the row's index. The dialog gets a shallow copy of the list
			// with that rule removed, so _arrRuleList itself is unchanged here.
			CfgWfRule currentRule = (CfgWfRule)_arrRuleList[item.Index];
			ArrayList arrRules = (ArrayList)_arrRuleList.Clone();
			arrRules.Remove(currentRule);
			objRuleSettingDialog.RuleList = arrRules;
			objRuleSettingDialog.Folder = item.Folder;
			if (objRuleSettingDialog.ShowDialog() == DialogResult.OK)
			{
				item.SubItems[0].Text = objRuleSettingDialog.AuthorID;
				item.SubItems[1].Text = objRuleSettingDialog.DestinationFolder;

				currentRule.strAuthor = objRuleSettingDialog.AuthorID;
                // The author is always replaced, but the folder only when the dialog returns a
                // non-empty FolderType.
                if (!string.IsNullOrEmpty(objRuleSettingDialog.FolderType))
                {
                    currentRule.strFolder = objRuleSettingDialog.FolderType;
                }

                // The old folder key is removed before the new one is added, so a rule whose
                // folder did not change ends with its key still present.
                OptionBaseForm.AutoClassificationFolders.Remove(item.FolderKey);
                item.Folder = objRuleSettingDialog.Folder;
                item.FolderKey = OptionBaseForm.GetFolderHashkey(item.Folder);
                OptionBaseForm.AutoClassificationFolders.Add(item.FolderKey);

				ApplySetting();
			}
			// The dialog is disposed on both OK and cancel.
			objRuleSettingDialog.Dispose();
		}
		/// <summary>
		/// 著者フォルダ振り分けルールの追加ボタンがクリックされた
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAdd_Click(object sender, EventArgs e)
		{
            // At most 100 rules: at the 100th the user is warned, a log entry is written and no
            // dialog opens.
            if (this._arrRuleList.Count >= 100)
            {
                string strMessage = String.Format(Glossary.GetString(1343), Glossary.GetString(1346), "100");
                MessageBox.Show(strMessage, Glossary.GetString(1008), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Log.Output(Log.LogType.Warn, "WorkflowAutoClassificationDetailUC", "btnAdd_Click", "ルールを100件以上登録しようとした");
                return;
            }

			RuleSettingDialog objRuleSettingDialog = new RuleSettingDialog();

            objRuleSettingDialog.DisplayFolders = OptionBaseForm.GetFolders(false);

            objRuleSettingDialog.SettingType = DSSFolderSelectDialog.CalledSettingType.AutoClassification;

            ArrayList objArrayListFdFolderList = null;
            CacheOptionManager.GetCfgFdFolderList(out objArrayListFdFolderList);
            ArrayList folderList = new ArrayList();
            foreach (CfgFdFolder folder in objArrayListFdFolderList)
            {
                if (folder.uiType >= 1000)
                {
                    //個人フォルダ一覧
                    folderList.Add(folder);
                }
                if (((folder.uiType >= 1) && (folder.uiType <= 9))
                    || ((folder.uiType >= 101) && (folder.uiType <= 109)))
                {
                    folderList.Add(folder);
                }
            }
            objRuleSettingDialog.FolderList = folderList;

			// Unlike modify, the dialog receives the live rule list rather than a copy.
			objRuleSettingDialog.RuleList = this._arrRuleList;
			objRuleSettingDialog.StartPosition = FormStartPosition.CenterParent;
			if (objRuleSettingDialog.ShowDialog() == DialogResult.OK)
			{
				FolderListViewItem item = new FolderListViewItem();
				item.Text = objRuleSettingDialog.AuthorID;
				lvwRouting.Items.Add(item);

				item.SubItems.Add(objRuleSettingDialog.DestinationFolder);

				CfgWfRule objRule = new CfgWfRule();
				objRule.strAuthor = objRuleSettingDialog.AuthorID;
                objRule.strFolder = objRuleSettingDialog.FolderType;

                item.Folder = objRuleSettingDialog.Folder;
                item.FolderKey = OptionBaseForm.GetFolderHashkey(item.Folder);
                // The key is added only if it is absent, so several rules that point at one folder
                // share a single entry.
                if (!OptionBaseForm.AutoClassificationFolders.Contains(item.FolderKey))
                {
                    OptionBaseForm.AutoClassificationFolders.Add(item.FolderKey);
                }

				// The rule is appended at the end, matching the row just appended to the list
				// view.
				_arrRuleList.Add(objRule);
				ApplySetting();
			}
			objRuleSettingDialog.Dispose();
		}
		/// <summary>
		/// 著者フォルダ振り分けルールの削除ボタンがクリックされた
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnRemove_Click(object sender, EventArgs e)
		{
            // The user must confirm first; Cancel, including closing the box, leaves everything
            // unchanged.
            string strMessage = String.Format(Glossary.GetString(1345), Glossary.GetString(1346));
            DialogResult enumDialogResult = MessageBox.Show(strMessage, Glossary.GetString(2402), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (enumDialogResult == DialogResult.Cancel)
            {
                return;
            }

            // This handler works on the focused row, not on SelectedItems.
            FolderListViewItem item = lvwRouting.FocusedItem as FolderListViewItem;
            if (item == null)
            {
                return;
            }
            OptionBaseForm.AutoClassificationFolders.Remove(item.FolderKey);

            // The rule index is read from the row while the row is still in the list, so the rule
            // must be removed before the row.
            _arrRuleList.RemoveAt(lvwRouting.FocusedItem.Index);
			lvwRouting.Items.Remove(lvwRouting.FocusedItem);
			ApplySetting();
			// Once the last rule is gone there is no row left to select, so both buttons are
			// disabled.
			if (_arrRuleList.Count == 0)
			{
				btnModify.Enabled = false;
				btnRemove.Enabled = false;
			}
		}
        /// <summary>
        /// 戻り先へ変更リンクへのリターンボタンがクリックされた
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReturn_Click(object sender, System.EventArgs e)
        {
            // Goes back to the return category and subcategory held by the base class, passing
            // null for the current category.
            OnChangeCategory(null, null, _strReturnCategory,
                                          _strReturnSubCategory, null);
        }
	}
}
