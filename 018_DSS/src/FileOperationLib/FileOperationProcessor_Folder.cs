/*
 * Keeps three things in step when a recording finishes or a folder is added, moved, unregistered
 * or deleted: the in-memory tree of watched PC folders, the folder option store behind
 * folderDesignFacade, and each dictation's management XML. Folder lookups and tree changes
 * (SetManagedFolder, RemoveManagedFolder) run under PCFolderRootSync, and a folder's cached work
 * items are changed under that folder's workItemSync. UpdateSubFoldersTargetPath takes
 * workItemSync inside PCFolderRootSync. Every XML rewrite here follows the same Lock,
 * LoadFromManageFile, set fields, ValidateDictationXML, Save, Unlock sequence. The folder
 * operations suspend or terminate watchers before changing a folder's items or files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Collections;
using System.Windows.Forms;
using DSS;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FolderLib;
using DSS.PlayerLib;
using DSS.UtilityLib;

namespace DSS.FileOperationLib
{
    internal partial class FileOperationProcessor
    {
        #region メンバ

        // Update XML file when recording completed
        internal ResultCode UpdateDictationFileAfterRecording(string filePath, out DictationReference newDictationRef)
        {
            // Assigned first so the out value is null on every early return; it is only filled
            // once a DSS header has been read.
            newDictationRef = null;

            if (filePath == null)
            {
                Log.Logging.Error(CLASSNAME, "UpdateDictationFileAfterRecording",
                    ResultCode.InvalidParameter.ToString());
                return ResultCode.InvalidParameter;
            }
            if (!File.Exists(filePath))
            {
                Log.Logging.Error(CLASSNAME, "UpdateDictationFileAfterRecording",
                    ResultCode.DictationInfo_FileNotFound.ToString());
                return ResultCode.DictationInfo_FileNotFound;
            }

            Log.Logging.Debug(CLASSNAME, "UpdateDictationFileAfterRecording",
                Log.Logging.Args(filePath));

            WorkItemProperties item = null;

            Folder selectedFolder = null;

            // The folder is resolved from the file's parent directory, so for C:\Work\rec.dss the
            // folder registered for C:\Work is used; the root lock is released before the cache
            // lookup below.
            lock (PCFolderRootSync)
            {
                selectedFolder = GetFolderFromPath(Path.GetDirectoryName(filePath));
                if (selectedFolder == null)
                {
                    Log.Logging.Error(CLASSNAME, "UpdateDictationFileAfterRecording",
                        "Get source folder:" + Log.Logging.Str(filePath));
                    return ResultCode.UnknownError;
                }
            }

            // GetWorkItemはsyncの中しないこと（デッドロック発生）
            item = GetWorkItemPropertiesFromCache(selectedFolder, filePath);
            // A file inside a managed folder that is not in that folder's work-item cache ends
            // here, and its XML is not changed.
            if (item == null)
            {
                Log.Logging.Error(CLASSNAME, "UpdateDictationFileAfterRecording",
                    "Get item:" + Log.Logging.Str(filePath));
                return ResultCode.UnknownError;
            }

            // Stays UnknownError unless the management XML loads and is saved; a null header or an
            // XML that fails to load both leave it unchanged.
            ResultCode returned = ResultCode.UnknownError;

            // The header read and the XML rewrite run under the folder's workItemSync, the same
            // lock UpdateSubFoldersTargetPath holds while it moves this folder's work items.
            lock (selectedFolder.workItemSync)
            {
                try
                {
                    DssFormat.DssHeaderControl dssHeader =
                        DssFormat.DssHeaderControl.GetHeaderControl(filePath, false);

                    if (dssHeader != null)
                    {
                        // With a header, the completion time is the end time recorded in the file;
                        // without one it falls back to the current clock, so CompletedDate is
                        // always set once the header object exists.
                        if (dssHeader.HasHeader == true)
                        {
                            item.CompletedDate = dssHeader.RecEndDateTime;
                        }
                        else
                        {
                            item.CompletedDate = DateTime.Now;
                        }

                        // The header's RecTimeLength is copied whether or not HasHeader is true.
                        item.RecordingTime = dssHeader.RecTimeLength;

                        // The cached item is updated first and the XML gets the same two values,
                        // so cache and file agree after Save. If LoadFromManageFile fails, the
                        // cache keeps the new values but the XML is not written.
                        DictationXMLLib.DictationXML dictXML = new DictationXMLLib.DictationXML(filePath);
                        dictXML.Lock();
                        if (dictXML.LoadFromManageFile() == true)
                        {
                            dictXML.CompletedDate = item.CompletedDate;
                            dictXML.RecordingTime = item.RecordingTime;
                            dictXML.ValidateDictationXML(@"UpdateDictationFileAfterRecording");
                            dictXML.Save(item);
                            returned = ResultCode.SUCCESS;
                        }
                        dictXML.Unlock();

                        // ファイル監視XMLキャッシュ更新
                        selectedFolder.ChangeItem(item, Folder.EventType.Innner);

                        // 作成した録音のディクテーション参照を返す
                        newDictationRef = new DictationReference(item);
                    }
                    // When GetHeaderControl returns null, this returns UnknownError and
                    // newDictationRef stays null. When a header exists, the reference is returned
                    // even if the XML save did not happen.
                    return returned;
                }
                catch (Exception ex)
                {
                    Log.Logging.Error(CLASSNAME, "UpdateDictationFileAfterRecording", string.Empty, ex);
                    // Returns whatever result had been reached, so an exception thrown after a
                    // successful Save still reports SUCCESS.
                    return returned;
                }
            }
        }

        /// <summary>
        /// Builds a managed folder object for folderPath, loads its work items and attaches it to
        /// the tree. registOption true first creates a new option entry; false reuses the entry
        /// already stored for folderPath, which is how the recursive calls run and how AddFolder
        /// runs after option setting. With registSubFolder true it calls itself for each configured
        /// subfolder. Returns SUCCESS only when the folder ends up in the tree.
        /// </summary>
        internal ResultCode RegisterNewFolder(FolderReference parentFolderRef,
            FolderType makedFolderType, string folderDispName, string folderPath, bool registOption, bool registSubFolder)
        {

            if (parentFolderRef == null || folderDispName == null || folderPath == null)
            {
                Log.Logging.Error(CLASSNAME, "RegisterNewFolder", ResultCode.InvalidParameter.ToString());
                return ResultCode.InvalidParameter;
            }

            Log.Logging.Info(CLASSNAME, "RegisterNewFolder",
                Log.Logging.Args(Log.Logging.Str(parentFolderRef.TargetPath),
                makedFolderType.ToString(), folderDispName, folderPath, registOption));

            FolderManageInfo fdFolder = null;
            Folder newFolder = null;
            Folder parentFolder = null;

            // Virtual parent types have no folder object, so parentFolder stays null and the new
            // folder is built and loaded without a parent.
            if (!IsVirtualFolder(parentFolderRef.FolderType))
            {
                parentFolder = GetFolder(parentFolderRef.IDString);
                if (parentFolder == null)
                {
                    Log.Logging.Error(CLASSNAME, "RegisterNewFolder",
                        "Get source folder:" + Log.Logging.Str(parentFolderRef.TargetPath));
                    return ResultCode.InvalidFolder;
                }
            }

            // 登録親フォルダ情報の取得
            // OPTIONMNG登録のフォルダ
            if (parentFolderRef.FolderType == FolderType.CustomFolder ||
                parentFolderRef.FolderType == FolderType.SubFolder)
            {
                // Custom and sub folders are looked up by their ID string, and other parents by
                // their fixed folder type. The parent's entry supplies the inner type and the
                // FolderType used when adding the option entry.
                fdFolder = folderDesignFacade.GetFolder(parentFolderRef.IDString);
            }
            // CONFIG_FOLDERS登録のフォルダ
            else
            {
                fdFolder = folderDesignFacade.GetFolder(parentFolderRef.FolderType);
            }
            if (fdFolder == null)
            {
                Log.Logging.Error(CLASSNAME, "RegisterNewFolder",
                    "GetCfgFdFolder");

                return ResultCode.ConfigError;
            }

            FolderType innerFolderType = fdFolder.InnerType;

            ArrayList extentions = null;
            FoldersTargetFile fileType = FoldersTargetFile.Unknown;

            // 文書トレイは文書のみ
            if (innerFolderType == FolderType.MyDocument
                    || innerFolderType == FolderType.DocumentTray)
            {
                // Only MyDocument and DocumentTray inner types watch documents; every other inner
                // type watches dictation files, and this choice selects the extension list loaded
                // next.
                fileType = FoldersTargetFile.Document;
            }
            else
            {
                fileType = FoldersTargetFile.Dictation;
            }

            // A false result from GetSupportExtensions is reported as MemoryError.
            if (GetSupportExtensions(fileType, out extentions) == false)
            {
                Log.Logging.Error(CLASSNAME, "RegisterNewFolder",
                    "GetSupportExtensions");

                return ResultCode.MemoryError;
            }

            FolderManageInfo addedFolder = null;

            // Access to the option store stays inside an OptionUsing scope that ends before the
            // folder object is built.
            using (OptionUsing useOption = new OptionUsing())
            {

                if (registOption)
                {
                    // AddFolder returns the new entry's ID through uiFolderID, and that ID is used
                    // to read the entry back. The entry is typed with the parent's FolderType, not
                    // with makedFolderType.
                    uint uiFolderID = OPTIONMNG_FOLDER_TYPE_INVALID;
                    folderDesignFacade.AddFolder(out uiFolderID, fdFolder.FolderType, folderPath, folderDispName, registSubFolder);
                    addedFolder = folderDesignFacade.GetFolder(uiFolderID);
                }
                else
                {
                    // 追加ではなくコースの再登録時等のため
                    addedFolder = folderDesignFacade.GetFolder(folderPath);
                }
            }

            // Either branch ends here with ConfigError when no entry is found, before any folder
            // object or watcher exists.
            if (addedFolder == null)
            {
                Log.Logging.Error(CLASSNAME, "RegisterNewFolder",
                    "No FolderInfo");

                return ResultCode.ConfigError;
            }

            //---------------------------------------------------
            // ファイルシステムの情報からフォルダオブジェクトを構成
            if (MakePCFolderObject(folderPath, fileType, makedFolderType,
                parentFolder, extentions, true, out newFolder) == false)
            {
                // A failure to build the object returns before any watch has been suspended.
                Log.Logging.Error(CLASSNAME, "RegisterNewFolder",
                    "MakePCFolderObject");

                return ResultCode.MemoryError;
            }

            // Records whether the folder reached the tree. It turns false if loading fails or the
            // parent of a subfolder is gone; then no subfolders are registered and UnknownError is
            // returned.
            bool targetChecked = true;

            // Watching stays suspended until ResumeWatch below, so loading items and registering
            // subfolders raise no disk events for this folder. Every path past this point reaches
            // ResumeWatch.
            newFolder.SuspendWatch();

            // Any result other than SUCCESS from loading leaves the folder out of the tree.
            if (LoadAllWorkItems(newFolder, parentFolder, fileType, extentions) == ResultCode.SUCCESS)
            {
                lock (PCFolderRootSync)
                {
                    // The parent is looked up again under PCFolderRootSync because
                    // LoadAllWorkItems ran outside the lock.
                    if (makedFolderType == FolderType.SubFolder
                        && GetFolder(parentFolderRef.IDString) == null)
                    {
                        // 親フォルダが既に登録解除されている場合は登録しない
                        targetChecked = false;
                    }

                    if (targetChecked == true)
                    {
                        // Folderをオブジェクトツリーに追加
                        SetManagedFolder(newFolder);
                    }
                }
            }
            else
            {
                targetChecked = false;
            }

            if (targetChecked == true)
            {
                // Example: if the option entry lists subfolder IDs 12 and 15, one reference to
                // newFolder is made and each ID that has an entry is registered as a SubFolder
                // under it with registOption false. registSubFolder is passed on, so deeper levels
                // are walked too. IDs with no entry are skipped, and the results of the recursive
                // calls are not checked.
                if (registSubFolder == true && addedFolder.SubFolders.Count > 0)
                {
                    FolderReference parentFolderRefForSub = null;

                    CreateFolderReference(out parentFolderRefForSub, newFolder);

                    foreach (uint subfolderID in addedFolder.SubFolders)
                    {
                        FolderManageInfo subFolder = folderDesignFacade.GetFolder(subfolderID);
                        if (subFolder != null)
                        {
                            // 入力フォルダ再帰登録
                            RegisterNewFolder(parentFolderRefForSub, FolderType.SubFolder,
                                subFolder.FolderName, subFolder.FolderPath, false, registSubFolder);
                        }
                    }
                }
            }

            newFolder.ResumeWatch();

            // A folder that was built but not attached still has its watch resumed, and the call
            // reports UnknownError.
            if (targetChecked == false)
            {
                return ResultCode.UnknownError;
            }

            return ResultCode.SUCCESS;

        }

        /// <summary>
        /// 配下フォルダの監視の中断・再開
        /// </summary>
        /// <param name="targetFolderPath">targetPath</param>
        /// <param name="suspend">true:suspend false::resume</param>
        internal void SubFoldersFolderWatch(string targetFolderPath, bool suspend)
        {

            List<string> containedFolders = null;
            Folder containedFolderObject = null;
            GetContainedUnderTargetFolder(targetFolderPath, out containedFolders);

            if (containedFolders != null && 0 < containedFolders.Count)
            {
                // The whole loop holds PCFolderRootSync, the lock under which SetManagedFolder and
                // RemoveManagedFolder are called in this code, so the lookups below see a stable
                // set of registered folders.
                lock (PCFolderRootSync)
                {
                    foreach (string folderPath in containedFolders)
                    {
                        // Strings are compared upper-cased, so c:\a and C:\A both count as the
                        // target and are skipped. Only the other contained folders that GetFolder
                        // still finds are suspended or resumed; a null or empty list does nothing.
                        if (targetFolderPath.ToUpper().CompareTo(folderPath.ToUpper()) != 0)
                        {
                            containedFolderObject = GetFolder(folderPath);
                            if (containedFolderObject != null)
                            {
                                if (suspend == true)
                                {
                                    containedFolderObject.SuspendWatch();
                                }
                                else
                                {
                                    containedFolderObject.ResumeWatch();
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Moves every registered folder beneath oldFolderPath, but not oldFolderPath itself, to
        /// the matching place under newFolderPath. It builds a replacement folder object, carries
        /// the work items over and rewrites each item's XML FolderPath. Once the parameters pass,
        /// it returns SUCCESS even when some folders are missing or cannot be rebuilt.
        /// </summary>
        internal ResultCode UpdateSubFoldersTargetPath(string oldFolderPath,
            string newFolderPath, out bool changed)
        {
            changed = false;
            if (string.IsNullOrEmpty(oldFolderPath)
                || string.IsNullOrEmpty(newFolderPath))
            {
                Log.Logging.Error(CLASSNAME, "UpdateSubFoldersTargetPath",
                        ResultCode.InvalidParameter.ToString());
                return ResultCode.InvalidParameter;
            }

            Log.Logging.Info(CLASSNAME, "UpdateSubFoldersTargetPath",
                Log.Logging.Args(oldFolderPath, newFolderPath));

            // 旧フォルダパスの下に内包する新フォルダパスにマッチするフォルダにも
            // 新フォルダパスを適用したフォルダを再作成登録する。

            List<string> containedFolders = null;
            Folder containedFolderObject = null;
            GetContainedUnderTargetFolder(oldFolderPath, out containedFolders);

            if (containedFolders != null && 0 < containedFolders.Count)
            {
                foreach (string folderPath in containedFolders)
                {
                    // Case-insensitive skip of oldFolderPath itself; that folder's own object is
                    // not rebuilt by this method.
                    if (oldFolderPath.ToUpper().CompareTo(folderPath.ToUpper()) != 0)
                    {
                        // Folders that are not found are logged and skipped without setting
                        // changed.
                        containedFolderObject = GetFolder(folderPath);
                        if (containedFolderObject == null)
                        {
                            Log.Logging.Error(CLASSNAME, "UpdateSubFoldersTargetPath",
                                "Get source folder:" + folderPath);
                            continue;
                        }

                        // 下位端フォルダ停止
                        // 終了した場合、asyncになるので吸収するにそのフォルダの記録中断は
                        // 呼び出し側で実行しておく事
                        containedFolderObject.Terminate();

                        // changed becomes true as soon as one folder has been terminated, even if
                        // rebuilding it fails further down.
                        changed = true;

                        // Locks are nested with PCFolderRootSync first and the old folder's
                        // workItemSync second. The new path keeps the part of the folder's
                        // TargetPath after oldFolderPath: old C:\Old, folder C:\Old\Sub\Deep and
                        // new D:\New give D:\New\Sub\Deep. The cut is by character count, so
                        // TargetPath must begin with oldFolderPath.
                        lock (PCFolderRootSync)
                        {
                            //下位端フォルダ登録解除
                            if (newFolderPath == null || newFolderPath == "")
                            {
                                RemoveManagedFolder(containedFolderObject);
                                containedFolderObject = null;

                            }
                            else
                            {
                                // 新フォルダパスを取得
                                string newPath = newFolderPath
                                    + containedFolderObject.TargetPath.Substring(oldFolderPath.Length);

                                // Pathの変わったフォルダオブジェクト作成（WorkItemは再作成しない）
                                // 作成時点でProcessingリストは更新される。
                                Folder newFolderObject = null;
                                // If creation fails, the terminated old folder is removed from the
                                // tree and the next folder is processed.
                                if (MakePCFolderObject(newPath,
                                            containedFolderObject.TargetType,
                                            containedFolderObject.MyFolderType,
                                            containedFolderObject.ParentFolder,
                                            containedFolderObject.Extentions, true, out newFolderObject) == false
                                    || newFolderObject == null)
                                {
                                    Log.Logging.Error(CLASSNAME, "UpdateSubFoldersTargetPath",
                                        "MakePCFolderObject:" + newPath);
                                    RemoveManagedFolder(containedFolderObject);
                                    continue;
                                }

                                // diskイベント停止後XMLキャッシュアクセス
                                lock (containedFolderObject.workItemSync)
                                {
                                    // 新フォルダでフォルダフラグをセットし直し＆XML再書き込み
                                    if (containedFolderObject.WorkItems != null)
                                    {
                                        // The new object gets a fresh dictionary that replaces
                                        // anything MakePCFolderObject put there. The existing
                                        // WorkItemProperties objects are moved across rather than
                                        // re-created.
                                        newFolderObject.WorkItems = new Dictionary<string, WorkItemProperties>() { };
                                        foreach (KeyValuePair<string, WorkItemProperties> workitem in containedFolderObject.WorkItems)
                                        {
                                            // Each item's FolderPath is changed in place before
                                            // its XML is rewritten, so the saved FolderPath is the
                                            // new TargetPath. The XML is still opened through the
                                            // item's FilePath, which this loop does not change.
                                            workitem.Value.FolderPath = newFolderObject.TargetPath;
                                            // XMLのフラグ更新
                                            DictationXML dictXML = new DictationXML(workitem.Value.FilePath);
                                            dictXML.Lock();
                                            if (dictXML.LoadFromManageFile() == true)
                                            {
                                                dictXML.FolderPath = workitem.Value.FolderPath;
                                                dictXML.ValidateDictationXML("UpdateSubFoldersTargetPath");
                                                dictXML.Save(workitem.Value);
                                            }
                                            dictXML.Unlock();

                                            // フォルダのディクテーションデータ更新
                                            newFolderObject.WorkItems[workitem.Value.GetHashKey()] = workitem.Value;
                                        }
                                    }
                                }

                                // 下位端フォルダ削除、登録
                                RemoveManagedFolder(containedFolderObject);
                                // The old object leaves the tree before the replacement is added,
                                // both under PCFolderRootSync, so no lookup under that lock sees
                                // both.
                                SetManagedFolder(newFolderObject);
                            }
                        }
                    }
                }
            }

            // SUCCESS even when some folders were skipped or removed without a replacement;
            // changed tells the caller whether any folder was touched.
            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// Keeps targetFolder itself registered, clears dictation links and terminates folders at
        /// once. The option store is left untouched because exceptPath ends up empty.
        /// </summary>
        internal ResultCode UnregistSubFolders(string targetFolder, bool afterOptionSetting)
        {
            return UnregistSubFolders(targetFolder, false, true, afterOptionSetting);
        }

        /// <summary>
        /// terminateList defaults to null, so folders are terminated at once, and no option entries
        /// are removed.
        /// </summary>
        internal ResultCode UnregistSubFolders(string targetFolder, bool unregTarget,
            bool linkDelete, bool afterOptionSetting)
        {
            return UnregistSubFolders(targetFolder, unregTarget, linkDelete, afterOptionSetting, null);
        }
        /// <summary>
        /// terminateList is passed on, so a non-null list receives the folders instead of them
        /// being terminated at once.
        /// </summary>
        internal ResultCode UnregistSubFolders(string targetFolder, bool unregTarget,
            bool linkDelete, bool afterOptionSetting, List<Folder> terminateList)
        {
            // Passes exceptPath as empty, which turns off the option-store removal in the full
            // overload.
            return UnregistSubFolders(targetFolder, unregTarget, linkDelete, afterOptionSetting, terminateList, "");
        }
        /// <summary>
        /// Unregisters every registered folder under targetFolder, and targetFolder itself only
        /// when unregTarget is true. Each folder is either terminated, or suspended and queued in
        /// terminateList; it can have its dictations' link paths cleared, and it is removed from
        /// the tree. Missing folders are logged and skipped, and any non-null targetFolder gives
        /// SUCCESS.
        /// </summary>
        internal ResultCode UnregistSubFolders(string targetFolder, bool unregTarget,
            bool linkDelete, bool afterOptionSetting, List<Folder> terminateList, string exceptPath)
        {
            if (targetFolder == null)
            {
                Log.Logging.Error(CLASSNAME, "UnregistSubFolders",
                    ResultCode.InvalidParameter.ToString());
                return ResultCode.InvalidParameter;
            }

            Log.Logging.Info(CLASSNAME, "UnregistSubFolders", Log.Logging.Args(targetFolder));

            // プラグイン登録に失敗(オブジェクトツリー登録前)した場合、
            // FolderRepository内にFolderが残るが登録していないPluginで
            // Watcherが紐付いておらず、ここで処理はせず、登録時メモリ削除で善処する

            List<string> containedFolders = null;

            GetContainedUnderTargetFolder(targetFolder, out containedFolders);

            if (containedFolders != null && 0 < containedFolders.Count)
            {
                foreach (string folderPath in containedFolders)
                {
                    // _unregTarget = falseで、foldersが"(targetFolder)のみ"ならば
                    // 監視スレッド終了メッセージのポストなしでreturnするので、
                    // 必要で無いように制御してみた。
                    if (unregTarget == true || folderPath.ToUpper().CompareTo(targetFolder.ToUpper()) != 0)
                    {
                        Folder folderObject = GetFolder(folderPath);
                        if (folderObject == null)
                        {
                            Log.Logging.Error(CLASSNAME, "UnregistSubFolders",
                                "Get source folder:" + folderPath);
                            continue;
                        }

                        // 下位端フォルダ停止
                        // ファイル停止
                        // 終了した場合、asyncになるので吸収するにそのフォルダの記録中断は
                        // 呼び出し側で実行しておく事
                        if (terminateList != null)
                        {
                            // Queued folders are only suspended here; the code that owns
                            // terminateList must terminate them later.
                            folderObject.SuspendWatch();
                            terminateList.Add(folderObject);
                        }
                        else
                        {
                            folderObject.Terminate();
                        }

                        lock (PCFolderRootSync)
                        {
                            // With linkDelete, every item that has a LinkFilePath gets it emptied
                            // in its management XML, and items whose XML fails to load stay as
                            // they are. The in-memory item is passed to Save, but its own
                            // LinkFilePath is not cleared here.
                            if (linkDelete && folderObject.WorkItems != null)
                            {
                                foreach (KeyValuePair<string, WorkItemProperties> workitem in
                                    folderObject.WorkItems)
                                {
                                    if (!string.IsNullOrEmpty(workitem.Value.LinkFilePath))
                                    {
                                        DictationXML dictXML = new DictationXML(workitem.Value.FilePath);
                                        dictXML.Lock();
                                        if (dictXML.LoadFromManageFile() == true)
                                        {
                                            dictXML.LinkFilePath = string.Empty;
                                            dictXML.ValidateDictationXML("UnregistSubFolders");
                                            dictXML.Save(workitem.Value);
                                        }
                                        dictXML.Unlock();
                                    }
                                }
                            }

                            // 下位端フォルダ登録解除
                            RemoveManagedFolder(folderObject);

                            // Option entries are removed only when afterOptionSetting is false and
                            // exceptPath is not empty, and then for every folder except
                            // exceptPath. Example: exceptPath C:\A\Keep removes the entry for
                            // C:\A\X but not for C:\A\Keep; with the default empty exceptPath
                            // nothing is removed. This comparison is case-sensitive, unlike the
                            // one above.
                            if (!afterOptionSetting && exceptPath != "" && folderPath != exceptPath)
                            {
                                // フォルダの登録解除
                                folderDesignFacade.RemoveFolder(folderPath, false);
                            }
                        }
                    }
                }
            }

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// Unregisters only targetFolder, with the same terminate-or-queue, link-clearing and
        /// tree-removal steps as UnregistSubFolders. It never touches the option store, and a
        /// folder that is not found returns TargetFolderNotFound instead of being skipped.
        /// </summary>
        internal ResultCode UnregistFolder(string targetFolder, bool linkDelete, bool afterOptionSetting,
            List<Folder> terminateList)
        {
            if (string.IsNullOrEmpty(targetFolder))
            {
                Log.Logging.Error(CLASSNAME, "UnregistFolder",
                    ResultCode.InvalidParameter.ToString());
                return ResultCode.InvalidParameter;
            }

            Log.Logging.Info(CLASSNAME, "UnregistFolder", Log.Logging.Args(targetFolder));

            Folder folderObject = GetFolder(targetFolder);
            if (folderObject == null)
            {
                Log.Logging.Error(CLASSNAME, "UnregistFolder",
                    "Get source folder:" + targetFolder);
                return ResultCode.TargetFolderNotFound;
            }

            // 下位端フォルダ停止
            // ファイル停止
            // 呼び出し側で中断を実行しておく事
            if (terminateList != null)
            {
                folderObject.SuspendWatch();
                terminateList.Add(folderObject);
            }
            else
            {
                folderObject.Terminate();
            }

            lock (PCFolderRootSync)
            {
                if (linkDelete && folderObject.WorkItems != null)
                {
                    foreach (KeyValuePair<string, WorkItemProperties> workitem in
                        folderObject.WorkItems)
                    {
                        if (!string.IsNullOrEmpty(workitem.Value.LinkFilePath))
                        {
                            DictationXML dictXML = new DictationXML(workitem.Value.FilePath);
                            dictXML.Lock();
                            if (dictXML.LoadFromManageFile() == true)
                            {
                                dictXML.LinkFilePath = string.Empty;
                                dictXML.ValidateDictationXML("UnregistFolder");
                                dictXML.Save(workitem.Value);
                            }
                            dictXML.Unlock();
                        }
                    }
                }

                // フォルダ登録解除
                RemoveManagedFolder(folderObject);
            }

            return ResultCode.SUCCESS;
        }



        /// <summary>
        /// Deletes a custom or sub folder from disk and from management. It suspends watchers,
        /// unregisters the registered folders beneath it, closes its dictations in players and
        /// deletes the directory tree. It then drops the option entry and the tree node, resets
        /// paths in items that pointed into the folder, sends notices and terminates the folder.
        /// commandSpec is assigned first, so it is set on every return.
        /// </summary>
        internal ResultCode DeleteFolder(FolderReference targetFolderRef,
                                        bool afterOptionSetting,
                                        out CommandSpecification commandSpec)
        {
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

            if (targetFolderRef == null)
            {
                Log.Logging.Error(CLASSNAME, "DeleteFolder",
                    ResultCode.InvalidParameter.ToString());
                return ResultCode.InvalidParameter;
            }
            if (targetFolderRef.FolderType != FolderType.CustomFolder &&
                targetFolderRef.FolderType != FolderType.SubFolder)
            {
                Log.Logging.Error(CLASSNAME, "DeleteFolder",
                    ResultCode.UnknownFolderType.ToString());
                return ResultCode.UnknownFolderType;
            }

            Log.Logging.Info(CLASSNAME, "DeleteFolder",
                Log.Logging.Args(Log.Logging.Str(targetFolderRef.TargetPath), afterOptionSetting));


            // 削除対象フォルダの取得
            Folder targetFolder = null;
            targetFolder = GetFolder(targetFolderRef.IDString);
            if (targetFolder == null)
            {
                Log.Logging.Error(CLASSNAME, "DeleteFolder",
                    "Get source folder:" + Log.Logging.Str(targetFolderRef.TargetPath));
                return ResultCode.TargetFolderNotFound;
            }

            if (!CanDeleted(targetFolderRef))
            {
                Log.Logging.Error(CLASSNAME, "DeleteFolder",
                    "Can't Deleted");
                return ResultCode.UnableToDeleteFolder;
            }

            // The cursor saved here is put back on every return from this point on; the checks
            // above return without touching it.
            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // An offline target returns OfflineError before any watcher or registration has been
            // changed.
            if (!FolderAccessChecker.GetInstance().IsOnline(targetFolder.TargetPath))
            {
                Cursor.Current = cur;

                Log.Logging.Error(CLASSNAME, "DeleteFolder",
                    "Offline");

                return ResultCode.OfflineError;
            }

            // The tray dictations are captured here because the notice sent at the end uses this
            // list, after the folder and its items are gone.
            List<DictationReference> tpDictationList = null;

            // フォルダの破棄の直前で取得
            GetDictationOfTranscriptionTray(targetFolderRef.IDString, out tpDictationList);

            // 配下フォルダの監視中断
            SubFoldersFolderWatch(targetFolder.TargetPath, true);

            // 削除対象下位端フォルダ登録解除
            // 下位を先に解除
            UnregistSubFolders(targetFolderRef.IDString, false, false, afterOptionSetting);

            // player影響対策
            Player.CloseDictationWithAllPlayer(targetFolder.TargetPath);

            // Diskイベント停止後WorkItem削除
            lock (PCFolderRootSync)
            {
                // Only the directory delete is guarded. On an exception the target's watch is
                // resumed and SubFoldersFolderWatch is asked to resume the contained folders,
                // which UnregistSubFolders has already unregistered.
                try
                {
                    // ファイル物理削除
                    targetFolder.SuspendWatch();
                    // A directory that is already gone is not an error; the rest of the cleanup
                    // still runs.
                    if (System.IO.Directory.Exists(targetFolder.TargetPath))
                    {
                        System.IO.Directory.Delete(targetFolder.TargetPath, true);
                    }
                }
                catch (Exception ex)
                {
                    Log.Logging.Error(CLASSNAME, "DeleteFolder", string.Empty, ex);
                    targetFolder.ResumeWatch();
                    // 配下フォルダの監視再開
                    SubFoldersFolderWatch(targetFolder.TargetPath, false);
                    Cursor.Current = cur;
                    return ResultCode.UnableToDeleteFolder;
                }

                // Runs after the disk delete, using the folder's OfflinePath.
                DeleteUnusedOfflineSubFolders(targetFolder.OfflinePath);

                // The option entry is removed after the physical delete, so a ConfigError here
                // returns with the directory gone and the folder still in the managed tree.
                if (!afterOptionSetting)
                {
                    using (OptionUsing useOption = new OptionUsing())
                    {
                        // フォルダの登録解除
                        if (folderDesignFacade.RemoveFolder(targetFolderRef.IDString, false) != ResultCode.SUCCESS)
                        {
                            Cursor.Current = cur;

                            Log.Logging.Error(CLASSNAME, "DeleteFolder",
                                "RemoveCfgFdFolder");

                            return ResultCode.ConfigError;
                        }
                    }
                }

                // 登録してあるフォルダの解除
                RemoveManagedFolder(targetFolder);

                // Linked items and items whose original location is in the target get an empty new
                // path. The two changed flags decide whether a changed-item notice is sent.
                bool itemsChanged = false;
                UpdateLinkedItemTargetPath(targetFolderRef.IDString, string.Empty, true, out itemsChanged);
                bool originalChanged = false;
                UpdateOriginalLocation(targetFolderRef.IDString, string.Empty, true, out originalChanged);

                // The sync notices and the access-check refresh are skipped after option setting.
                if (!afterOptionSetting)
                {
                    List<FolderReference> removeFolderRefs = new List<FolderReference>();
                    removeFolderRefs.Add(targetFolderRef);

                    SyncNotify syncNotify = new SyncNotify();
                    syncNotify.DeleteFolderNotice(removeFolderRefs);
                    if (itemsChanged || originalChanged)
                    {
                        syncNotify.ChangedItemNotice();
                    }

                    UpdateAccessCheckFolder();
                }
            }

            // 終了した場合、asyncになるので吸収するにそのフォルダの記録中断は
            // 呼び出し側で実行しておく事
            // 対象フォルダだけ止める
            if (targetFolder != null)
            {
                // The target is terminated only after it has left the tree and the root lock has
                // been released.
                targetFolder.Terminate();
            }

            // プラグイン等への通知処理
            NotifyTranscriptionTray(tpDictationList,
                FileOperationProcessor.NotifyType.Delete);

            Cursor.Current = cur;

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// Adds folderPath as a custom folder under parentFolderRef after checking the parent type,
        /// path length, overlap and duplicate display name, then registers it and its configured
        /// subfolders through RegisterNewFolder. With afterOptionSetting true, registOption becomes
        /// false, so the entry must already exist under that path. In that case the duplicate-name
        /// check and SyncNotify are skipped.
        /// </summary>
        internal ResultCode AddFolder(FolderReference parentFolderRef,
                                        string folderPath, bool afterOptionSetting,
                                        out CommandSpecification commandSpec)
        {
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

            if (parentFolderRef == null || folderPath == null)
            {
                Log.Logging.Error(CLASSNAME, "AddFolder",
                    ResultCode.InvalidParameter.ToString());
                return ResultCode.InvalidParameter;
            }

            if (!folderDesignFacade.IsEnableCustomFolder(parentFolderRef.FolderType))
            {
                Log.Logging.Error(CLASSNAME, "AddFolder",
                    ResultCode.SelectParentFolderError.ToString());
                return ResultCode.SelectParentFolderError;
            }

            // 長いパス対応でパス成型
            Log.Logging.Info(CLASSNAME, "AddFolder",
                Log.Logging.Args(Log.Logging.Str(parentFolderRef.TargetPath), folderPath));

            // The path is normalised before the length and overlap checks, and this normalised
            // value is the one registered and used for the display name.
            folderPath = FolderDesignFacade.FolderPathPlastic(folderPath);
            if (NameAndPathCheck.IsFolderPathTooLong(folderPath))
            {
                Log.Logging.Error(CLASSNAME, "AddFolder",
                    ResultCode.PathTooLongErr.ToString());
                return ResultCode.PathTooLongErr;
            }

            // サブフォルダがこのパスを含んでいないかチェック
            if (IsOverlapPath(folderPath, FolderType.CustomFolder))
            {
                Log.Logging.Error(CLASSNAME, "AddFolder",
                    ResultCode.OverlapError.ToString());
                return ResultCode.OverlapError;
            }

            // Example: D:\Work\Course1 gives Course1. For the drive root D:\, GetFileName returns
            // empty, GetPathRoot gives D:\, and trimming the separator and colon leaves D.
            string folderDispName = System.IO.Path.GetFileName(folderPath);
            if (string.IsNullOrEmpty(folderDispName))
            {
                // ドライブの場合
                folderDispName = System.IO.Path.GetPathRoot(folderPath);
                folderDispName = folderDispName.TrimEnd(
                    new char[] { System.IO.Path.DirectorySeparatorChar, System.IO.Path.VolumeSeparatorChar });
            }

            // Display names must be unique among managed folders only when afterOptionSetting is
            // false.
            if (!afterOptionSetting && ExistsFolderNameInManagementFolder(folderDispName))
            { 
                // コース表示名の重複はNG            
                Log.Logging.Error(CLASSNAME, "AddFolder",
                    ResultCode.AddFolder_NameDuplicateErr.ToString());
                return ResultCode.AddFolder_NameDuplicateErr;
            }

            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // registSubFolder is always true here, so subfolders listed in the new option entry
            // are registered too.
            ResultCode result = this.RegisterNewFolder(parentFolderRef, FolderType.CustomFolder,
                    folderDispName, folderPath, !afterOptionSetting, true);

            if (result == ResultCode.SUCCESS)
            {
                UpdateAccessCheckFolder();

                if (!afterOptionSetting)
                {
                    SyncNotify syncNotify = new SyncNotify();
                    syncNotify.AddFolderNotice();
                }

                // 登録されたフォルダがトランスクリプションによるフォルダ更新監視
                // 有効なフォルダなら通知
                FolderManageInfo addedFolder = folderDesignFacade.GetFolder(folderPath);
                // The transcription tray is notified only when the stored entry exists and its
                // uiEnabled is nonzero.
                if (addedFolder != null && addedFolder.Folder != null
                    && addedFolder.Folder.uiEnabled != 0)
                {
                    List<DictationReference> tpDictationList = null;

                    // フォルダ登録直後のためフォルダは空っぽ
                    GetDictationOfTranscriptionTray(folderPath, out tpDictationList);

                    // プラグイン等への通知処理
                    NotifyTranscriptionTray(tpDictationList,
                        FileOperationProcessor.NotifyType.Add);
                }
            }

            Cursor.Current = cur;

            // The RegisterNewFolder result is returned as is; on failure no notice is sent, and
            // the cursor is still restored.
            return result;
        }
        #endregion
    }
}
