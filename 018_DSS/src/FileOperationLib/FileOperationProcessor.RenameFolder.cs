/*
 * Renames and relocates managed folders, keeping the on-disk directories, the option settings and
 * the transcription tray in step. RenameFolder checks the reference, then takes one of two paths.
 * For a sub folder it moves the directory on disk, plus any offline copy, builds a new managed
 * Folder, rewrites each work item's dictation XML and updates the linked and original-location
 * paths. For custom and download-tray folders it changes only the stored name. ChangeFolderPath
 * sends the work to the option or property variant. The two WithProgress methods count what would
 * move, ask the user when dictation items would move, and either run a ChangeFolderPathCommand
 * behind a progress dialog or call the variant directly. ChangeFolderPathForOption creates the
 * destination, unregisters the old folder, moves its files and registers again, restoring the old
 * path on failure; all of this happens under PCFolderRootSync, with option edits inside
 * OptionUsing scopes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DSS.DictationXMLLib;
using DSS.DictationLib;
using DSS.FolderLib;
using DSS.UtilityLib;
using DSS.GUIResourceLib;
using DSS.CommonGUILib;
using DSS.PlayerLib;
using DSS.App.FileDownloader;
using DSS.FileOperationLib.Log;
using System.Text;
using System.Threading;

namespace DSS.FileOperationLib
{
    partial class FileOperationProcessor
    {
        #region フォルダ名称変更

        /// <summary>
        /// Returns a ResultCode rather than throwing. commandSpec is set once here and is not
        /// changed later by this method. Returns before the copy into sourceFolderReference send no
        /// sync notices; every later path ends with a folder-change notice and transcription tray
        /// notices.
        /// </summary>
        internal ResultCode RenameFolder(FolderReference targetFolderRef, bool afterOptionSetting, out CommandSpecification commandSpec)
        {
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

            // A missing reference, name object or name string gives FoInvalidParameter before
            // anything is touched.
            if ((targetFolderRef == null) || (targetFolderRef.TargetName == null) || (targetFolderRef.TargetName.NameIs == null))
            {
                Logging.Error(CLASSNAME, "RenameFolder", ResultCode.FoInvalidParameter.ToString());
                return ResultCode.FoInvalidParameter;
            }

            // A lock on either the reference or its name refuses the rename without logging.
            if (targetFolderRef.Locked || targetFolderRef.TargetName.Locked)
            {
                return ResultCode.FoRenameFolderIsLocked;
            }

            // Only download-tray folders, custom folders and sub folders may be renamed; any other
            // folder type gives FoRenameFolderIsNotAllowed.
            if (!FileOperationUtilities.IsDownloadTraysFolder(targetFolderRef.FolderType)
                && (targetFolderRef.FolderType != FolderType.CustomFolder)
                && (targetFolderRef.FolderType != FolderType.SubFolder))
            {
                Logging.Error(CLASSNAME, "RenameFolder", ResultCode.FoRenameFolderIsNotAllowed.ToString());
                return ResultCode.FoRenameFolderIsNotAllowed;
            }

            // A sub folder on a network path is refused while the RestorationNetwokStatus command
            // is running, and the caller gets FoRenamedDownloadTray.
            if (targetFolderRef.FolderType == FolderType.SubFolder && Folder.IsNetworkFolder(targetFolderRef.TargetPath.PathIs))
            {
                if (IsWorking(AsyncCommand.RestorationNetwokStatus))
                {
                    Logging.Error(CLASSNAME, "RenameFolder", "error: Uploding");
                    return ResultCode.FoRenamedDownloadTray;
                }
            }

            Logging.Info(CLASSNAME, "RenameFolder", Logging.Args(Logging.Str(targetFolderRef.TargetName.NameIs)));

            string sourceFullPath = "";
            string targetFullPath = "";
            bool changedItemNotice = false;
            bool forceNotice = false;

            FolderManageInfo folder = null;
            // Custom and sub folders are looked up by section: the target path when called after
            // an option change, otherwise the ID string. Other types are looked up by their folder
            // type.
            if (targetFolderRef.FolderType == FolderType.CustomFolder || targetFolderRef.FolderType == FolderType.SubFolder)
            {
                string section = afterOptionSetting ? targetFolderRef.TargetPath.PathIs : targetFolderRef.IDString;
                folder = folderDesignFacade.GetFolder(section);
            }
            else
            {
                folder = folderDesignFacade.GetFolder(targetFolderRef.FolderType);
            }

            if (folder == null)
            {
                Logging.Error(CLASSNAME, "RenameFolder", "Get folder:" + Logging.Str(targetFolderRef.IDString));
                return ResultCode.FoRenameFolderFail;
            }

            // If the requested name already matches the stored name, the method reports success at
            // once and sends no notices.
            if (NameAndPathCheck.IsExistsOnlyOneself(targetFolderRef.TargetName.NameIs, folder.FolderName, false))
            {
                return ResultCode.SuccessProcess;
            }

            // Copies the reference and gives it a new Name object that holds the current stored
            // name. If the rename fails, the notice then carries the old name, and setting this
            // name leaves targetFolderRef.TargetName untouched.
            var sourceFolderReference = new FolderReference(targetFolderRef);
            var name = new FileOperationLib.FolderAttributes.Name();
            name.Enabled = sourceFolderReference.TargetName.Enabled;
            name.Locked = sourceFolderReference.TargetName.Locked;
            name.NameIs = folder.FolderName;
            sourceFolderReference.TargetName = name;

            List<DictationReference> originalItemsList = new List<DictationReference>();
            List<DictationReference> newItemsList = new List<DictationReference>();
            ResultCode result = ResultCode.SuccessProcess;

            // Trims only space characters and writes the result back into the caller's reference,
            // so " Work " becomes "Work" for every later check and move.
            targetFolderRef.TargetName.NameIs = targetFolderRef.TargetName.NameIs.Trim(' ');
            if (!IsValidFolderName(targetFolderRef.TargetName.NameIs))
            {
                result = ResultCode.FoRenameFolderIsNotAllowed;
            }
            else
            {
                // Fetches the managed Folder by ID string; its TargetPath is the real source
                // directory used below.
                Folder folder2 = GetFolder(targetFolderRef.IDString);

                if (folder2 == null)
                {
                    Logging.Error(CLASSNAME, "RenameFolder", "Get source folder:" + Logging.Str(targetFolderRef.TargetPath));
                    result = ResultCode.FoRenameFolderIsNotAllowed;
                }
                else
                {
                    // Closes the folder's dictations in all players before any directory is moved.
                    Player.CloseDictationWithAllPlayer(folder2.TargetPath);

                    // Holds the PC folder root lock for the whole rename, so the managed folder
                    // set is not changed while it is swapped.
                    lock (PCFolderRootSync)
                    {

                        // Sub folders are renamed on disk; the else branch only changes stored
                        // names.
                        if (targetFolderRef.FolderType == FolderType.SubFolder)
                        {
                            // Keeps the source path up to and including its last backslash, then
                            // appends the new name. For example, "C:\Root\Old" renamed to "New"
                            // gives "C:\Root\New". With no backslash, LastIndexOf gives -1, the
                            // prefix is empty and the target is just the name.
                            StringBuilder parentFolder = new StringBuilder(folder2.TargetPath.Substring(0, folder2.TargetPath.LastIndexOf('\\') + 1));
                            parentFolder.Append(targetFolderRef.TargetName.NameIs);

                            targetFullPath = parentFolder.ToString();
                            sourceFullPath = folder2.TargetPath;

                            // An identical path counts as success. A change of letter case alone
                            // skips the duplicate checks, because it names the same directory. Any
                            // other name must not clash with a managed sub folder or an existing
                            // path.
                            if (targetFullPath == sourceFullPath)
                            {
                                result = ResultCode.SuccessProcess;
                            }
                            else if (targetFullPath.ToLower() != sourceFullPath.ToLower())
                            {
                                if (NameAndPathCheck.IsExsitsSubFolder(targetFullPath, GetFolders(), this.myOptionmanager))
                                {
                                    Logging.Error(CLASSNAME, "RenameFolder", ResultCode.FoRenameSubFolderIsDuplicated.ToString());
                                    result = ResultCode.FoRenameCustomFolderIsDuplicated;
                                }

                                if (!NameAndPathCheck.IsPathNotExist(targetFullPath))
                                {
                                    Logging.Error(CLASSNAME, "RenameFolder", ResultCode.FoRenameSubFolderIsDuplicated.ToString());
                                    result = ResultCode.FoRenameCustomFolderIsDuplicated;
                                }
                            }

                            // This check runs after the duplicate checks, so an offline source
                            // replaces any earlier result with FoRenameSubFolderIsNotOnline.
                            if (!Folder.IsOnline(sourceFullPath, true))
                            {
                                result = ResultCode.FoRenameSubFolderIsNotOnline;
                            }

                            // On failure after an option change, the option entry is written back
                            // with the source name and path, undoing the change the option dialog
                            // made.
                            if (result != ResultCode.SuccessProcess)
                            {
                                if (afterOptionSetting)
                                {
                                    using (new OptionUsing())
                                    {
                                        if (folder.Folder != null)
                                        {
                                            folder.Folder.strName = sourceFolderReference.TargetName.NameIs;
                                            folder.Folder.strPath = PathToOption(sourceFolderReference.TargetPath.PathIs);
                                            folderDesignFacade.SetFolder(folder.Folder);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Creating the DirectoryInfo can throw for a malformed path; that
                                // is reported as FoRenameFolderFail before watching is suspended.
                                DirectoryInfo dirInfo = null;
                                try
                                {
                                    dirInfo = new DirectoryInfo(folder2.TargetPath);
                                }
                                catch (Exception ex)
                                {
                                    Logging.Error(CLASSNAME, "RenameFolder", string.Empty, ex);
                                    result = ResultCode.FoRenameFolderFail;
                                }

                                if (result == ResultCode.SuccessProcess)
                                {
                                    try
                                    {
                                        // Suspends the folder's own watcher and those of its sub
                                        // folders, so the move raises no change events. On failure
                                        // both are resumed; on success the old Folder is
                                        // terminated further down instead.
                                        folder2.SuspendWatch();
                                        SubFoldersFolderWatch(folder2.TargetPath, true);

                                        // Case-changed renames
                                        if (targetFullPath.ToLower() == sourceFullPath.ToLower())
                                        {
                                            // Move to random temporary name, then reexecute
                                            // rename to avoid complication of side-by-side mkdir/remove
                                            // Directory.Move fails when the target name differs in case only.
                                            // https://learn.microsoft.com/en-us/dotnet/api/system.io.directory.move?view=net-7.0&viewFallbackFrom=netframework-2.0#remarks
                                            // Files and directories are moved to the new location.
                                            // Note: If a file or directory with the dstDirName already exists on the local drive, the Move() method throws an IOException.

                                            dirInfo.MoveTo(Path.Combine(Path.GetDirectoryName(targetFullPath), Path.GetRandomFileName()));
                                            // Second step of the two-step move: from the random
                                            // name in the same parent to the final name. An
                                            // identical path also takes this branch, because its
                                            // lowercase forms are equal.
                                            dirInfo.MoveTo(targetFullPath);
                                        }
                                        else
                                        {
                                            // A plain rename into the new path computed above.
                                            dirInfo.MoveTo(targetFullPath);
                                        }
                                    }
                                    catch (PathTooLongException tle)
                                    {
                                        // An over-long destination gives FoPathTooLong after both
                                        // watchers are resumed on the unchanged source path.
                                        Logging.Error(CLASSNAME, "RenameFolder", string.Empty, tle);
                                        folder2.ResumeWatch();
                                        SubFoldersFolderWatch(folder2.TargetPath, false);

                                        result = ResultCode.FoPathTooLong;
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any other move failure restores the watchers the same
                                        // way and gives FoRenameFolderFail.
                                        Logging.Error(CLASSNAME, "RenameFolder", string.Empty, ex);
                                        folder2.ResumeWatch();
                                        SubFoldersFolderWatch(folder2.TargetPath, false);

                                        result = ResultCode.FoRenameFolderFail;
                                    }
                                }

                                if (result == ResultCode.SuccessProcess)
                                {
                                    // Moves the offline copy to the new name, using the same
                                    // two-step method for case-only changes. A failure here is
                                    // only logged and leaves result as success.
                                    if (!string.IsNullOrEmpty(folder2.OfflinePath) && Directory.Exists(folder2.OfflinePath))
                                    {
                                        try
                                        {
                                            var dirInfoOffline = new DirectoryInfo(folder2.OfflinePath);
                                            // The new offline path is the offline folder's parent
                                            // directory joined with the new name.
                                            string movedOfflinePath = Path2.Combine(Path.GetDirectoryName(folder2.OfflinePath), targetFolderRef.TargetName.NameIs);

                                            if (targetFullPath.ToLower() == sourceFullPath.ToLower())
                                            {
                                                // Move to local random temporary name, then reexecute rename to avoid complication of side-by-side mkdir/remove.

                                                dirInfoOffline.MoveTo(Path.Combine(Path.GetDirectoryName(movedOfflinePath), Path.GetRandomFileName()));
                                                dirInfoOffline.MoveTo(movedOfflinePath);
                                            }
                                            else
                                            {
                                                dirInfoOffline.MoveTo(movedOfflinePath);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Logging.Error(CLASSNAME, "RenameFolder", "Move Offline Folder", ex);
                                        }
                                    }

                                    // The old Folder object is terminated only after both
                                    // directories have moved.
                                    folder2.Terminate();

                                    // Collects the items listed under the old path before the
                                    // managed folder is replaced; they are sent as Delete notices
                                    // at the end.
                                    GetDictationOfTranscriptionTray(folder2.TargetPath, out originalItemsList);

                                    Folder newPcFolderInfo = null;

                                    // Builds a new managed Folder for the new path with the same
                                    // target type, folder type, parent and extensions as the old
                                    // one.
                                    MakePCFolderObject(
                                        targetFullPath,
                                        folder2.TargetType,
                                        folder2.MyFolderType,
                                        folder2.ParentFolder,
                                        folder2.Extentions,
                                        true,
                                        out newPcFolderInfo
                                        );

                                    // Holds the old folder's work item lock while its items are
                                    // moved into the new folder.
                                    lock (folder2.workItemSync)
                                    {
                                        // From here on, targetFullPath is the path as the new
                                        // Folder stores it, and the later path updates and notices
                                        // use that value.
                                        targetFullPath = newPcFolderInfo.TargetPath;
                                        if (folder2.WorkItems != null)
                                        {
                                            newPcFolderInfo.WorkItems = new Dictionary<string, WorkItemProperties>();
                                            // Each work item gets the new folder path. Its
                                            // dictation manage file is loaded, pointed at the new
                                            // path, validated and saved, all under the item's XML
                                            // lock. The item is then stored under a key computed
                                            // after the path change.
                                            foreach (KeyValuePair<string, WorkItemProperties> item in folder2.WorkItems)
                                            {
                                                item.Value.FolderPath = targetFullPath;

                                                DictationXML dictXML = new DictationXML(item.Value.FilePath);
                                                dictXML.Lock();

                                                if (dictXML.LoadFromManageFile())
                                                {
                                                    dictXML.FolderPath = item.Value.FolderPath;
                                                    dictXML.ValidateDictationXML("RenameFolder");
                                                    dictXML.Save(item.Value);
                                                }

                                                // The lock is released whether or not the manage
                                                // file loaded, so a missing file leaves only the
                                                // in-memory item changed.
                                                dictXML.Unlock();
                                                newPcFolderInfo.WorkItems[item.Value.GetHashKey()] = item.Value;
                                            }
                                        }


                                        // Swaps the registrations in that order: the old Folder is
                                        // removed before the new one is registered.
                                        RemoveManagedFolder(folder2);
                                        folder2 = newPcFolderInfo;
                                        SetManagedFolder(folder2);

                                        // The notice reference takes its name from the last part
                                        // of the new path, and its ID is recalculated from that
                                        // path.
                                        sourceFolderReference.TargetName.NameIs = Path.GetFileName(targetFullPath);
                                        sourceFolderReference.TargetPath.PathIs = targetFullPath;
                                        sourceFolderReference.UpdateIDString();

                                        using (new OptionUsing())
                                        {
                                            // Points the folder's option entry at the new path.
                                            folderDesignFacade.ChangeFolderPath(folder.FolderType, sourceFolderReference.TargetPath.PathIs, false, true);

                                            bool itemsChanged = false;
                                            // Rewrites the linked item paths and original
                                            // locations under the old path; a change in either one
                                            // triggers the Item Changed notice after the folder
                                            // notice.
                                            UpdateLinkedItemTargetPath(sourceFullPath, targetFullPath, true, out itemsChanged);

                                            bool dummy = false;
                                            UpdateOriginalLocation(sourceFullPath, targetFullPath, true, out dummy);


                                            if (itemsChanged || dummy)
                                            // Dictation Folder フォルダーを同期したあとに 「Item Changed」だけを送るのはタスクトレイのバグ。
                                            // しかし PowerMicII 以外でアイテム情報を P+T に追加するかどうかはオプションで選択できるという事になっているため、
                                            // Item changed を Folder と一緒に送る形で暫定対応する。
                                            // folder 表示同期を変えるとタスクトレイでのスリープのタイミングの問題が出るてきた為、別の: folder 表示変更と　item変更を送る。
                                            {
                                                changedItemNotice = true;
                                            }
                                            // Moves the stored paths of nested sub folders from
                                            // the old prefix to the new one.
                                            UpdateSubFoldersTargetPath(sourceFullPath, targetFullPath, out forceNotice);
                                        }
                                        // Rebuilds the notice reference from the new managed
                                        // Folder, so the folder notice matches its stored state.
                                        GetPCFolderReference(out sourceFolderReference, folder2, true);

                                        // New tray items are collected only when the base folder's
                                        // uiEnabled is non-zero; otherwise only Delete notices are
                                        // sent.
                                        FolderManageInfo ornfolder = folderDesignFacade.GetBaseFolder(folder2.TargetPath, true);

                                        if (ornfolder != null && ornfolder.Folder != null && ornfolder.Folder.uiEnabled != 0)
                                        {
                                            GetDictationOfTranscriptionTray(folder2.TargetPath, out newItemsList);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Custom folders must not reuse a name already used by a managed
                            // folder; download-tray folders skip this check.
                            if (targetFolderRef.FolderType == FolderType.CustomFolder && ExistsFolderNameInManagementFolder(targetFolderRef.TargetName.NameIs))
                            {
                                Logging.Error(CLASSNAME, "RenameFolder", ResultCode.FoRenameCustomFolderIsDuplicated.ToString());
                                result = ResultCode.FoRenameCustomFolderIsDuplicated;
                            }
                            else
                            {
                                // Only the stored name changes here and nothing moves on disk.
                                // After an option change the option entry already holds the new
                                // name, so it is written only when afterOptionSetting is false.
                                using (new OptionUsing())
                                {
                                    sourceFolderReference.TargetName.NameIs = targetFolderRef.TargetName.NameIs;
                                    if (!afterOptionSetting)
                                    {
                                        folder.Folder.strName = targetFolderRef.TargetName.NameIs;
                                        folderDesignFacade.SetFolder(folder.Folder);
                                    }
                                }
                                
                                if (targetFolderRef.TargetName != null)
                                {
                                    // Updates the folder name in the items' original locations
                                    // under the folder's path; its out value decides whether Item
                                    // Changed is sent.
                                    UpdateOriginalLocationFolderName(folder2.TargetPath, targetFolderRef.TargetName.NameIs, out changedItemNotice);
                                }
                                
                                // Rebuilds the notice reference from the folder type, so it
                                // carries the stored state after the rename.
                                GetPCFolderReference(out sourceFolderReference, folder.FolderType, false);
                            }
                        }
                    
                    }
                }
            }

            // The folder-change notice is always sent here, holding the new state on success or
            // the old name on failure.
            List<FolderReference> changeFoldersList = new List<FolderReference>();
            changeFoldersList.Add(sourceFolderReference);

            SyncNotify syncNotify = new SyncNotify();
            syncNotify.ChangedFolderNotice(changeFoldersList);

            // UDL + Forwarded Tray のサブフォルダリネーム時 Item Changed も送る
            if (changedItemNotice)
            {
                syncNotify.ChangedItemNotice();
            }

            // Delete notices for the old items go before Add notices for the new ones; either list
            // may be empty.
            NotifyTranscriptionTray(originalItemsList, FileOperationProcessor.NotifyType.Delete);
            NotifyTranscriptionTray(newItemsList, FileOperationProcessor.NotifyType.Add);
            return result;
        }

        /// <summary>
        /// Checks a file name with NameAndPathCheck.IsValidName, passing true as the first flag.
        /// </summary>
        bool IsValidFileName(string filename)
        {
            return NameAndPathCheck.IsValidName(filename, true, true);
        }

        /// <summary>
        /// Same check as for file names, except the first flag is false.
        /// </summary>
        bool IsValidFolderName(string foldername)
        {
            return NameAndPathCheck.IsValidName(foldername, false, true);
        }

        #endregion

        #region フォルダパス変更をここに書く
        /// <summary>
        /// Goes to the option variant after an option change, otherwise to the property variant.
        /// Neither gets a copy callback.
        /// </summary>
        internal ResultCode ChangeFolderPath(FolderReference targetFolderRef, bool afterOptionSetting, bool shiftFiles, out CommandSpecification commandSpec)
        {
            if (afterOptionSetting)
            {
                return ChangeFolderPathForOption(targetFolderRef, afterOptionSetting, shiftFiles, null, out commandSpec); 
            }
            else
            {
                return ChangeFolderPathForProperty(targetFolderRef, afterOptionSetting, shiftFiles, null, out commandSpec, false);
            }
        }

        /// <summary>
        /// Runs a path change that may move files, asking the user first and showing a progress
        /// dialog while it runs. commandSpec stays at its initial value unless the command or the
        /// direct call replaces it.
        /// </summary>
        internal ResultCode ChangeFolderPathWithProgress(FolderReference targetFolderRef, bool shiftFiles, out CommandSpecification commandSpec)
        {
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
            if ((targetFolderRef == null) || (targetFolderRef.TargetPath == null) || string.IsNullOrEmpty(targetFolderRef.TargetPath.PathIs))
            {
                return ResultCode.FoInvalidParameter;
            }

            //一度変更して戻しているのは、
            //IDStringに設定しているTargetPathの不正な文字列を除いて、
            //ErrorCheckTargetPath()で名称重複などの入力状態をチェックするため。
            string serializedTargetPath = targetFolderRef.TargetPath.PathIs;
            // GetPCFolderReference replaces targetFolderRef; a null result means the folder is no
            // longer managed.
            GetPCFolderReference(out targetFolderRef, targetFolderRef, true);
            if (targetFolderRef == null)
            {
                return ResultCode.FoInvalidParameter;
            }
            else
            {
                // Puts back the path exactly as the caller typed it, because the rebuilt reference
                // holds the stored path.
                targetFolderRef.TargetPath.PathIs = serializedTargetPath;

                // 同じパスの場合、エラーなしで終了
                if (NameAndPathCheck.IsExistsOnlyOneself(serializedTargetPath, targetFolderRef.IDString, true) == false)
                {
                    // 一つ上と同じパス、内部を指している 存在チェックは入力した物なので完全一致でチェック
                    if (IsOverlapPath(serializedTargetPath, targetFolderRef.FolderType))
                    {
                        // Shows the error message before returning, so the caller only sees
                        // FoErrorCheckTargetPathIsSamePath.
                        MessageBox.Show(Glossary.GetString(2997), Glossary.GetString(1038), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Logging.Error(CLASSNAME, "ChangeFolderPathWithProgress", ResultCode.FoErrorCheckTargetPathIsSamePath.ToString());
                        return ResultCode.FoErrorCheckTargetPathIsSamePath;
                    }
                }
              
                int fileCount = 0, moveDictationItemCount = 0;
                // Counts the plain files and dictation items that a move to the new path would
                // affect.
                this.GetMoveFileCountOfChangeFolderPath(targetFolderRef, targetFolderRef.TargetPath.PathIs, ref fileCount, ref moveDictationItemCount);

                //ファイルの移動が生じるならこのチェックを行う
                if ((moveDictationItemCount > 0) &&
                    (MessageBox.Show(GUIResourceLib.Glossary.GetString(3331), GUIResourceLib.Glossary.GetString(1667), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel))
                {
                    // If the user cancels, nothing changes. A freshly read reference is sent as a
                    // folder notice so the display returns to the stored path, and the method
                    // reports success.
                    List<FolderReference> folderRefs = new List<FolderReference>();
                    FolderReference newFolderRef = null;
                    GetPCFolderReference(out newFolderRef, targetFolderRef, true);
                    folderRefs.Add(newFolderRef);
                    SyncNotify syncNotify = new SyncNotify();
                    syncNotify.ChangedFolderNotice(folderRefs);
                    return ResultCode.SuccessProcess;
                }

                // Without shiftFiles, plain files stay where they are, so only dictation items
                // count toward the progress work.
                if (!shiftFiles)
                {
                    fileCount = 0;
                }

                ResultCode result = ResultCode.FoUnknown;
                // A background command with a progress dialog is used only when something will
                // move.
                if (fileCount > 0 || moveDictationItemCount > 0)
                {
                    Player.CloseDictationWithAllPlayer(targetFolderRef.IDString);

                    ProgressDialog progressDlg = new ProgressDialog();
                    // 2936, "ファイル移動"
                    progressDlg.Text = GUIResourceLib.Glossary.GetString(2936);
                    progressDlg.Style = ProgressBarStyle.Blocks;
                    progressDlg.Animation = GUIResourceLib.Accessor.GetImage("Animation_FileCopy");
                    progressDlg.ProgressBarProperty = 0;
                    progressDlg.FromLabelproperty = String.Empty;
                    progressDlg.ToLabelProperty = String.Empty;
                    progressDlg.EnableCancelButton = false;
                    progressDlg.RemainingLabelProperty = String.Empty;
                    progressDlg.TopMost = true;

                    // The command gets a single folder and the combined count as the progress
                    // total, for example 5 files plus 2 items gives 7.
                    ChangeFolderPathCommand command = new ChangeFolderPathCommand(new FolderReference[] { targetFolderRef }, false, shiftFiles, fileCount + moveDictationItemCount, progressDlg);
                    result = command.Start();
                    if (result == ResultCode.SuccessProcess)
                    {
                        // Checks the command status every 50 ms for up to about one second (20
                        // checks), so a quick command can finish before the dialog is considered.
                        for (int i = 0; i < 1000; i += 50)
                        {
                            if (command.Status != FoCommandStatus.Processing)
                            {
                                break;
                            }
                            Thread.Sleep(50);
                        }

                        // The dialog is shown only when the command reports, after that wait, that
                        // it should be; ShowDialog blocks until the dialog closes.
                        if (command.WaitShowProgressDialog() == ResultCode.SuccessProcess)
                        {
                            progressDlg.ShowDialog();
                        }

                        // The final result and command specification are taken from the command
                        // after it finishes.
                        result = command.CommandResult;
                        commandSpec = command.CommandSpecific;
                    }
                }
                else
                {
                    // With nothing to move, the property variant runs at once on this thread.
                    result = ChangeFolderPathForProperty(targetFolderRef, false, shiftFiles, null, out commandSpec, false);
                }
                return result;
            }

        }


        /// <summary>
        /// Runs option-driven path changes for several folders at once. It adds up the move counts,
        /// offers one confirmation, and runs a single command for all folders.
        /// </summary>
        ResultCode ChangeFolderPathWithProgressForOption(UPDATEFOLDER[] targetFolders, bool shiftFiles, out CommandSpecification commandSpec)
        {
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

            if ((targetFolders == null) || (targetFolders.Length == 0))
            {
                return ResultCode.FoInvalidParameter;
            }

            FolderReference[] targetFolderRef = new FolderReference[targetFolders.Length];
            int[] fileCount = new int[targetFolders.Length];
            int[] moveDictationItemCount = new int[targetFolders.Length];
            int totalFileCount = 0, totalMoveDictationItemCount = 0;

            for (int count = 0; count < targetFolders.Length; ++count)
            {
                targetFolderRef[count] = null;
                fileCount[count] = 0;
                moveDictationItemCount[count] = 0;

                // Each reference is built from the folder's old settings, then given its new name
                // and its new path converted from option form. A null reference keeps zero counts.
                CreateFolderReference(out targetFolderRef[count], targetFolders[count].FolderBefore);
                if (targetFolderRef[count] != null)
                {
                    targetFolderRef[count].TargetName.NameIs = targetFolders[count].FolderAfter.strName;
                    targetFolderRef[count].TargetPath.PathIs = PathFromOption(targetFolders[count].FolderAfter.strPath);
                    this.GetMoveFileCountOfChangeFolderPath(targetFolderRef[count], targetFolderRef[count].TargetPath.PathIs, ref fileCount[count], ref moveDictationItemCount[count]);
                }
                totalFileCount += fileCount[count];
                totalMoveDictationItemCount += moveDictationItemCount[count];
            }
            //ファイルの移動が生じるならこのチェックを行う
            List<FolderReference> noMoveRefs = new List<FolderReference>(targetFolderRef);
            // If the user cancels, each folder with dictation items to move is set back to its old
            // path and its sub folders are registered again. Only the other folders go on, and
            // their file counts are added up again. For example, item counts 2, 0, 0 with file
            // counts 5, 3, 1 leave two folders and totalFileCount 4.
            if ((totalMoveDictationItemCount > 0) &&
                (MessageBox.Show(GUIResourceLib.Glossary.GetString(3331), GUIResourceLib.Glossary.GetString(2229), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel))
            {
                noMoveRefs = new List<FolderReference>();
                totalFileCount = 0;
                totalMoveDictationItemCount = 0;
                for (int count = 0; count < targetFolders.Length; ++count)
                {
                    if (moveDictationItemCount[count] > 0)
                    {
                        using (new OptionUsing())
                        {
                            folderDesignFacade.ChangeFolderPath(targetFolders[count].FolderBefore.uiType, targetFolderRef[count].IDString, false, true);
                            // 移動するフォルダと関連するフォルダは新しい場所を見るように foldersDesignFacade.ChangeFolderPath で書き直している。全て読み直してキャッシュを更新する
                            // 他の新規フォルダはその更新のタイミングが分からないので 下記RegisterAllSubFoldersを使用して気休めで調べておく
                            folderDesignFacade.RegisterAllSubFolders(targetFolders[count].FolderBefore.uiType);
                        }
                    }
                    else
                    {
                        noMoveRefs.Add(targetFolderRef[count]);
                        totalFileCount += fileCount[count];
                    }
                }
            }

            if (!shiftFiles)
            {
                totalFileCount = 0;
            }

            ResultCode result = ResultCode.FoUnknown;
            if (totalFileCount > 0 || totalMoveDictationItemCount > 0)
            {
                // Null references are skipped when players close their dictations.
                foreach (FolderReference folderRef in noMoveRefs)
                {
                    if (folderRef != null)
                    {
                        Player.CloseDictationWithAllPlayer(folderRef.IDString);
                    }
                }

                ProgressDialog progressDlg = new ProgressDialog();
                // 2936, "ファイル移動"
                progressDlg.Text = GUIResourceLib.Glossary.GetString(2936);
                progressDlg.Style = ProgressBarStyle.Blocks;
                progressDlg.Animation = GUIResourceLib.Accessor.GetImage("Animation_FileCopy");
                progressDlg.ProgressBarProperty = 0;
                progressDlg.FromLabelproperty = String.Empty;
                progressDlg.ToLabelProperty = String.Empty;
                progressDlg.EnableCancelButton = false;
                progressDlg.RemainingLabelProperty = String.Empty;
                progressDlg.TopMost = true;

                // One command handles every remaining folder, with the progress total summed
                // across all of them.
                ChangeFolderPathCommand command = new ChangeFolderPathCommand(noMoveRefs.ToArray(), true, shiftFiles, totalFileCount + totalMoveDictationItemCount, progressDlg);
                result = command.Start();
                if (result == ResultCode.SuccessProcess)
                {
                    for (int i = 0; i < 1000; i += 50)
                    {
                        if (command.Status != FoCommandStatus.Processing)
                        {
                            break;
                        }
                        Thread.Sleep(50);
                    }

                    if (command.WaitShowProgressDialog() == ResultCode.SuccessProcess)
                    {
                        progressDlg.ShowDialog();
                    }

                    result = command.CommandResult;
                    commandSpec = command.CommandSpecific;
                }
            }
            else{ 
                // With nothing to move, each folder is handled directly. result and commandSpec
                // hold whatever the last call returned.
                foreach (FolderReference folderRef in noMoveRefs)
                {
                    result = ChangeFolderPathForOption(folderRef, true, shiftFiles, null, out commandSpec);
                }
            }
            return result;

        }

        /// <summary>
        /// Moves one folder to a new path after an option change. When shiftFiles is set, its files
        /// move as well. On failure the stored path is set back to the old one.
        /// </summary>
        internal ResultCode ChangeFolderPathForOption(FolderReference targetFolderRef, bool afterOptionSetting, bool shiftFiles, IFileCopyCallback callback, out CommandSpecification commandSpec)
        {
            #region フォルダパス変更
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

            if ((targetFolderRef == null) || (targetFolderRef.TargetPath == null) || (targetFolderRef.TargetPath.PathIs == null))
            {
                Logging.Error(CLASSNAME, "ChangeFolderPathForOption", ResultCode.FoInvalidParameter.ToString());
                return ResultCode.FoInvalidParameter;
            }

            FolderManageInfo folder = null;
            // Virtual folders are looked up by folder type; others by the new path after an option
            // change, otherwise by ID string.
            if (this.IsVirtualFolder(targetFolderRef.FolderType))
            {
                folder = folderDesignFacade.GetFolder(targetFolderRef.FolderType);
            }
            else
            {
                string section = afterOptionSetting ? targetFolderRef.TargetPath.PathIs : targetFolderRef.IDString;
                folder = folderDesignFacade.GetFolder(section);
            }

            if (folder == null)
            {
                Logging.Error(CLASSNAME, "ChangeFolderPathForOption", "Get folder:" + Logging.Str(targetFolderRef.TargetPath));
                return ResultCode.FoChangeFolderPathFail;
            }

            Logging.Info(CLASSNAME, "ChangeFolderPathForOption", Logging.Args(Logging.Str(targetFolderRef.TargetPath), afterOptionSetting));

            // The ID string is the old folder path. It is used as the source for every move and as
            // the path restored on failure.
            string targetFolderID = targetFolderRef.IDString;
            string targetFullPath = targetFolderRef.TargetPath.PathIs.Trim();

            List<Folder> destructAssistFolders = new List<Folder>();

            List<DictationReference> originalItemsList = new List<DictationReference>();
            List<DictationReference> newItemsList = new List<DictationReference>();
            ResultCode result = ResultCode.SuccessProcess;

            lock (PCFolderRootSync)
            {
                // OptionにのみあるPath情報なので消去を行う。

                bool isOptionFolder = false;
                // A folder missing from the managed set exists only in the options. For such a
                // folder only the linked paths are updated, and the result is success.
                Folder srcManagedFolder = GetFolder(targetFolderID);
                if (srcManagedFolder == null)
                {
                    isOptionFolder = true;
                }

                bool changedItem = false;
                // Linked items and original locations are moved to the new path, or cleared to an
                // empty path when files are not being moved.
                this.UpdateLinkedItemTargetPath(targetFolderID, shiftFiles ? targetFullPath : string.Empty, false, out changedItem);

                bool dummy2 = false;
                this.UpdateOriginalLocation(targetFolderID, shiftFiles ? targetFullPath : string.Empty, false, out dummy2);

                if (isOptionFolder)
                {
                    result = ResultCode.SuccessProcess;
                }
                else
                {
                    //NASの状態チェック
                    if (!FolderAccessChecker.GetInstance().IsOnline(targetFolderID))
                    {
                        // When the source folder is offline, files are not moved, although offline
                        // files still are, below.
                        shiftFiles = false;
                    }

                    Player.CloseDictationWithAllPlayer(targetFolderID);

                    bool createdFolder = true;
                    using (new OptionUsing())
                    {

                        //移動先フォルダ生成を行う
                        try
                        {
                            // CreateDirectory also succeeds when the destination already exists;
                            // only an exception stops the change.
                            Directory.CreateDirectory(targetFullPath);
                        }
                        catch (Exception ex)
                        {
                            Logging.Error(CLASSNAME, "ChangeFolderPathForOption", string.Empty, ex);
                            result = ResultCode.FoChangeFolderPathFail;
                            createdFolder = false;
                        }

                        if (createdFolder)
                        {
                            // Items listed under the old ID are collected before the folder is
                            // unregistered; they become the Delete notices on success.
                            GetDictationOfTranscriptionTray(targetFolderID, out newItemsList);

                            bool register = true;
                            // Adaptation folders are unregistered whole and are not registered
                            // again by the file move; other types unregister only their sub
                            // folders under the new path. Folders taken out are collected in
                            // destructAssistFolders.
                            if ((folder.InnerType == FolderType.Adaptation) || (folder.InnerType == FolderType.AdaptationForwarded))
                            {
                                UnregistFolder(targetFolderID, !shiftFiles, afterOptionSetting, destructAssistFolders);
                                register = false;
                            }
                            else
                            {
                                UnregistSubFolders(targetFolderID, true, !shiftFiles, afterOptionSetting, destructAssistFolders, targetFullPath);
                            }

                            if (shiftFiles)
                            {
                                //on2 -> offにオプション設定
                                bool on2off = Folder.IsNetworkFolder(targetFolderID) && !Folder.IsNetworkFolder(targetFullPath);
                                if (!on2off)
                                {
                                    result = MoveFileToNewFolder(srcManagedFolder.TargetType, targetFolderID, targetFullPath, callback, register);
                                }
                            }

                            // Offline files are moved in every case where the destination was
                            // created.
                            MoveOfflineFileToNewFolder(targetFolderID, targetFullPath, callback);

                            // Sub folders for this folder type are registered again from the
                            // updated options.
                            folderDesignFacade.RegisterAllSubFolders(folder.FolderType);
                        }
                    }

                    if (createdFolder)
                    {
                        // The folders of this type are added back to the PC folder root, and the
                        // items under the new path are collected if the folder is enabled.
                        EntryFoldersToPCFolderRoot(folder.FolderType);
                        // Turn on transcription tray
                        if (folder != null && folder.Folder != null && folder.Folder.uiEnabled != 0)
                        {
                            GetDictationOfTranscriptionTray(targetFullPath, out originalItemsList);
                        }
                    }
                }
            }

            // Folders removed during unregistration are terminated after the root lock is
            // released.
            foreach (Folder folder2 in destructAssistFolders)
            {
                folder2.Terminate();
            }

            // 途中でエラーが発生した時はフォルダパスを変更前の状態に戻す
            if (result != ResultCode.SuccessProcess)
            {
                using (new OptionUsing())
                {
                    // ChangeFolderPath()を呼ぶ前に行ってしまうと、
                    // ファイルコピーが失敗した時にRestoreWatchフォルダパスが元に戻ってしまう。
                    folderDesignFacade.ChangeFolderPath(folder.FolderType, targetFolderID);
                }
            }
            else
            {
                // Only on success are the old items sent as deletions and the new items as
                // additions.
                NotifyTranscriptionTray(newItemsList, FileOperationProcessor.NotifyType.Delete);
                NotifyTranscriptionTray(originalItemsList, FileOperationProcessor.NotifyType.Add);
            }

            return result;

            #endregion

        }
        #endregion
    }
}
