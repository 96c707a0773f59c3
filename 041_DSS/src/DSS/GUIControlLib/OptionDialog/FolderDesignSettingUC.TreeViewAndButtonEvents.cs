/*
 * Handles the folder tree of the folder settings page: node selection, check boxes, owner drawing,
 * the New, Add and Remove buttons, and the events raised by the detail control _ucSettingDetail.
 * Each folder is found by its hash key, which is also its tree node's Tag, in the tables
 * _hstFolderList, _hstFolderProperties, _hstCfgFdFolderList, _hstParentFolder and _hstFolderPath;
 * _hstFoldertypes maps a fixed folder type to its key. BeforeCheck vetoes user check changes and
 * AfterCheck applies them and cascades them through the tree. Structural changes are followed by
 * ApplySetting and then SetFolders, which hands the root folders to OptionBaseForm. A path change
 * rebuilds the subfolder nodes below a folder: RemoveSubFolders collects the removed keys and
 * keeps, in nodePartyList, the config records of subfolders whose settings differ from their
 * parent's, and cfgFdFolderPathChange then moves those records' paths to the new location.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using DSS.GUIControlLib;
using FolderType = DSS.FileOperationLib.FolderType;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// FolderDesignSetting の概要の説明です。
	/// </summary>
	public partial class FolderDesignSettingUC : SettingUC
	{
        #region 親フォルダによって削除されたフォルダのパスを文字列から変換

        /// <summary>
        /// string → path(option)
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        private string PathToOption(string strPath)
        {
            // Converts a directory path to its alias form for storing in config records. Null
            // gives the empty string, and a path that Dir2Alias cannot express as an alias comes
            // back unchanged.
            string strOpt = "";
            if (strPath == null) return strOpt;
            // エイリアスパス取得
            if (!UtilDataManager.GetInstance().OptionManager.Dir2Alias(strPath, out strOpt))
            {
                strOpt = strPath;
            }
            return strOpt;
        }

        /// <summary>
        /// path(alias) → string
        /// </summary>
        /// <param name="strOption"></param>
        /// <returns></returns>
        private string OptionToPath(string strOption)
        {
            // Reverse of PathToOption: expands an alias path to a directory. Text that Alias2Dir
            // cannot expand is returned as it is, so a plain path passes straight through.
            string strPath = "";
            if (!UtilDataManager.GetInstance().OptionManager.Alias2Dir(strOption, out strPath))
            {
                strPath = strOption;
            }
            return strPath;
        }
        #endregion

        #region GetHelpContextID
        /// <summary>
        /// ヘルプファイルのトピックIDを返します。
        /// </summary>
        /// <returns></returns>
        internal CommonMethods.HelpTopic GetHelpContextID()
        {
            // User and author-group profiles get the DM folder-property topic and every other
            // profile gets the TM topic, so the Common start value is always overwritten.
            CommonMethods.HelpTopic retHelpTopic = CommonMethods.HelpTopic.Common;

            if( Profile == OptionBaseForm.ProfileType.User || Profile == OptionBaseForm.ProfileType.AuthorGroup )
            {
                retHelpTopic = CommonMethods.HelpTopic.DM_OPT_FOLDER_PROP;
            }
            else
            {
                retHelpTopic = CommonMethods.HelpTopic.TM_OPT_FOLDER_PROP;
            }

            return retHelpTopic;
        }
        #endregion

        #region trvSubCategory_AfterSelect
        /// <summary>
        /// サブカテゴリ（フォルダ）選択変更操作応答
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trvSubCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A node that is not a DSSTreeNode carries no folder, so the buttons and the detail
            // panel stay as they were.
            DSSTreeNode trvNode = e.Node as DSSTreeNode;
            if (trvNode == null) return;

            string key = GetFolderHashkey(trvNode.TreeFolder);

            // A key that is missing from _hstFolderList, or that holds another type, also returns
            // here before any button changes.
            if (!(this._hstFolderList[key] is FolderReference folder)) return;

            FolderType folderType = folder.FolderType;
            bool btnNew_Enabled;
            bool btnRemove_Enabled;
            // Every branch sets all three buttons: btnAdd directly, New and Remove through the
            // locals applied after it. New makes a custom folder in the trays that hold them and a
            // subfolder in the folders that have a directory of their own; Add brings an existing
            // directory in as a custom folder; only the folders this page makes can be removed.
            if (IsCustomFolderTray(folderType))
            {
                btnNew_Enabled = true;
                btnAdd.Enabled = true;
                btnRemove_Enabled = false;
            }
            else if (IsUserFolder(folderType))
            {
                btnNew_Enabled = true;
                btnAdd.Enabled = false;
                btnRemove_Enabled = true;
            }
            else
            {
                // New is enabled only when CanHoldSubFolders allows subfolders for this type; Add
                // and Remove stay off.
                btnNew_Enabled = CanHoldSubFolders(folderType);
                btnAdd.Enabled = false;
                btnRemove_Enabled = false;
            }

            btnNew.Enabled = btnNew_Enabled;
            btnRemove.Enabled = btnRemove_Enabled;

            // The detail panel is switched to the selected folder only after the buttons are set.
            ChangeSubCategoryByKey(key);

            _strSelectedSubCtg = this.trvSubCategory.SelectedNode.Text;
        }
        #endregion

        #region trvSubCategory_BeforeCheck, trvSubCategory_AfterCheck
        /// <summary>
        /// Vetoes a check change before it happens by setting e.Cancel. Changes whose Action is
        /// Unknown are made from code, such as the cascades and the detail panel handlers, and they
        /// pass without any test, so only user clicks and key presses are checked here.
        /// </summary>
        private void trvSubCategory_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            Log.Output(Log.LogType.Info, "FolderDesignSettingUC", "trvSubCategory_BeforeCheck", "イベントコール");
            if (e.Action == TreeViewAction.Unknown)
            {
                Log.Output(Log.LogType.Info, "FolderDesignSettingUC", "trvSubCategory_BeforeCheck", "発生不明");
                return;
            }
            // A node without a Tag skips every rule, and its change is allowed.
            if (e.Node.Tag != null)
            {
	            DSSTreeNode trvNode = e.Node as DSSTreeNode;
                if (trvNode == null)
                {
                    Log.Output(Log.LogType.Info, "FolderDesignSettingUC", "trvSubCategory_BeforeCheck", "ノード変換できない");
                    return;
                }
	            DSS.FolderLib.FolderReference folder = trvNode.TreeFolder;
				// The rules below run in order, and the first that fails cancels the change:
				// locked enabled state, custom-folder tray, a subfolder under an unchecked parent,
				// and, when unchecking, a non-zero result from CheckFolderEnabledChangeToFalse.
				string key = GetFolderHashkey(folder);

	            //Locked情報を確認
	            DictationFolderPropertyPage foldProps_Enabled = (DictationFolderPropertyPage)_hstFolderProperties[key];
	            // A locked enabled state blocks both checking and unchecking.
	            if (foldProps_Enabled.EnabledLocked)
	            {
		            e.Cancel = true;
					return;
	            }
	            // The trays that hold the custom folders are the roots of the tree and stay enabled.
	            if (IsCustomFolderTray(folder.FolderType))
	            {
		            //不許可
		            e.Cancel = true;
		            return;
	            }
	            //ロック設定されていないので、値の設定
	            if (folder.FolderType == FolderType.SubFolder)
	            {
		            //親が選択されているか
		            if (!e.Node.Parent.Checked)
		            {
						//取り消しの指示
			            e.Cancel = true;
			            return;
		            }
	            }
				//チェック状態を解除しようとしている場合
	            if (e.Node.Checked)
	            {
		            //他所から可否確認
		            if (this.CheckFolderEnabledChangeToFalse(key, true) != 0)
		            {
			            //可否確認でセットされた値に従う
			            e.Cancel = true;
			            return;
		            }
	            }
            }
            // Reaching this point leaves e.Cancel untouched, so the change goes ahead; checking a
            // node is never passed to CheckFolderEnabledChangeToFalse.
            return;
        }

        /// <summary>
        /// Applies a check change that has already happened. While _blnDataLoading is true, nothing
        /// at all is applied.
        /// </summary>
        private void trvSubCategory_AfterCheck(object sender, TreeViewEventArgs e)
        {
            Log.Output(Log.LogType.Info, "FolderDesignSettingUC", "trvSubCategory_AfterCheck", "AfterCheckメソッドコール");
            if (_blnDataLoading)
            {
                Log.Output(Log.LogType.Info, "FolderDesignSettingUC", "trvSubCategory_AfterCheck", "データのロード中リターン");
                return;
            }

            this.trvSubCategory.SuspendLayout();

            // Without a detail control nothing is applied, not even the folder's Enabled flag.
            if (this._ucSettingDetail != null)
            {
                DSSTreeNode trvNode = e.Node as DSSTreeNode;
                if (trvNode == null)
                {
                    Log.Output(Log.LogType.Info, "FolderDesignSettingUC", "trvSubCategory_AfterCheck", "飛んできたノードがNULL");
                    return;
                }

                DSS.FolderLib.FolderReference folder = trvNode.TreeFolder;

                DSS.FileOperationLib.FolderType folderType = folder.FolderType;
                string key = GetFolderHashkey(folder);

                // The detail panel is told first, under the same key that the tables use.
                this._ucSettingDetail.ChangeFolderEnabled(key, e.Node.Checked);

                // Cascade rules: the finished folder updates its config record and does not
                // cascade; a subfolder that is checked also checks its ancestors (BeforeCheck
                // requires a checked parent) and passes the state down; every other folder passes
                // it to the folders below it.
                folder.Enabled.Enabled = e.Node.Checked;
                if (folderType == FolderType.Finished)
                {
                    SetFinishedFolder(key, e.Node.Checked);
                }
                else if (folderType == FolderType.SubFolder)
                {
                    if (e.Node.Checked)
                    {
                        //すべての親フォルダへチェック操作を適応
                        ChangeParentNodeChecked(e.Node, e.Node.Checked);
                    }
                    //すべての子フォルダへチェック操作を適応
                    ChangeChildNodeChecked(e.Node, e.Node.Checked);
                }
                else
                {
                    //すべての子フォルダへチェック操作を適応
                    ChangeChildNodeChecked(e.Node, e.Node.Checked);
                }

                // ApplySetting runs after the cascade, so the folder's Enabled flag and any
                // cascaded changes are already in place.
                ApplySetting();
            }

			this.trvSubCategory.ResumeLayout();
            return;
        }
		/// <summary>
		/// 終了フォルダの可否設定を行う
		/// </summary>
		/// <param name="key">終了フォルダのハッシュキー</param>
		/// <param name="check"></param>
		private void SetFinishedFolder(string key, bool check)
		{
			// The record is found through the key stored for the finished folder, so there is only
			// one finished-folder record; if none is registered, nothing is written.
			string submanUID = (string)_hstFoldertypes[FolderType.Finished];
            // _hstFoldertypes gives the key of the finished folder's record. A checked node sets
            // uiEnabled to 1 and an unchecked node sets it to 0.
            OptionManagement.CfgFdFolder cfgFolder = _hstCfgFdFolderList[submanUID] as OptionManagement.CfgFdFolder;
            if (cfgFolder == null) return;

            if (check)
            {
                cfgFolder.uiEnabled = 1u;
            }
            else
            {
                cfgFolder.uiEnabled = 0u;
            }

            // The record is written back through CacheOptionManager at once; AfterCheck calls
            // ApplySetting only after this returns.
            CacheOptionManager.SetCfgFdFolder(cfgFolder);
		}
        #endregion

        #region trvSubCategory_DrawNode
		/// <summary>
		/// フォルダツリーの表示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void trvSubCategory_DrawNode(object sender, System.Windows.Forms.DrawTreeNodeEventArgs e)
		{
            // Owner-draws a node in three steps: background, text, then overlay icons. Any
            // exception while drawing is caught and dropped, so a node that fails is left drawn
            // only as far as it got.
            try
            {
                // A node with a negative X bound is skipped entirely, with no default drawing
                // either.
                if (e.Bounds.X < 0)
                {
                    return;
                }
                #region 文字列書き出し処理
                // A focused node gets the highlight fill, and a selected node without focus gets
                // the control colour, so the selection stays visible when the tree loses focus.
                // Any other node gets no fill.
                if ((e.State & TreeNodeStates.Focused) == TreeNodeStates.Focused)
                {
                    //NOTE Treeにフォーカスがある時は青で塗りつぶす
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                }
                else if ((e.State & TreeNodeStates.Focused) == 0 && (e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected)
                {
                    //NOTE Treeにフォーカスがない時はコントロール色で塗りつぶす
                    e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);
                }

				// Text is drawn in the tree's back colour only when the node is both selected and
				// focused, which puts it over the highlight fill. A node that is focused but not
				// selected has the highlight fill but fore-colour text.
				if (((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected) &&
					((e.State & TreeNodeStates.Focused) == TreeNodeStates.Focused))
				{
                    e.Graphics.DrawString(e.Node.Text, this.trvSubCategory.Font, new SolidBrush(this.trvSubCategory.BackColor), e.Bounds.Location);
				}
				else
				{
                    e.Graphics.DrawString(e.Node.Text, this.trvSubCategory.Font, new SolidBrush(this.trvSubCategory.ForeColor), e.Bounds.Location);
				}
                #endregion

                // The Tag holds the folder's hash key. Nodes without one have no property entry
                // and get no icons.
                if (e.Node.Tag == null)
                {
                    return;
				}
                string key = (string)e.Node.Tag;
                DictationFolderPropertyPage prop = (DictationFolderPropertyPage)_hstFolderProperties[key];
                // A key with no property page hands the rest of the drawing to the system through
                // DrawDefault, after the text has already been drawn.
                if (prop == null)
				{
                    e.DrawDefault = true;
                    return;
				}

                #region アイコン表示
                // Icons sit 18 pixels left of the text bounds and are centred vertically. For
                // example, a 20-pixel row with 16-pixel images moves the point down by 2.
                Point p = e.Bounds.Location;
                p.X -= 18;
                //縦方向のポジションを中央に
                p.Y += (e.Bounds.Height - _imglstTreeImages.ImageSize.Height) / 2;
                if (prop.Encryption)
                {
                    //暗号化ファイルの場合
                    _imglstTreeImages.Draw(e.Graphics, p, _imglstTreeImages.Images.IndexOfKey(cENCRYPTED));
                }

                // Both icons share one point, so on a folder that is both encrypted and owned, the
                // ownership icon is drawn over the encryption icon.
                if (prop.Ownership)
                {
                    //所有者が設定されている場合
                    _imglstTreeImages.Draw(e.Graphics, p, _imglstTreeImages.Images.IndexOfKey(cOWNERSHIP));
                }
                #endregion
			}
            catch (Exception)
            {
            }
		}
        #endregion

        #region btnNew_Click, btnAdd_Click, btnRemove_Click, SetFolders
        /// <summary>
        /// 新規フォルダ作成ボタンクリックイベント
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e)
        {
			// Creates a folder under the selected node. The dialog gets the selected folder as its
			// parent; on OK the new name is joined to the parent's path and added as a custom
			// folder, then the settings are applied and the folder list is republished.
			if(trvSubCategory.SelectedNode == null)
			{
				return;
			}
			CreateNewFolder createNewFolder = new CreateNewFolder();
			// 対象フォルダのパスを指定
            createNewFolder.StartPosition = FormStartPosition.CenterParent;
			DSSTreeNode trvNode = trvSubCategory.SelectedNode as DSSTreeNode;
            if (trvNode == null)
            {
                return;
            }
			FolderReference pearFolder = trvNode.TreeFolder;
			DictationFolderPropertyPage folderProp = null;
			// If the node carries no folder, folderProp stays null, and an OK from the dialog then
			// adds nothing.
			if(pearFolder != null)
			{
				string key = GetFolderHashkey(pearFolder);
                folderProp = (DictationFolderPropertyPage)_hstFolderProperties[key];
				createNewFolder.PearentFolder = pearFolder;
			}

			if( createNewFolder.ShowDialog() == DialogResult.OK )
			{
				string strDirName = createNewFolder.NewFolderName;
				if (folderProp != null)
				{
					// For example, "D:\Dict" and "Case1" give "D:\Dict\Case1". A tray without a
					// directory of its own (the dictation tray ...) makes its custom folders in the
					// cMESSAGEFOLDER folder, resolved from its alias.
					string parentPath = folderProp.Path;
					if (string.IsNullOrEmpty(parentPath) && IsCustomFolderTray(pearFolder.FolderType))
					{
						parentPath = OptionToPath(cMESSAGEFOLDER);
					}
					string path = parentPath + @"\" + strDirName;
					// BeginUpdate and EndUpdate stop the tree from repainting while the folder is
					// added and the list is republished.
					trvSubCategory.BeginUpdate();
					this.AddCustomFolder(strDirName, path);
					// The order of add, ApplySetting and then SetFolders is the same one that
					// btnAdd_Click and btnRemove_Click use.
					ApplySetting();
					SetFolders();
					trvSubCategory.EndUpdate();
				}
			}

			// The dialog is disposed whether it returned OK or not.
			createNewFolder.Dispose();
		}

		/// <summary>
		/// 追加ボタンクリックイベント
		/// </summary>
		/// <param name="sender">イベント生成元</param>
		/// <param name="e">イベントデータ</param>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
            // Adds an existing directory, picked in a folder browser, as a custom folder under the
            // selected tray. A cancelled browser returns with no change. A failure while reading
            // SelectedPath is logged and shown as an invalid-folder error.
            string folderPath = string.Empty;
            using (var fldBrowser = new FolderBrowserDialog())
            {
				if(fldBrowser.ShowDialog() == DialogResult.OK)
				{
					try
					{
                        folderPath = fldBrowser.SelectedPath;
                    }
					catch (Exception ex)
					{
						System.Reflection.MethodBase thisMethod = System.Reflection.MethodBase.GetCurrentMethod();
						Log.Output(Log.LogType.Error, thisMethod.DeclaringType.Name, thisMethod.Name, "dlgFldBrowser.SelectedPath", ex);
						CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, ResultCode.ErrorInvalidFolder);
						return;
					}
				}
				else
				{
					return;
                }
            }

            var result = ResultCode.Success;

            // The display name is the last path segment without its extension, so "D:\Work.v2"
            // gives "Work". A drive root such as "D:\" has no such segment, so its first character
            // is used instead, giving "D".
            string name = System.IO.Path.GetFileNameWithoutExtension(folderPath);
            if (string.IsNullOrEmpty(name))
            {
                name = folderPath.Substring(0, 1);
            }

            // The folder comes in under the selected tray (Add is only enabled on the trays that
            // hold custom folders).
            var tag = trvSubCategory.SelectedNode as DSSTreeNode;
            if (tag == null || tag.TreeFolder == null)
            {
                return;
            }
            // The checks run in order and only the first failure is reported: path length, then
            // overlap with known paths, then a name clash among the tray's folders.
            if (NameAndPathCheck.IsFolderPathTooLong(folderPath))
            {
                result = ResultCode.ErrorFolderPathLength;
            }
            else if (IsOverlapFolderPath(folderPath, string.Empty, CommonMethods.OptionToPath("[PersonalFolder]DORVETRO\\DictationModule\\Off-line")))
            {
                result = ResultCode.ErrorDirectoryIsRegisterd;
            }
            else if (ExistsFolderName(name, null, tag.TreeFolder.SubFolders))
            {
                result = ResultCode.ErrorDisplayNameIsRegisterd;
            }
            if (result != ResultCode.Success)
            {
                CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, result);
                return;
            }
            // Exceptions from InsertCustomFolder are swallowed, and ApplySetting, SetFolders and
            // SetHash still run afterwards.
            trvSubCategory.SuspendLayout();
            try
            {
                InsertCustomFolder(name, folderPath);
            }
            catch (Exception)
            {
            }
            trvSubCategory.ResumeLayout();

            ApplySetting();
            SetFolders();
			// SetHash follows SetFolders here, as it also follows the subfolder rebuild in
			// _ucSettingDetail_FolderPathChanged.
			SetHash();
        }

		/// <summary>
		/// 削除ボタンクリックイベント
		/// </summary>
		/// <param name="sender">イベント生成元</param>
		/// <param name="e">イベントデータ</param>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
            // Removes the selected folder after a Yes/No confirmation. Removal also needs
            // CheckFolderEnabledChangeToFalse to return 0 for the node's key, the same test that
            // blocks unchecking.
            if (trvSubCategory.SelectedNode != null)
			{
                // The default confirmation text is used for every type except a custom folder.
                int uiMessageID = 2958;
                DSSTreeNode trvNode = trvSubCategory.SelectedNode as DSSTreeNode;
                FolderReference folder = trvNode.TreeFolder;
                // Custom folders get a different confirmation text; both texts take the node name
                // as their argument.
                if (folder.FolderType == FolderType.CustomFolder)
                {
                    //フォルダ削除時は別のメッセージ
                    uiMessageID = 2959;
                }

                if (MessageBox.Show(string.Format(Glossary.GetString(uiMessageID), trvSubCategory.SelectedNode.Text),
					Glossary.GetString(2147),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
					//削除するノードが有効化操作可かを計算
                    if (CheckFolderEnabledChangeToFalse((string)trvNode.Tag, false) == 0)
					{
                        // Only subfolders (whose directory is removed with them) require their
                        // target path to be online before removal; custom folders are removed
                        // even when offline.
                        if (trvNode.TreeFolder.FolderType == FolderType.SubFolder)
                        {
	                        //オフラインの場合、削除処理させない
	                        if (!FolderAccessChecker.GetInstance().IsOnline(trvNode.TreeFolder.TargetPath.PathIs))
	                        {
		                        MessageBox.Show(Glossary.GetString(2901),
			                        Glossary.GetString(2147),
			                        MessageBoxButtons.OK,
			                        MessageBoxIcon.Error);
		                        return;
	                        }
                        }
                        // The folder's data is deleted first. FindFolder with true then takes it
                        // out of the parent folder's list, and only after that is the tree node
                        // removed.
                        DeleteSubFolderData(trvNode);
                        DSSTreeNode parentNode = trvNode.Parent as DSSTreeNode;
                        if (parentNode?.TreeFolder != null)
                        {
                            FindFolder(parentNode.TreeFolder, trvNode.TreeFolder, true);
                        }
                        trvSubCategory.SelectedNode.Remove();
                        ApplySetting();
                        SetFolders();
					}
                }
			}
		}
        /// <summary>
        /// Collects only the root nodes' folders and passes them to OptionBaseForm; the folders
        /// below them are not added as separate entries.
        /// </summary>
        private void SetFolders()
        {
            if (trvSubCategory.Nodes == null)
            {
                return;
            }

            List<FolderReference> folderList = new List<FolderReference>();
            foreach (DSSTreeNode node in this.trvSubCategory.Nodes)
            {
                if (node != null)
                {
                    folderList.Add(node.TreeFolder);
                }
            }

			OptionBaseForm.SetFolders(folderList);
        }
        #endregion

        #region _ucSettingDetail_ *** changed
        /// <summary>
        /// Mirrors the detail panel's enabled setting onto the selected node's check box. Setting
        /// Checked from code raises BeforeCheck with Action Unknown, which skips its rules, so
        /// disabling is tested here with the same CheckFolderEnabledChangeToFalse call. AfterCheck
        /// then applies the change and cascades it.
        /// </summary>
        private void _ucSettingDetail_FolderEnabledChanged(bool param)
        {
            if (trvSubCategory.SelectedNode != null)
            {
                if (param == false)
                {
                    DSSTreeNode trvNode = trvSubCategory.SelectedNode as DSSTreeNode;
                    if (trvNode == null)
                    {
                        return;
                    }
                    //チェックボックスの外した操作の阻止
					string key = GetFolderHashkey(trvNode.TreeFolder);
                    if (this.CheckFolderEnabledChangeToFalse(key, true) != 0)
                    {
                        return;
                    }
                }
                trvSubCategory.SelectedNode.Checked = param;
            }
        }

        /// <summary>
        /// Handles a name typed in the detail panel. A name that fails RenameCheck is rejected: the
        /// panel's NameDummy is reset to the folder's current name and the error is shown.
        /// Otherwise the folders, the node text and the published list all take the new name.
        /// </summary>
        private void _ucSettingDetail_FolderNameChanged(string param)
        {
            if (trvSubCategory.SelectedNode != null)
            {
                DSSTreeNode trvNode = trvSubCategory.SelectedNode as DSSTreeNode;
                string key = GetFolderHashkey(trvNode.TreeFolder);

                var result = RenameCheck(param);
                if (result != ResultCode.Success)
                {
                    if (_hstFolderProperties[key] is DictationFolderPropertyPage folderProp && _hstFolderList[key] is FolderReference folder)
                    {
                        folderProp.NameDummy = folder.TargetName.NameIs;
                    }

                    CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, result);
                    return;
                }

				if (trvNode != null)
				{
					if(trvNode.TreeFolder.FolderType == FolderType.SubFolder)
					{
						// A subfolder's directory is named after it: the rename changes its path
						var folderProp = this._hstFolderProperties[key] as DictationFolderPropertyPage;

						// Only the last segment is replaced, so Path "D:\Dict\Case1" with the name
						// "Case2" gives "D:\Dict\Case2". The result goes into dummyPath, while
						// Path keeps the old value that the Rename command below is built from.
						string[] splitStr = folderProp.Path.Split('\\');
						splitStr[splitStr.Length - 1] = param;
						string value = String.Join(@"\", splitStr);
					
						folderProp.dummyPath = value;

						trvNode.TreeFolder.TargetName.NameIs = param;
						// Any pending rename entry under the folder's current target path is
						// dropped before a new Rename command is queued.
						if (_hstRenameFolder.ContainsKey(trvNode.TreeFolder.TargetPath.PathIs))
						{
							_hstRenameFolder.Remove(trvNode.TreeFolder.TargetPath.PathIs);
						}
						SetFileOperationCommand(key, trvNode.TreeFolder, folderProp.Path, FileOperationCommand.Rename);

						// The change is then passed on as an EditPath change, with isCreate false.
						ChangeFolderProperty(trvNode, false, "EditPath", typeof(DictationFolderPropertyPage), "");
					}

					// The folder held in _hstFolderList is renamed for every folder type, not only
					// subfolders.
					var folder = this._hstFolderList[key] as FolderReference;
                    if (folder != null)
                    {
                        folder.TargetName.NameIs = param;
                    }
                }

                trvSubCategory.SelectedNode.Text = param;

				SetFolders();
            }
        }

        /// <summary>
        /// Returns Success or the first failure found: no selection, a name not valid as a folder
        /// name, and then, for custom folders and subfolders only, a missing parent node or a
        /// sibling with the same name. ExistsFolderName also receives the folder being renamed.
        /// </summary>
        private ResultCode RenameCheck(string param)
        {
            if(trvSubCategory.SelectedNode == null )
            {
                return ResultCode.ErrorArgumentIsNull;
            }
            //指定ファイル名・フォルダ名の有効性を確認
            //
            //指定した名前の文字列がファイル名パス・フォルダ名として有効かを確認する。
            if (!NameAndPathCheck.IsValidName(param, false, true))
            {
                return ResultCode.ErrorInvalidFolderName;
            }

            DSSTreeNode trvNode = this.trvSubCategory.SelectedNode as DSSTreeNode;
            // The duplicate-name check applies only to custom folders and subfolders; one without a
            // parent node is rejected.
            if (IsUserFolder(trvNode.TreeFolder.FolderType))
			{
                //フォルダ名リネーム
                DSSTreeNode parentNode = trvSubCategory.SelectedNode.Parent as DSSTreeNode;
                if (parentNode == null)
                {
                    return ResultCode.Error;
                }
                //親ノードの子フォルダを取得
                List<FolderReference> pearFolderList = parentNode.TreeFolder.SubFolders;
                //同名フォルダの存在確認
                if (ExistsFolderName(param, trvNode.TreeFolder, pearFolderList))
                {
                    return ResultCode.ErrorDisplayNameIsRegisterd;
                }
            }

            return ResultCode.Success;
        }

		/// <summary>
		/// Forwards a property change of the selected folder to ChangeFolderProperty; isCreate
		/// stays false throughout. For an EditPath change where SynchronizeFolderName is set and
		/// the name is not locked, the folder first takes the last segment of its new path as its
		/// name, so "E:\Work\Case7" gives "Case7", but only if RenameCheck accepts that name.
		/// </summary>
		private void _ucSettingDetail_ParentPropertyChanged(string strKey, object value, Type compType, string label)
		{
			if (trvSubCategory.SelectedNode != null)
			{
				bool isCreate = false;
				DSSTreeNode trvNode = trvSubCategory.SelectedNode as DSSTreeNode;
				FolderReference folder = trvNode.TreeFolder;
				if(folder == null)
				{
					return;
				}

				//パス編集
                if (strKey == "EditPath" && !isCreate)
                {
                    // 名称の同期するかどうかのチェック
                    var folderPageProp = (DictationFolderPropertyPage)_hstFolderProperties[(string)trvNode.Tag];
                    if (folderPageProp.SynchronizeFolderName && !folderPageProp.NameLocked)
                    {
                        string name = System.IO.Path.GetFileName(folderPageProp.Path);
                        if (RenameCheck(name) == ResultCode.Success)
                        {
                        	folderPageProp.Name = name;
                        	trvNode.Text = folderPageProp.Name;
                            folder.TargetName.NameIs = folderPageProp.Name;
                        }
                    }
                }
                ChangeFolderProperty(trvNode, isCreate, strKey, compType, label);
			}
		}

		/// <summary>
		/// When a child's path is edited, the Path of the parent node's property page is set to the
		/// empty string. A root node and every other property key change nothing.
		/// </summary>
		private void _ucSettingDetail_ChildPropertyChanged(string param)
		{
			if (trvSubCategory.SelectedNode != null)
			{
				string key = (string)trvSubCategory.SelectedNode.Tag;
                if(param == "EditPath")
                {
                    //子フォルダのパス変更操作が行われた場合
                    if (trvSubCategory.SelectedNode.Parent != null)
                    {
                        key = (string)trvSubCategory.SelectedNode.Parent.Tag;
                        var fldProp = _hstFolderProperties[key] as DictationFolderPropertyPage;
                        fldProp.Path = "";
                    }
                }
			}
		}

		/// <summary>
		/// Checks the backup folder's node. The node is found by name, searching all levels, with
		/// the key stored for the Backup type; with no match nothing happens, and with several
		/// matches only the first is checked. Setting Checked raises AfterCheck, which applies the
		/// change.
		/// </summary>
		private void _ucSettingDetail_BackupChangedToEnable()
		{
			if (trvSubCategory.Nodes.Count == 0)
			{
				return;
			}
			// Find searches all tree levels, collapsed branches too; a node's name is its key.
			TreeNode[] nodes = trvSubCategory.Nodes.Find((string)_hstFoldertypes[FolderType.Backup], true);
			if (nodes.Length != 0)
			{
				nodes[0].Checked = true;
			}
		}

		/// <summary>
		/// 該当フォルダを変更する
		/// </summary>
		/// <param name="uintFolderType"></param>
		/// <param name="uintFolderID"></param>
		/// <param name="strOldPath"></param>
		/// <param name="strNewPath"></param>
		private void _ucSettingDetail_FolderPathChanged(uint uintFolderType, uint uintFolderID, string strOldPath, string strNewPath)
		{
            #region FolderPathChanged event
            // Subscribers receive the type and ID of the selected node's folder, not the
            // uintFolderType and uintFolderID that came in.
            if (this.FolderPathChanged != null && trvSubCategory.SelectedNode != null)
            {
                DSSTreeNode selectedTrvNode = trvSubCategory.SelectedNode as DSSTreeNode;
                if (selectedTrvNode != null && selectedTrvNode.TreeFolder != null)
                {
                    this.FolderPathChanged((uint)selectedTrvNode.TreeFolder.FolderType, (uint)selectedTrvNode.TreeFolder.FolderID, strOldPath, strNewPath);
                }
            }
            #endregion FolderPathChanged event

            // From here on, the handler works on the selected node: it refreshes its icons, stores
            // the new path, and rebuilds the subfolder nodes below it.
            var node = this.trvSubCategory.SelectedNode as DSSTreeNode;
            string key = GetFolderHashkey(node.TreeFolder);

            // IsNetwork on the new path picks the network or local icon variants, both for the
            // node itself and for the download tray's children.
            bool isNet = FolderAccessChecker.GetInstance().IsNetwork(strNewPath);

            if (node != null && node.TreeFolder != null)
            {
                //フォルダタイプと共有属性からイメージキーを計算
                FileOperationLib.FolderType targetFolderType = node.TreeFolder.FolderType;
                node.ImageKey = CreateImageKeyString(targetFolderType, false, isNet);
                node.SelectedImageKey = CreateImageKeyString(targetFolderType, true, isNet);
            }
            //パスは変わるので再度入れる
            this._hstFolderPath[key] = strNewPath;

            FolderType changedType = node.TreeFolder.FolderType;
            if (changedType != FolderType.DownloadTray && CanHoldSubFolders(changedType))
            {
                #region 自分のディレクトリにサブフォルダを持つフォルダ
                // The subfolders are the directories under the folder's path: they are read
                // again from the new path. The order matters: RemoveSubFolders fills
                // nodePartyList before cfgFdFolderPathChange rewrites those paths, and
                // _hstFolderPath already holds the new path before the rebuild.
                List<string> folderKeys = new List<string>();
                RemoveSubFolders(node, ref folderKeys);

                foreach (var k in folderKeys)
                {
                    this._hstCfgFdFolderList.Remove(k);
                    this._hstFolderProperties.Remove(k);
                    this._hstFolderList.Remove(k);
                    this._hstParentFolder.Remove(k);
                    this._hstFolderPath.Remove(k);
                }

                //子フォルダを削除
                node.Nodes.Clear();
                //子フォルダ取得
                AddDirectSubFolders(strNewPath, node);

                // In the records kept by RemoveSubFolders, the old path is replaced with the new
                // one.
                this.cfgFdFolderPathChange(strOldPath, strNewPath);
                this.SetHash();
                #endregion
            }
            else if (changedType == FolderType.DownloadTray)
            {
                #region ダウンロードトレイ
                // The download tray's folders A to G lie in it: each child whose path is not
                // locked is moved to the new path plus its standard subfolder name; children with
                // a locked path keep both their path and their subtree.
                foreach (DSSTreeNode subNode in node.Nodes)
                {
                    if (subNode.TreeFolder == null)
                    {
                        continue;
                    }
                    string subKey = (string)subNode.Tag;
                    DictationFolderPropertyPage subProp = (DictationFolderPropertyPage)_hstFolderProperties[subKey];
                    // A child with no property page is skipped in the same way as one with a
                    // locked path.
                    if (subProp == null || subProp.PathLocked)
                    {
                        continue;
                    }

                    // With a subfolder name N, both "F:\Down" and "F:\Down\" give "F:\Down\N",
                    // because a separator is added only when the path does not already end with
                    // one.
                    string subFolderName = NameAndPathCheck.GetSubFolderName(subProp.GetFolderType);
                    string subPath = string.Empty;
                    if (strNewPath.EndsWith(@"\"))
                    {
                        subPath = strNewPath + subFolderName;
                    }
                    else
                    {
                        subPath = strNewPath + "\\" + subFolderName;
                    }

                    List<string> subFolderKeys = new List<string>();
                    RemoveSubFolders(subNode, ref subFolderKeys);

                    foreach (var k in subFolderKeys)
                    {
                        this._hstCfgFdFolderList.Remove(k);
                        this._hstFolderProperties.Remove(k);
                        this._hstFolderList.Remove(k);
                        this._hstParentFolder.Remove(k);
                        this._hstFolderPath.Remove(k);
                    }
                    //子フォルダを削除
                    subNode.Nodes.Clear();

                    FileOperationLib.FolderType subFolderType = subNode.TreeFolder.FolderType;
                    subNode.ImageKey = CreateImageKeyString(subFolderType, false, isNet);
                    subNode.SelectedImageKey = CreateImageKeyString(subFolderType, true, isNet);

                    //子フォルダ取得
                    if (System.IO.Directory.Exists(subPath))
                    {
                        // Subfolders are read only if the new directory already exists; otherwise
                        // the child is left with no subfolder nodes.
                        AddDirectSubFolders(subPath, subNode);
                    }

                    // Records are matched by the selected node, the tray, which RemoveSubFolders
                    // also stores as each record's ParentNode. So every record collected under the
                    // tray is checked, and only those that contain this child's old Path change.
                    this.cfgFdFolderPathChange(subProp.Path, subPath);
                }
                this.SetHash();
                #endregion
            }
		}

		/// <summary>
		/// 子フォルダを再帰的に取得
		/// </summary>
		/// <param name="node"></param>
		private void RemoveSubFolders(DSSTreeNode node, ref List<string> folderKeys)
        {
			// Walks the subfolder children of node depth first. Each child's key is collected into
			// folderKeys, and FindFolder unlinks its folder from the parent folder. A child whose
			// settings differ from its parent's in any of the six compared properties has its
			// CfgFdFolder record taken out of the cache manager and kept in nodePartyList, so that
			// its path can be rewritten later.
			foreach (DSSTreeNode subNode in node.Nodes)
			{
				// Only subfolder children are removed and recursed into; children of any other type
				// keep their nodes and table entries.
				if (subNode.TreeFolder.FolderType != FolderType.SubFolder)
				{
					continue;
				}
				string key = OptionBaseForm.GetFolderHashkey(subNode.TreeFolder);
				FolderReference parentFolder = node.TreeFolder;
				string parentKey = OptionBaseForm.GetFolderHashkey(parentFolder);
				// Both the child's and the parent's property pages are needed for the comparison.
				// If either is missing, the child is skipped entirely: its key is not collected
				// and its nodes are kept.
				DictationFolderPropertyPage subfoldProp = _hstFolderProperties[key] as DictationFolderPropertyPage;
				DictationFolderPropertyPage parentProp = this._hstFolderProperties[parentKey] as DictationFolderPropertyPage;
				if (subfoldProp == null || parentProp == null)
				{
					continue;
				}
				if (subfoldProp.Pass != parentProp.Pass ||
					subfoldProp.Notification != parentProp.Notification ||
					subfoldProp.Enabled != parentProp.Enabled ||
					subfoldProp.EnabledLocked != parentProp.EnabledLocked ||
					subfoldProp.PasswordLocked != parentProp.PasswordLocked ||
					subfoldProp.NotificationLocked != parentProp.NotificationLocked)
				{
					//情報拡張の登録可否はサブフォルダ側では行う必要が無いが、
					//過去をひっくり返す値の登録は問題がある為、
					//サーバ側に継承判定情報をセットしておくことで対応する
					OptionManagement.CfgFdFolder folder = _hstCfgFdFolderList[key] as OptionManagement.CfgFdFolder;
					NodeParty nodeP = new NodeParty();
					// When no record exists yet, a new one is created so that the differing
					// settings are still kept.
					if (folder == null)
					{
						((OptionManagement.IOptionManager)CacheOptionManager).CreateCfgFdFolder(out folder);
					}
                    //特殊な処理なので、敢えて消去関数を使わずに消去します
                    CacheOptionManager.RemoveCfgFdFolder(folder);

					// ParentNode is the selected node, not node. At nested levels it still points
					// to the node whose path changed, which is how cfgFdFolderPathChange finds
					// these records.
					var parentNode = this.trvSubCategory.SelectedNode as DSSTreeNode;

					nodeP.ParentNode = parentNode;
					nodeP.ChildKey = key;

					// The record is filled from the child's property page, and uiParent is then
					// set to the option folder type of the parent folder.
					folder = SetFolderData(folder, subfoldProp);
					uint parent;
					this.fileOperation.GetOptionFolderType(out parent, parentFolder);
					folder.uiParent = parent;

					nodeP.CfgFolder = folder;
					nodePartyList.Add(nodeP);
				}
                
                // The key is collected whether or not a record was kept above, so the caller
                // purges every removed subfolder from all five tables.
                folderKeys.Add(key);

				//表示データの削除と共に親のハッシュからも削除する
				this.FindFolder(node.TreeFolder, subNode.TreeFolder, true);
				if (subNode.Nodes != null && subNode.Nodes.Count > 0)
				{
					//削除するサブノードが持っているサブノードを削除
					RemoveSubFolders(subNode, ref folderKeys);
				}
			}
        }

		/// <summary>
		/// サブフォルダのパスを変更する。
		/// </summary>
		/// <param name="oldPath"></param>
		/// <param name="newPath"></param>
		private void cfgFdFolderPathChange(string oldPath,string newPath)
		{
            // Rewrites the paths of the records in nodePartyList whose ParentNode has the same
            // folder type and ID as the selected node. With no selected node nothing changes.
            // Records stay in the list after they are rewritten.
            var node = this.trvSubCategory.SelectedNode as DSSTreeNode;
            if (node == null)
            {
                return;
            }

            foreach (var blongNode in this.nodePartyList)
            {
                if (blongNode == null)
                {
                    continue;
                }
                if ((blongNode.ParentNode.TreeFolder.FolderType == node.TreeFolder.FolderType) 
                    && (blongNode.ParentNode.TreeFolder.FolderID == node.TreeFolder.FolderID))
                {
                    string newOptPath = this.OptionToPath(blongNode.CfgFolder.strPath);
                    // Each stored path is expanded from its alias, has its text replaced and is
                    // converted back to alias form. For example, "D:\Dict\Case1" with old
                    // "D:\Dict" and new "E:\Dict" becomes "E:\Dict\Case1". String.Replace is
                    // ordinal and case-sensitive, and it replaces every occurrence, not only the
                    // leading one.
                    newOptPath = newOptPath.Replace(oldPath, newPath);
                    blongNode.CfgFolder.strPath = this.PathToOption(newOptPath);
                }
            }
		}
		#endregion
	}
}
