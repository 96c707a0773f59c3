/*
 * Carries out the folder commands of the dictation and device trees: creating, adding, removing
 * and renaming folders, and opening the folder-design settings dialog. Each command method first
 * asks its matching check method whether the command is enabled, then raises introStop with true.
 * The folder commands then read the dictation tree's right-clicked folder, filter by folder type,
 * and gate the action on a user field of the folder design loaded at construction. The file work
 * goes to the FileOperation from AppCoreModule, and its ResultCode is passed to
 * CommonMethods.ErrorMessageShow. Renames are completed in the label-edit handlers that the
 * tree-view setters subscribe.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using DSS.FileOperationLib;
using DSS.FolderLib;

using DSS;

namespace DSS.GUIControlLib
{
    public class FolderEventOperation : EventOperation
    {
        #region フィールド
        /// <summary>
        /// Obtained once in the constructor; every create, add, remove and rename below goes
        /// through this instance.
        /// </summary>
        private FileOperation fileOperation = null;
        /// <summary>
        /// The strNewUser, strAddUser and strDeleteUser fields of this instance decide whether the
        /// matching command may run.
        /// </summary>
        private OptionManagement.CfgFdFolderDesign folderDesign = null;
        /// <summary>
        /// Set only through the write-only property below, and handed unchanged to the folder
        /// design dialog in FolderSettings.
        /// </summary>
        private Action<bool, string, string> adaptationWaitingListFolderPath_Changed;
        /// <summary>
        /// Raised with true by each command method once its enable check passes, before any dialog
        /// or file operation; skipped when there are no subscribers.
        /// </summary>
        public event EventOperation.IntroScanStopEvent introStop;
        #endregion

        #region プロパティ
        /// <summary>
        /// 装置フォルダ
        /// </summary>
        public override DeviceTreeView deviceTreeView
        {
            get { return deviceTree; }
            set
            {
                deviceTree = value;
                // Assigning the tree subscribes DeviceRenameBack to its AfterLabelEdit, so a
                // finished label edit there is carried out as a folder rename.
                this.deviceTreeView.AfterLabelEdit += new NodeLabelEditEventHandler(DeviceRenameBack);
            }
        }
        /// <summary>
        /// 口述フォルダ
        /// </summary>
        public override DictationTreeView dictationTreeView
        {
            get { return dictationTree; }
            set
            {
                dictationTree = value;
                // Likewise subscribes DictationRenameBack, which writes the edited name to the
                // selected folder and renames it through FileOperation.
                this.dictationTreeView.AfterLabelEdit += new NodeLabelEditEventHandler(DictationRenameBack);
            }
        }
        /// <summary>
        /// 認知待ちファイル待避先設定の変更状態
        /// </summary>
        public Action<bool, string, string> AdaptationWaitingListFolderPath_Changed
        {
            set
            {
                adaptationWaitingListFolderPath_Changed = value;
            }
        }
        #endregion

        #region コンストラクタ
        public FolderEventOperation()
        {
            fileOperation = AppCoreModule.GetFileOperation();

            folderDesign = UtilDataManager.GetInstance().ConfigureFolderDesign;
            // When no folder design is stored, the constructor only skips its log entry; both
            // fields are still assigned.
            if (folderDesign == null)
            {
                return;
            }
            Log.Output(Log.LogType.Info, "FolderEventOperation", "FolderEventOperation", "コンストラクタがコールされた");
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 新規フォルダイベント処理
        /// </summary>
        public void NewFolder()
        {
            // Passing false skips the device-view test in NewFolderCheck, so only SR list
            // visibility and the dictation tree's own check decide.
            if (!NewFolderCheck(false))
            {
                return;
            }

            if (introStop != null)
            {
                introStop(true);
            }

            // Commands act on the folder that was right-clicked, not on the selected folder;
            // without one, the method ends after logging.
            if (dictationTreeView.Tree.RightClickedFolder == null)
            {
                Log.Output(Log.LogType.Info, "FolderEventOperation", "NewFolder", "選択されているフォルダがない");
                return;
            }

            // Only these fourteen folder types accept a new subfolder. For any other type the
            // method falls through to the end log without any message.
            if (dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Dictate ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Transcript ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Waitingtotranscribe ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Finished ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Backup ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Alldocument ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Search ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Correcting ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.USBDictate ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Document ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Secho ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.External ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.AuthorDictate ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.VttHistory)
            {
                bool privRunFlg = false;
                // The command is permitted only when strNewUser is empty; any other value shows
                // Glossary message 2867 instead of the dialog.
                if (folderDesign.strNewUser == "")
                {
                    privRunFlg = true;
                }
                else
                {
                    privRunFlg = false;
                }
                if (privRunFlg)
                {
                    string sNewPath = "";
                    CreateNewFolder NewFolderDlg = new CreateNewFolder();
                    // The parent is passed to the dialog only when the folder has a target path;
                    // otherwise the dialog gets no parent.
                    if (dictationTreeView.Tree.RightClickedFolder.TargetPath != null)
                    {
                        NewFolderDlg.PearentFolder = dictationTreeView.Tree.RightClickedFolder;
                    }

                    if (DialogResult.OK == NewFolderDlg.ShowDialog())
                    {
                        // An empty name ends the command silently, before NewOrAddedFolder is
                        // touched.
                        if (NewFolderDlg.NewFolderName == "")
                        {
                            return;
                        }
                        dictationTreeView.Tree.NewOrAddedFolder = dictationTreeView.Tree.RightClickedFolder;
                        CommandSpecification sDetail = default(CommandSpecification);
                        // sNewPath stays empty here. NewFolder gets the parent, the name typed in
                        // the dialog and this empty path, and every result, success included, is
                        // passed to ErrorMessageShow.
                        ResultCode result = fileOperation.NewFolder
                            (dictationTreeView.Tree.RightClickedFolder, NewFolderDlg.NewFolderName, sNewPath, out sDetail);
                        CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, result);

                        // The parent becomes the selected folder only on success; on failure the
                        // selection is left as it was.
                        if (result == ResultCode.Success)
                        {
                            dictationTreeView.Tree.SelectedFolder = dictationTreeView.Tree.RightClickedFolder;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Glossary.GetString(2867), Glossary.GetString(1038), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            Log.Output(Log.LogType.Info, "FolderEventOperation", "NewFolder", "メソッド終了");
        }
        /// <summary>
        /// フォルダを追加するイベント処理
        /// </summary>
        public void AddFolder()
        {
            if (!AddFolderCheck(false))
            {
                return;
            }

            if (introStop != null)
            {
                introStop(true);
            }

            if (dictationTreeView.Tree.RightClickedFolder == null)
            {
                Log.Output(Log.LogType.Info, "FolderEventOperation", "AddFolder", "選択したフォルダがない");
                return;
            }

            // Adding an existing directory is offered only on Dictation and External folders.
            if (dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Dictation ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.External)
            {
                bool privRunFlg = false;
                // Same gate as in NewFolder but on strAddUser; a non-empty value shows message
                // 2868.
                if (folderDesign.strAddUser == "")
                {
                    privRunFlg = true;
                }
                else
                {
                    privRunFlg = false;
                }
                if (privRunFlg)
                {
                    string sNewPath = string.Empty;

                    // The using block disposes the browser dialog before the add runs. Cancelling,
                    // a failed read of SelectedPath or a blank choice leaves sNewPath empty or
                    // whitespace, and the IsNullOrWhiteSpace test below then ends the command.
                    using (FolderBrowserDialog dlgFldBrowser = new FolderBrowserDialog())
                    {
                        if (dlgFldBrowser.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                sNewPath = dlgFldBrowser.SelectedPath;
                            }
                            catch (Exception err)
                            {
                                // An exception while reading SelectedPath is logged under the
                                // current method's name and reported to the user as
                                // SomethingDirectoryBad.
                                MethodBase methodBase = MethodInfo.GetCurrentMethod();
                                Log.Output(Log.LogType.Error, methodBase.DeclaringType.Name, methodBase.Name, "dlgFldBrowser.SelectedPath", err);

                                CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, ResultCode.SomethingDirectoryBad);
                            }
                        }
                    }

                    if (string.IsNullOrWhiteSpace(sNewPath))
                    {
                        return;
                    }

                    dictationTree.FindForm().Refresh();
                    dictationTreeView.Tree.NewOrAddedFolder = dictationTreeView.Tree.RightClickedFolder;
                    CommandSpecification sDetail = default(CommandSpecification);
                    // AddFolder receives the right-clicked folder and the chosen path. Its result
                    // is shown through ErrorMessageShow, and unlike NewFolder, the selection is
                    // not changed afterwards.
                    ResultCode result = fileOperation.AddFolder
                        (dictationTreeView.Tree.RightClickedFolder, sNewPath, out sDetail);
                    CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, result);
                }
                else
                {
                    MessageBox.Show(Glossary.GetString(2868), Glossary.GetString(1038), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            Log.Output(Log.LogType.Info, "FolderEventOperation", "AddFolder", "メソッド終了");
        }
        /// <summary>
        /// フォルダを削除するイベント処理
        /// </summary>
        public void RemoveFolder()
        {
            if (!RemoveFolderCheck(false))
            {
                return;
            }

            if (introStop != null)
            {
                introStop(true);
            }

            if (dictationTreeView.Tree.RightClickedFolder == null)
            {
                Log.Output(Log.LogType.Info, "FolderEventOperation", "RemoveFolder", "選択したFolderがない");
                return;
            }

            //口述フォルダを削除するとき
            if (dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.USBDictate ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Document)
            {
                // Only USBDictate and Document folders reach this point, and removal is gated on
                // strDeleteUser like the other commands; a non-empty value shows message 2870.
                bool privRunFlg = false;
                if (folderDesign.strDeleteUser == "")
                {
                    privRunFlg = true;
                }
                else
                {
                    privRunFlg = false;
                }
                if (privRunFlg)
                {
                    // Each type asks with its own Glossary text and title; any answer other than
                    // Yes ends the command before RemoveFolder is called.
                    if (dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.USBDictate)
                    {
                        // The confirmation shows the name of the right-clicked folder, which is the
                        // folder that removal acts on.
                        if (MessageBox.Show(string.Format(Glossary.GetString(2959),
                            dictationTreeView.Tree.RightClickedFolder.TargetName.NameIs), Glossary.GetString(2991), MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                            != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                    else if (dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Document)
                    {
                        if (MessageBox.Show(string.Format(Glossary.GetString(2958),
                            dictationTreeView.Tree.RightClickedFolder.TargetName.NameIs), Glossary.GetString(1468), MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                        != DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    CommandSpecification sDetail = default(CommandSpecification);
                    // The result of RemoveFolder is shown through ErrorMessageShow, and the
                    // dictation tree is given focus and selection afterwards whatever the outcome.
                    ResultCode rc = fileOperation.RemoveFolder
                        (dictationTreeView.Tree.RightClickedFolder, out sDetail);
                    CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, rc);

                    //フォーカスonEnter選択されるようにする
                    dictationTree.Focus();
                    dictationTree.Select();
                }
                else
                {
                    MessageBox.Show(Glossary.GetString(2870), Glossary.GetString(1038), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            Log.Output(Log.LogType.Info, "FolderEventOperation", "RemoveFolder", "メソッドが終了した");
        }
        /// <summary>
        /// フォルダ名変更イベント処理
        /// </summary>
        public void RenameFolder()
        {
            if (!RenameFolderCheck(false))
            {
                return;
            }

            if (introStop != null)
            {
                introStop(true);
            }

            if (dictationTreeView.Tree.RightClickedFolder == null)
            {
                Log.Output(Log.LogType.Info, "FolderEventOperation", "RenameFolder", "Folderが選択されていない");
                return;
            }

            // These nine types rename through the dictation tree, and only when the folder is not
            // locked; a locked folder is left as it is without a message. Correcting, Secho,
            // External, AuthorDictate and VttHistory, which NewFolder accepts, are not in this
            // list.
            if (dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Dictate ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Transcript ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Waitingtotranscribe ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Finished ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Backup ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Alldocument ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Search ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.USBDictate ||
                dictationTreeView.Tree.RightClickedFolder.FolderType == FolderType.Document)
            {
                if (!dictationTreeView.Tree.RightClickedFolder.Locked)
                {
                    Log.Output(Log.LogType.Info, "FolderEventOperation", "RenameFolder", "DictationTreeViewのDictationRenameFolder()へ");
                    // The rename through FileOperation happens in DictationRenameBack, which runs
                    // when a label edit on this tree ends.
                    dictationTreeView.DictationRenameFolder();
                }
            }
            else if (deviceTreeView.FocusedPane)
            {
                // Other folder types go to the device tree only when its pane has focus; the lock
                // test here still reads the dictation tree's right-clicked folder.
                if (dictationTreeView.Tree.RightClickedFolder == null)
                {
                    return;
                }

                if (!dictationTreeView.Tree.RightClickedFolder.Locked)
                {
                    Log.Output(Log.LogType.Info, "FolderEventOperation", "RenameFolder", "DeviceTreeviewのDeviceRenameFolderへ");
                    deviceTreeView.DeviceRenameFolder();
                }
            }

            Log.Output(Log.LogType.Info, "FolderEventOperation", "RenameFolder", "メソッドが終了した");
        }
        /// <summary>
        /// フォルダ設定イベント処理
        /// </summary>
        public void FolderSettings()
        {
            if (!FolderSettingsCheck())
            {
                return;
            }

            if (introStop != null)
            {
                introStop(true);
            }

            // The dialog is built on the OptionManager from UtilDataManager and disposed after it
            // closes; its dialog result is not inspected.
            using (FolderDesignSettingDialog dlgFolderDesign = new FolderDesignSettingDialog(UtilDataManager.GetInstance().OptionManager))
            {
                dlgFolderDesign.StartPosition = FormStartPosition.CenterParent;
                // Forwards the callback set through the AdaptationWaitingListFolderPath_Changed
                // property; if none was set, null is passed.
                dlgFolderDesign.AdaptationWaitingListFolderPath_Changed = adaptationWaitingListFolderPath_Changed;
                dlgFolderDesign.ShowDialog();
            }

            Log.Output(Log.LogType.Info, "FolderEventOperation", "RenameFolder", "メソッドが終了した");
        }
        /// <summary>
        /// 新規フォルダチェック処理
        /// </summary>
        /// <param name="check">True 装置フォルダチェック未対応 False デジスタント装置フォルダチェック</param>
        /// <returns>True 有効 False 無効</returns>
        public bool NewFolderCheck(bool check)
        {
            // The four folder check methods share this order: SR list visibility disables first;
            // then, only when check is true, a device in the current view disables; otherwise the
            // tree's own check decides. For example, NewFolderCheck(true) with a device view
            // returns false, while NewFolderCheck(false) in that view asks dictationTree.
            if (ContentList.CheckSRFolderVisibility())
            {
                // SR患者リストか、SR口述リストが表示されていたら有効にならない
                return false;
            }
            else if (ContentList.CurrentView.Device != null && check)
            {
                return false;
            }

            return dictationTree.NewFolderCheck();
        }
        /// <summary>
        /// フォルダ追加チェック処理
        /// </summary>
        /// <param name="check">True 装置フォルダチェック未対応 False デジスタント装置フォルダチェック</param>
        /// <returns>True 有効 False 無効</returns>
        public bool AddFolderCheck(bool check)
        {
            if (ContentList.CheckSRFolderVisibility())
            {
                // SR患者リストか、SR口述リストが表示されていたら有効にならない
                return false;
            }
            else if (ContentList.CurrentView.Device != null && check)
            {
                return false;
            }

            return dictationTree.AddFolderCheck();
        }
        /// <summary>
        /// フォルダ削除チェック処理
        /// </summary>
        /// <param name="check">True 装置フォルダチェック未対応 False デジスタント装置フォルダチェック</param>
        /// <returns>True 有効 False 無効</returns>
        public bool RemoveFolderCheck(bool check)
        {
            if (ContentList.CheckSRFolderVisibility())
            {
                // SR患者リストか、SR口述リストが表示されていたら有効にならない
                return false;
            }
            else if (ContentList.CurrentView.Device != null && check)
            {
                return false;
            }

            return dictationTree.RemoveFolderCheck();
        }
        /// <summary>
        /// フォルダ名変更チェック処理
        /// </summary>
        /// <param name="check">True 装置フォルダチェック未対応 False デジスタント装置フォルダチェック</param>
        /// <returns>True 有効 False 無効</returns>
        public bool RenameFolderCheck(bool check)
        {
            if (ContentList.CheckSRFolderVisibility())
            {
                // SR患者リストか、SR口述リストが表示されていたら有効にならない
                return false;
            }
            else if (ContentList.CurrentView.Device != null && check)
            {
                return false;
            }

            return dictationTreeView.RenameFolderCheck();
        }
        /// <summary>
        /// フォルダ設定チェック処理
        /// </summary>
        /// <returns>True 有効 False 無効</returns>
        public bool FolderSettingsCheck()
        {
            // Folder settings are disabled while options are disabled; otherwise
            // ViewableOptionsData.IsDisplayFolderDesign decides.
            if (CommonMethods.IsOptionDisable())
            {
                return false;
            }
            return ViewableOptionsData.IsDisplayFolderDesign;
        }
        #endregion

        #region  イベントハンドラ
        /// <summary>
        /// ノード更新イベント(DictationTreeView)
        /// </summary>
        private void DictationRenameBack(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the edit ended without a change, and cancelled edits are skipped,
            // so only a new label leads to a rename.
            if (!e.CancelEdit && e.Label != null)
            {
                // 口述フォルダは、入れ替え先のフォルダリストアコントロールを更新するため
                // 更新前のフォルダ名内容(パス)を記憶する。
                DSSTreeNode nodex = e.Node as DSSTreeNode;
                if (nodex != null)
                {
                    nodex.PreviousFolderPath = dictationTreeView.SelectedFolder.TargetPath.PathIs;
                }

                // 名称変更先の名称をFolderBaseに書き戻してからで名称を戻すため必ず書き戻す
                dictationTreeView.SelectedFolder.TargetName.NameIs = nodex.Text;

                CommandSpecification cs;
                // RenameFolder receives only the folder, so the name written to TargetName just
                // above is the one it applies.
                ResultCode rc = fileOperation.RenameFolder(dictationTreeView.SelectedFolder, out cs);

                // USBフォルダの名称変更の場合、エラーをdicationTree側で名称を変更すると
                // フォルダ探索機構が無限ループになり、フリーズする。
                // 名称変更せずにエラーとした場合も無限ループしていた。
                // 名称を戻して上げるだけで処理できるが、いちど持ち戻すための変更を最小限にする。
                if (e.Label != nodex.Text || rc != ResultCode.Success)
                {
                    // Cancelling the edit makes the tree keep the node's current text instead of
                    // e.Label. This happens when the label and the node text differ or the rename
                    // did not succeed, and the error is shown afterwards.
                    e.CancelEdit = true;
                    CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, rc);
                }
            }
        }
        /// <summary>
        /// ノード更新イベント(DeviceTreeView)
        /// </summary>
        private void DeviceRenameBack(object sender, NodeLabelEditEventArgs e)
        {
            // Renames deviceTreeView.SelectedFolder without checking e.Label or CancelEdit first.
            // A failed result cancels the edit, so the node keeps its text, and the error is
            // shown.
            CommandSpecification cs;
            ResultCode rc = fileOperation.RenameFolder(deviceTreeView.SelectedFolder, out cs);

            if (rc != ResultCode.Success)
            {
                e.CancelEdit = true;
                CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, rc);
            }
        }
        /// <summary>
        /// The base-class option upload notification causes no action in this class.
        /// </summary>
        protected override void OptionManagerUploaded(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
