/*
 * Scans the folders returned by GetFolders on a background thread and brings their in-memory work
 * items in line with the files on disk. RefreshAllItemsEx takes folder paths from a queue and
 * lists each folder's online path and then its offline path with the Win32 find API. It keeps work
 * items whose data, management and instruction files are unchanged, builds new items for the rest,
 * and removes items whose files are gone. Orphaned management files from all folders go to
 * DeleteUnnecessaryManageFile, which deletes a file only after two consecutive refreshes report
 * it. The timer thread methods run the refresh once or repeatedly, or run NotifyAllWorkItems on a
 * fixed interval. PCFolderRootSync is always taken before a folder's workItemSync, and
 * isFirstAutoRefresh, autoRefreshPriorityFolder and deleteReserveList carry state from one run to
 * the next.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Timers;

using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FolderLib;
using DSS.FolderXMLLib;
using DSS.UtilityLib;

using Task2 = System.Threading.Tasks.Task;

namespace DSS.FileOperationLib
{
  /// <summary>
	/// Control File Operation Library
	/// </summary>
	internal partial class FileOperationProcessor
	{
    /// <summary>
    /// Auto refresh all folders using another thread and send notification
    /// </summary>
    internal void RefreshAllItemsEx()
    {
      // With a null or empty folder root, nothing is scanned and neither a start notice nor an end
      // notice is sent.
      if (myPCFolderRoot == null || myPCFolderRoot.Count <= 0)
      {
        DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "GetDictationReferenceFromCache", "myPCFolderRoot is null");
        return;
      }

      // Collects the management files judged unnecessary in every folder; they are handled
      // together only after the whole queue has been processed.
      List<String> deleteFileList = new List<string>();

      // Holds the last folder that received an item during an offline-path pass while its online
      // path was reachable; ChangeOnlineStatus is called on it after the loop.
      Folder repositoryFolder = null;

      List<string> refreshPathList = new List<string>();

      Folder[] folders = GetFolders();
      // The first run refreshes every folder; later runs skip the backup, recycle, recording tray,
      // outbox, email, FTP and forwarded adaptation folder types listed below.
      if (isFirstAutoRefresh)
      {
        foreach (Folder folder in folders)
        {
          refreshPathList.Add(folder.TargetPath);
        }
      }
      else
      {
        foreach (Folder folder in folders)
        {
          if (folder.MyFolderType != FolderType.Backup
            && folder.MyFolderType != FolderType.RecycleBox
            && folder.MyFolderType != FolderType.RecordingTray
            && folder.MyFolderType != FolderType.DictationOutBox
            && folder.MyFolderType != FolderType.DictationEmail
            && folder.MyFolderType != FolderType.DictationFTP
            && folder.MyFolderType != FolderType.DictationOutBox
            && folder.MyFolderType != FolderType.DocumentEMail
            && folder.MyFolderType != FolderType.DocumentFTP
            && folder.MyFolderType != FolderType.AdaptationForwarded
          )
          {
            refreshPathList.Add(folder.TargetPath);
          }
        }
      }
      // Each pass takes one path off refreshPathList, so the loop ends when the list is empty or
      // the abort flag is seen; after a break, the deletion, online status and end-notice steps
      // below still run.
      while (refreshPathList.Count > 0)
      {
        if (FileOperation.Instance.IsAbortAddDictationProperty)
        {
          // ディクテーション情報の作成を中止する
          FileOperation.Instance.IsAddDictationpropertyProcessing = false;
          break;
        }
        string folderPath = null;

        // A pending priority folder type is used once: it is reset to invalid first, and its path
        // is taken now only if it is still queued, otherwise the head of the queue is used. E.g.
        // with queue [A, B, C] and a priority type resolving to C, C is refreshed first and the
        // queue becomes [A, B].
        if (autoRefreshPriorityFolder != OPTIONMNG_FOLDER_TYPE_INVALID)
        {
          uint folderType = autoRefreshPriorityFolder;
          autoRefreshPriorityFolder = OPTIONMNG_FOLDER_TYPE_INVALID;
          FolderManageInfo fmi = folderDesignFacade.GetFolder(folderType);
          if (fmi != null)
          {
            folderPath = fmi.FolderPath;
            if (!string.IsNullOrEmpty(folderPath))
            {
              if (refreshPathList.Contains(folderPath))
              {
                refreshPathList.Remove(folderPath);
              }
              else
              {
                // 必要なフォルダが対象でないときは、リフレッシュしない
                folderPath = null;
              }
            }
          }
        }
        if (string.IsNullOrEmpty(folderPath))
        {
          // フォルダのリフレッシュを行う
          folderPath = refreshPathList[0];
          refreshPathList.RemoveAt(0);
        }
        List<string> extensionList = new List<string>();
        Folder folder2 = null;
        RefreshFolderEventArgs targetArgsRefresh = new RefreshFolderEventArgs();
        // Any continue inside this lock drops the path for this run without a start notice, so
        // missing folders, device folders and folders with no target extensions are never scanned
        // here.
        lock (PCFolderRootSync)
        {
          folder2 = GetFolder(folderPath);

          if (folder2 == null)
          {
            continue;
          }
          if (IsDeviceFolder(folder2))
          {
            // デバイスフォルダは何もしない
            continue;
          }
          if (folder2.Extentions != null)
          {
            foreach (string ext in folder2.Extentions)
            {
              // Extensions are lowercased so they can be compared directly with the lowercased
              // extension of each found file.
              extensionList.Add(ext.ToLower());
            }
          }
          if (extensionList.Count == 0)
          {
            // 拡張子が１つもなかったら何もしない
            continue;
          }
          SetRefreshFolderEventArgs(ref targetArgsRefresh, folder2);
          targetArgsRefresh.type = RefreshFolderEventArgs.RefreshType.Auto;
        }

        // The start notice is sent outside PCFolderRootSync; a failing handler is only logged and
        // the scan goes on.
        try
        {
          FileOperation.Instance.AutoRefreshFolderNoticeInvoke(targetArgsRefresh);
        }
        catch (Exception e)
        {
          DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "RefreshAllItemsEx", e.Message, e);
        }

        // Gathers the lowercased paths of all relevant files found in both passes; after scanning,
        // any work item whose path is missing from it becomes a deletion candidate.
        Hashtable existHash = new Hashtable();

        // 一つのフォルダパスに対して、更新対象のフォルダが複数ある場合があり、
        // デバイスの時は１回、ローカルに保存しているパスで再返しする必要がある
        bool isOnline = false;
        // Pass 0 scans folderPath only when FolderAccessChecker reports it online, and pass 1
        // scans the offline path when that directory exists, so a folder can be scanned twice,
        // once or not at all.
        for(int rrr = 0; rrr < 2; rrr++)
        {
          string targetPath = string.Empty;
          if (rrr == 0)
          {
            // フォルダのアクセスが 保留・オンラインの時はそちら
            isOnline = FolderAccessChecker.GetInstance().IsOnline(folderPath);
            if (isOnline)
            {
              targetPath = folderPath;
            }
          }
          else
          {
            if (!string.IsNullOrEmpty(folder2.OfflinePath) && Directory.Exists(folder2.OfflinePath))
            {
              // ローカルに保存パスがある時はそちら
              targetPath = folder2.OfflinePath;
            }
          }
          if (!string.IsNullOrEmpty(targetPath))
          {
            // findedFileHash keeps the find data of every relevant file for the pass.
            // findedFilePathHash starts with the same lowercased keys and loses each file whose
            // work item is up to date, leaving only what must be rebuilt. Its comparer ignores
            // case and sets the order of the creation loop.
            Hashtable findedFileHash = new Hashtable();
            SortedDictionary<string/*LowerPath*/, string/*Path*/> findedFilePathHash = new SortedDictionary<string/*LowerPath*/, string/*Path*/>(StringComparer.CurrentCultureIgnoreCase);
            IntPtr hFind;
            // 最初のファイルを検索し、構造体に格納する

            WIN32_FIND_DATA lpFileData;
            // A separator is added only when needed, e.g. C:\Dict and C:\Dict\ both become the
            // pattern C:\Dict\*.*.
            hFind = FindFirstFile(targetPath.EndsWith("\\") ? targetPath + "*.*" : targetPath + "\\*.*", out lpFileData);
            // With an invalid handle, both tables stay empty, so no items are built; existing
            // items not found by the other pass become deletion candidates.
            if (hFind == INVALID_HANDLE_VALUE)
            {
              DSS.FileOperationLib.Log.Logging.Warn(CLASSNAME, "RefreshAllItems", "INVALID_HANDLE_VALUE");
            }
            else
            {
              do
              {
                // Only plain files are considered; subdirectories, including the . and .. entries,
                // carry the directory attribute and are skipped.
                if ((lpFileData.dwFileAttributes & FILE_ATTRIBUTE_DIRECTORY) != FILE_ATTRIBUTE_DIRECTORY)
                {
                  //023.ディクテーションファイル情報の更新
                  //023.管理ファイル情報の更新
                  //024.リザべーションファイル情報の更新
                  //030.作業情報の更新
                  // フォルダ対象拡張子と一致しないファイルは、リザベーションファイルでも作業情報ファイルでもディクテーションファイルでも管理ファイルでもないので何もしない
                  string currentParam = Path2.Combine(targetPath, lpFileData.cFileName);
                  string extension = System.IO.Path.GetExtension(lpFileData.cFileName).ToLower();

                  // 最初の一回目は、前回起動時に消せなかった業務予約情報ファイルを残しておくと、
                  // 毎回、前回起動時の情報ではないファイルを消そうとする。
                  if (isFirstAutoRefresh && string.Compare(extension, FileOperationUtilities.MANAGE_RESEVATION_EXT, true) == 0)
                  {
                    try
                    {
                      // On the first run, reservation files are deleted instead of being indexed,
                      // and a failed delete is only logged; later runs index them so that items
                      // with a reservation are not rebuilt.
                      File.Delete(currentParam);
                    }
                    catch(Exception e)
                    {
                      DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "RefreshAllItems", "Path.GetExtension, File.Delete", e);
                    }
                  }
                  else if (string.Compare(extension, DictationXML.MANAGE_FILE_EXT, true) == 0
                           || string.Compare(extension, FileOperationUtilities.MANAGE_RESEVATION_EXT, true) == 0
                           || extensionList.Contains(extension))
                  {
                    // ディクテーションデータファイル、管理ファイル、リザベーションファイルのみ情報を作成する。
                    if (System.IO.Path.GetFileName(currentParam).Length >= 2)
                    {
                      // This continue jumps to the FindNextFile condition of the do-while, so the
                      // scan still moves past the skipped temporary file.
                      if (System.IO.Path.GetFileName(currentParam).Substring(0, 2) == OFFICE_TEMP_FILE_HEAD)
                      {
                        // 一時ファイルのため、処理しない
                        continue;
                      }
                    }
                    // existHash grows across both passes, while the other two tables are created
                    // anew for each pass.
                    existHash.Add(currentParam.ToLower(), 0);
                    findedFileHash.Add(currentParam.ToLower(), lpFileData);
                    findedFilePathHash.Add(currentParam.ToLower(), currentParam);
                  }
                }
              } while (FindNextFile(hFind, out lpFileData));
              // 検索ファイル終了
              FindClose(hFind);
            }

            // フォルダ情報を更新 : ディクテーション情報に作業情報がなくて追加する必要があり、作らなければならない。
            // Hashtableは、List風に扱う。 : Path, CreationTime, LastAccessTime, LastWriteTime 

            lock (PCFolderRootSync)
            {
              // Locks are always taken PCFolderRootSync first and then the folder's workItemSync,
              // here and in every later nested lock.
              lock (folder2.workItemSync)
              {
                // ここでフォルダの情報を更新するのは時間がかかる、作業ファイルが更新されていなれば処理しない
                if (folder2.WorkItems != null)
                foreach (WorkItemProperties item in folder2.WorkItems.Values)
                {
                  // Each continue in this loop leaves the item's files in findedFilePathHash, so
                  // the item is rebuilt in the creation loop below. Only an item that passes every
                  // check has its data, management and instruction entries removed and is kept as
                  // it is.
                  try
                  {
                    string currParam = item.FilePath.ToLower();

                    // 管理ファイル再生成時は、対象のファイルの日付が原因で作業情報が更新されないので、管理ファイルの日付を以下の処理追加
                    string managementFile = DSS.DictationXMLLib.DictationXML.GetManagementFileName(currParam).ToLower();

                    // 指示メモ有みたいが確実がないので、指示メモ追加
                    string instructionFile = FileOperationUtilities.GetInstructionCommentFileName(currParam).ToLower();

                    WIN32_FIND_DATA fileData;

                    // Items whose file was not found in this pass are left alone here; the
                    // reconciliation after both passes decides whether they are deleted.
                    if (findedFilePathHash.ContainsKey(currParam))
                    {
                      fileData = (WIN32_FIND_DATA)findedFileHash[currParam];
                    }
                    else
                    {
                      continue;
                    }
                    // Once an item exists for a file in a log folder, that item is never rebuilt:
                    // the entry is dropped even if the file has changed.
                    if (folder2.TargetType == FoldersTargetFile.Log)
                    {
                      // ログフォルダは作り直さない
                      findedFilePathHash.Remove(currParam);
                      continue;
                    }

                    // 前回の情報と異なるときは、作りなおす
                    if (item.LastWriteTimeOfFile.dwHighDateTime != fileData.ftLastWriteTime.dwHighDateTime
                        || item.LastWriteTimeOfFile.dwLowDateTime != fileData.ftLastWriteTime.dwLowDateTime)
                    {
                      // A FILETIME is compared by both of its 32-bit halves; a difference in
                      // either half counts as a change and leads to a rebuild.
                      continue;
                    }
                    // 作業情報のアイコンと表示年月が正しくない問題でロックの状態を別途確認
                    bool isLocked = ((uint)(fileData.dwFileAttributes & 0x01) == 0x01);
                    if (item.IsLocked != isLocked)
                    {
                      continue;
                    }
                    // The management file must still be present in findedFilePathHash; its find
                    // data then replaces fileData for the next comparison.
                    if (findedFilePathHash.ContainsKey(managementFile))
                    {
                      fileData = (WIN32_FIND_DATA)findedFileHash[managementFile];
                    }
                    else
                    {
                      // フォルダ情報あるのに、管理ファイルがないときは作り直し
                      continue;
                    }
                    if (item.LastWriteTimeOfManagedFile.dwHighDateTime != fileData.ftLastWriteTime.dwHighDateTime
                        || item.LastWriteTimeOfManagedFile.dwLowDateTime != fileData.ftLastWriteTime.dwLowDateTime)
                    {
                      // 管理ファイルの情報が異なっているときは作り直し
                      continue;
                    }
                    // With no instruction comment recorded, the item is rebuilt only when an
                    // instruction file exists without its own management file; with one recorded,
                    // the item is rebuilt when that instruction file is missing.
                    if (string.IsNullOrEmpty(item.InstructionCommentName))
                    {
                      // 指示メモ情報がないけど、指示メモがあった、または指示メモ管理ファイルがあったときは作り直し
                      // NetObserverでは、起動時に作成されないので、指示メモ管理ファイルがまだ作られていない。
                      if (findedFilePathHash.ContainsKey(instructionFile) && !findedFilePathHash.ContainsKey(DictationXML.GetManagementFileName(instructionFile).ToLower()))
                      {
                        continue;
                      }
                    }
                    else if (!findedFilePathHash.ContainsKey(instructionFile))
                    {
                      // 指示メモ情報はあるのに、指示メモがなかったら作りなおし
                      continue;
                    }
                    // SortedDictionary.Remove on an absent key just returns false, so the
                    // instruction entry can be removed even when no instruction file exists.
                    findedFilePathHash.Remove(currParam);
                    // 作業情報ファイルに対応する管理ファイルの情報削っておく
                    findedFilePathHash.Remove(managementFile);

                    //指示メモファイルの情報削っておく
                    findedFilePathHash.Remove(instructionFile);

                  }
                  catch(Exception e)
                  {
                    DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "RefreshAllItemsEx", string.Empty, e);
                  }
                }
              }
            }

            // Holds the lowercased names of instruction comments attached to items created in this
            // pass; a later entry with one of these file names gets no item of its own. This only
            // affects entries enumerated after the item that owns them.
            var targetAddedPathList = new List<string>();

            foreach (string createItemPath in findedFilePathHash.Values)
            {
              try
              {
                // The abort flag is also checked for each file. A break here still lets the
                // extraction, the remaining pass, the reconciliation and the attribute check for
                // this folder run, and the outer loop then stops at its next check.
                if (FileOperation.Instance.IsAbortAddDictationProperty)
                {
                  // ディクテーション情報の作成を中止する
                  FileOperation.Instance.IsAddDictationpropertyProcessing = false;
                  break;
                }
                WorkItemProperties workItem = null;
                // Management and reservation files stay in the table only so the lookups below can
                // find them; they never get items of their own.
                string ext = System.IO.Path.GetExtension(createItemPath);
                // 管理ファイルとリザベーションは処理しない
                if (string.Compare(ext, DictationXML.MANAGE_FILE_EXT, true) == 0
                    || string.Compare(ext, FileOperationUtilities.MANAGE_RESEVATION_EXT, true) == 0)
                {
                  continue;
                }
                // 指示メモ添付ファイルは処理しない
                if (targetAddedPathList.Contains(System.IO.Path.GetFileName(createItemPath).ToLower()))
                {
                  continue;
                }
                // No item is created while a reservation file for the data file is among the
                // remaining entries.
                string mreFileName = FileOperationUtilities.GetManagementResvFileName(createItemPath);
                // リザべーションファイルがあったら、作成しない
                if (findedFilePathHash.ContainsKey(mreFileName.ToLower()))
                {
                  continue;
                }

                // 管理ファイル・マテリアルファイルに対しては、管理ファイルから作業情報を作る
                string managedFileName = DSS.DictationXMLLib.DictationXML.GetManagementFileName(createItemPath);
                lock (PCFolderRootSync)
                {
                  // If a management file is among the remaining entries, the item is built from
                  // it; otherwise it is built from the data file alone, by the builder that
                  // matches the folder's target type.
                  if (findedFilePathHash.ContainsKey(managedFileName.ToLower()))
                  {
                    // 管理ファイルがある場合
                    if (folder2.TargetType == FoldersTargetFile.Dictation)
                    {
                      MakeNewDictationPropertyFromManageInfo(new System.IO.FileInfo(createItemPath), out workItem);
                    }
                    else
                    {
                      MakeNewDocumentPropertyFromManageInfo(new System.IO.FileInfo(createItemPath), out workItem);
                    }
                  }
                  else
                  {
                    // 管理ファイルがない場合
                    if (folder2.TargetType == FoldersTargetFile.Dictation)
                    {
                      // 音声ファイル
                      if (MakeNewDictationProperty(new System.IO.FileInfo(createItemPath), out workItem, true, true, true))
                      {
                        #region ディクテーションキュー登録
                        DictationReference dictationReference = null;
                        GetDictationFromPath(workItem.FilePath, out dictationReference, DSSLicenseIDCheck.None);
                        FolderReference folderRef = null;
                        FileOperation.Instance.GetFolderReferenceFromPath(out folderRef, workItem.FolderPath, false);
                        SyncNotify notifyController = new SyncNotify();
                        // Newly found dictation files without a management file are queued for
                        // recognition, except during the first run.
                        if (!isFirstAutoRefresh)
                        {
                          notifyController.AddToRecognitionQueueRequest(dictationReference, folderRef);
                        }
                        #endregion
                      }
                    }
                    else
                    {
                      // Log folders do their own add-or-change step and skip the job number,
                      // management diff and online-tracking steps below.
                      if (folder2.TargetType == FoldersTargetFile.Log)
                      {
                        // 添付ファイル・アプリケーションフォルダの場合
                        MakeNewLogProperty(new System.IO.FileInfo(createItemPath), out workItem);
                        // ロックの様に割り込みが発生するので、参照しなおす
                        folder2 = GetFolder(folderPath);
                        // The folder is looked up again because its object may have been replaced
                        // while the item was being built; if it has vanished, the file is skipped.
                        if (folder2 == null)
                        {
                          continue;
                        }
                        lock (folder2.workItemSync)
                        {
                          if (folder2.WorkItems == null)
                          {
                            folder2.WorkItems = new Dictionary<string, WorkItemProperties>();
                          }
                          try
                          {
                            bool exist = false;
                            // Existing items are matched by file name, ignoring case. A match is
                            // replaced through ChangeItem and otherwise AddItem is called, so each
                            // file name appears only once.
                            foreach (WorkItemProperties wi in folder2.WorkItems.Values)
                            {
                              if (string.Compare(wi.FileName, workItem.FileName, true) == 0)
                              {
                                exist = true;
                                folder2.ChangeItem(workItem, DSS.FolderLib.Folder.EventType.RefreshAllItem);
                                break;
                              }
                            }
                            if (!exist)
                            {
                              // すでにあるならまた、追加するとエラールートに入る
                              folder2.AddItem(workItem, DSS.FolderLib.Folder.EventType.RefreshAllItem);
                            }
                          }
                          catch (Exception e)
                          {
                            DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "RefreshAllItems:LOG", string.Empty, e);
                          }
                        }
                        continue;
                      }
                      else
                      {
                        MakeNewDocumentProperty(new System.IO.FileInfo(createItemPath), out workItem, true);
                      }
                    }
                  }
                  if (workItem == null)
                  {
                    continue;
                  }
                  // An item with job number 0 is given a new number before it is stored.
                  if (workItem.JobNumber == 0)
                  {
                    // オートインポートの場合はランダムジョブ番号なので、業務番号を設定する。
                    FileOperationUtilities.SetNewJobNumber(workItem, true, true);
                  }
                  CheckManageFileDiff(workItem);
                  // The folder is looked up again for the same reason as in the log branch; the
                  // rest of this folder's processing uses the new object.
                  folder2 = GetFolder(folderPath);
                  if (folder2 == null)
                  {
                    continue;
                  }
                  lock (folder2.workItemSync)
                  {
                    if (folder2.WorkItems == null)
                    {
                      folder2.WorkItems = new Dictionary<string, WorkItemProperties>();
                    }
                    try
                    {
                      bool exist = false;
                      foreach (WorkItemProperties wi in folder2.WorkItems.Values)
                      {
                        if (string.Compare(wi.FileName, workItem.FileName, true) == 0)
                        {
                          exist = true;
                          folder2.ChangeItem(workItem, DSS.FolderLib.Folder.EventType.RefreshAllItem);
                          break;
                        }
                      }
                      if (!exist)
                      {
                        // すでにあるならまた、追加するとエラールートに入る
                        folder2.AddItem(workItem, DSS.FolderLib.Folder.EventType.RefreshAllItem);
                      }
                    }
                    catch (Exception e)
                    {
                      DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "RefreshAllItems", string.Empty, e);
                    }
                    // オンラインのとき、ローカル保存パスの処理で対象フォルダを記録する
                    if (isOnline && rrr == 1 && folder2 != null)
                    {
                      // The last folder that qualifies here is the one ChangeOnlineStatus receives
                      // after the loop.
                      repositoryFolder = folder2;
                    }
                  }
                }
                // Recorded after storing, so that the attached instruction file is skipped when it
                // is enumerated later.
                if (!string.IsNullOrEmpty(workItem.InstructionCommentName))
                {
                  targetAddedPathList.Add(workItem.InstructionCommentName.ToLower());
                }
              }
              catch(Exception e)
              {
                DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "RefreshAllItems", string.Empty, e);
              }
            }

            // 不要となった管理ファイルを削除する。
            string[] foundExistFiles = new string[findedFilePathHash.Count];
            // Checks the files left in findedFilePathHash, including management and reservation
            // files, for orphaned management files against this folder's extensions.
            findedFilePathHash.Values.CopyTo(foundExistFiles, 0);
            deleteFileList.AddRange(ExtractionUnnecessaryManageFile(foundExistFiles, extensionList.ToArray()));
          }
        }
        // Reconciles after both passes: items missing from existHash are deletion candidates, and
        // the rest go through MoveDictationOnFinished.
        lock (PCFolderRootSync)
        {
          folder2 = GetFolder(folderPath);
          if (folder2 == null)
          {
            continue;
          }
          lock (folder2.workItemSync)
          {
            if (folder2.WorkItems == null)
            {
              continue;
            }
            try
            {
              List<DSS.DictationLib.WorkItemProperties> deleteCheckItemList = new List<DSS.DictationLib.WorkItemProperties>();
              List<WorkItemProperties> updateRedirectItemList = new List<WorkItemProperties>();
              foreach (DSS.DictationLib.WorkItemProperties wip in folder2.WorkItems.Values)
              {
                if (!existHash.ContainsKey(wip.FilePath.ToLower()))
                {
                  // 存在しない作業情報は後で削除リストにいれて処理を行う
                  deleteCheckItemList.Add(wip);
                }
                else
                {
                  // 存在する作業情報は内容をチェックして、必要であれば転送作業を行う
                  updateRedirectItemList.Add(wip);
                }
              }
              if (deleteCheckItemList.Count > 0)
              {
                bool isFolderOnline = FolderAccessChecker.GetInstance().IsOnline(folderPath);
                foreach (DSS.DictationLib.WorkItemProperties wip in deleteCheckItemList)
                {
                  // A candidate is deleted when its file no longer exists, or when it belongs
                  // directly to folderPath and that path is offline now. E.g. an item whose file
                  // still exists but was not listed is kept while folderPath is online.
                  if ((wip.FolderPath.ToLower() == folderPath.ToLower() && !isFolderOnline)
                      || !File.Exists(wip.FilePath))
                  {
                    folder2.DeleteItem(wip, DSS.FolderLib.Folder.EventType.RefreshAllItem);
                  }
                }
              }
              if (updateRedirectItemList.Count > 0)
              {
                bool executeFTPFromDeviceFolder = false;
                foreach (WorkItemProperties wip in updateRedirectItemList)
                {
                  // No item in an Adaptation folder is moved one by one; a single
                  // AdaptationDataRedirectRequest with Refresh is sent after the loop instead.
                  if (folder2.MyFolderType == FolderType.Adaptation)
                  {
                    executeFTPFromDeviceFolder = true;
                    continue;
                  }

                  MoveDictationOnFinished(folderPath, wip, false);
                }
                // 同一ファイルに対して何回も処理できないので、分担出力フォルダは最後に呼びかける
                if (executeFTPFromDeviceFolder)
                {
                  SyncNotify notify = new SyncNotify();
                  notify.AdaptationDataRedirectRequest(AdaptationDataRedirectRequestEventArgs.RequestCommand.Refresh);
                }
              }
            }
            catch (Exception e)
            {
              DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "RefreshAllItems", string.Empty, e);
            }
          }
        }

        // フォルダ属性の変更チェック
        if (CheckChangeFolderAttribute(folderPath))
        {
          // Reached only when reconciliation found the folder and its work item table; a changed
          // attribute is sent as a ChangedFolderNotice with a one-element list.
          FolderReference folderReference = null;
          GetPCFolderReference(out folderReference, folder2, true);
          if (folderReference != null)
          {
            List<FolderReference> folderReferenceList = new List<FolderReference>();
            folderReferenceList.Add(folderReference);
            SyncNotify notify = new SyncNotify();
            notify.ChangedFolderNotice(folderReferenceList);
          }
        }
      }

      // Runs once per refresh, after all folders, so the two-step reservation counts whole
      // refreshes, not folders.
      DeleteUnnecessaryManageFile(deleteFileList.ToArray());
      if (repositoryFolder != null)
      {
        ChangeOnlineStatus(repositoryFolder);
      }
      // The end notice carries only the Auto type and endRefresh, with no folder details.
      RefreshFolderEventArgs targetArgs = new RefreshFolderEventArgs();
      targetArgs.type = RefreshFolderEventArgs.RefreshType.Auto;
      targetArgs.endRefresh = true;

      // isFirstAutoRefresh is cleared only after this notice, so a call that returned early at the
      // root check keeps the first-run behaviour for the next call.
      FileOperation.Instance.AutoRefreshFolderNoticeInvoke(targetArgs);
      
      // 自動更新一回目の処理終了
      isFirstAutoRefresh = false;
	}

    /// <summary>
    /// 不要となった管理ファイルを抽出する
    /// </summary>
    /// <param name="files">フォルダ内で見つかったファイル</param>
    /// <param name="extensions">フォルダ対象の拡張子</param>
    private string[] ExtractionUnnecessaryManageFile(string[] files, string[] extensions)
    {
      // Null or empty files, or no folder extensions, give an empty result, which
      // DeleteUnnecessaryManageFile treats as clearing its reservations.
      if (files == null || files.Length == 0 || extensions == null || extensions.Length == 0)
      {
        return new string[0];
      }
      List<String> deleteFileList = new List<string>();
      
      // Paths are lowercased once so that Array.IndexOf can do exact, case-sensitive lookups; the
      // returned paths are lowercase too.
      string[] LowerfilePaths = new string[files.Length];
      for (int ii = 0; ii < files.Length; ii++)
      {
        LowerfilePaths[ii] = files[ii].ToLower();
      }

      foreach (string item in LowerfilePaths)
      {
        try
        {
          string ext = System.IO.Path.GetExtension(item);
          if (ext != DictationXML.MANAGE_FILE_EXT.ToLower())
          {
            continue;
          }
          // The management extension is appended to the full data file name, so stripping it gives
          // the data path, e.g. x\a.wav followed by the extension gives x\a.wav.
          string originalPath = item.Substring(0, item.Length - DictationXML.MANAGE_FILE_EXT.Length);
          // When the data file is still present, the management file is returned only if the data
          // name ends with the two characters compared with INSTRUCTION_COMMENT_ADD_NAME, and the
          // same name without those two characters also exists.
          if (Array.IndexOf(LowerfilePaths, originalPath) >= 0)
          {
            // 添付ファイルの場合、指示メモの管理ファイルは削除しない
            string fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(originalPath);
            if (fileNameWithoutExtension.Length >= 3)
            {
              if (fileNameWithoutExtension.Substring(fileNameWithoutExtension.Length - 2) == FileOperationUtilities.INSTRUCTION_COMMENT_ADD_NAME.ToLower())
              {
                // 添付ファイルの管理ファイルだった場合
                string instructionFilePath = originalPath.Remove(originalPath.LastIndexOf('.') - 2, 2);
                if (Array.IndexOf(LowerfilePaths, instructionFilePath) >= 0)
                {
                  deleteFileList.Add(item);
                }
              }
            }
          }
          else
          {
            // When the data file is gone, the management file is returned only if the data file's
            // extension is one of this folder's target extensions; management files for other
            // types are left in place.
            ext = System.IO.Path.GetExtension(originalPath);
            foreach (string extention in extensions)
            {
              if (extention.ToLower() == ext)
              {
                //削除ファイルに追加
                deleteFileList.Add(item);
                break;
              }
            }
          }

        }
        catch(Exception e)
        {
          DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "DeleteUnnecessaryManageFile", "create delete list", e);
        }
      }
      return deleteFileList.ToArray();
    }
    /// <summary>
    /// 不要となった管理ファイルを削除する
    /// </summary>
    /// <param name="files">削除候補のファイル</param>
    private void DeleteUnnecessaryManageFile(string[] files)
    {
      // 前回も不要と判定されたファイルのみ削除し、今回初めて見つかったものは次回まで予約する
      if (files == null || files.Length == 0)
      {
        // No candidates this time clears every reservation, so a file has to be reported on two
        // consecutive refreshes before it is deleted.
        deleteReserveList = new List<string>();
        return;
      }
      List<string> noDeleteFileList = new List<string>();
      for (int ii = 0; ii < files.Length; ii++)
      {
        // Matching is exact on the strings passed in, which arrive lowercased from
        // ExtractionUnnecessaryManageFile. E.g. refresh 1 reports X and reserves it, and refresh 2
        // reports X and deletes it; if refresh 2 does not report X, the reservation is dropped.
        if (deleteReserveList.Contains(files[ii]))
        {
          // リストが前回処理時のリストと一致した場合(2回目以上)は、削除する
          try
          {
            // A failed delete is logged and the file is not reserved again, so it can only be
            // deleted after two more consecutive reports.
            File.Delete(files[ii]);
          }
          catch(Exception e)
          {
            DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "DeleteUnnecessaryManageFile", "delete", e);
          }
        }
        else
        {
          // 今回初めて見つかった場合は削除せず、次回まで予約する
          noDeleteFileList.Add(files[ii]);
        }
      }
      // The reserve list is replaced, not merged, so any reservation not reported this time is
      // forgotten.
      deleteReserveList = noDeleteFileList;
    }

    #region Timer Threads

    /// <summary>
    /// 作業情報の更新タイマースレッド
    /// </summary>
    private void FolderWatchingTimerThread()
    {
      try
      {
        // Loops until the thread is aborted or NotifyAllWorkItems throws; either one ends the
        // thread after logging, with an abort logged as a warning.
        while (true)
        {
          Thread.Sleep(FOLDER_WATCHING_TIMER_INTERVAL);
          NotifyAllWorkItems();
        }
      }
      catch (System.Threading.ThreadAbortException e)
      {
        DSS.FileOperationLib.Log.Logging.Warn(CLASSNAME, "FolderWatchingTimerThread", e.Message);
      }
      catch (Exception e)
      {
        DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "FolderWatchingTimerThread", string.Empty, e);
      }
    }
    /// <summary>
    /// 自動更新のスレッド
    /// </summary>
    /// <param name="param"></param>
    private void AutoRefreshTimerThread(object param)
    {
      try
      {
        // The first wait and the interval come from the AutoRefreshTimerParam passed when the
        // thread starts; an argument of another type throws here and ends the thread through the
        // general catch.
        AutoRefreshTimerParam autoRefreshTimerParam = (AutoRefreshTimerParam)param;
        Thread.Sleep(autoRefreshTimerParam.FirstWaitSeconds);
        while (true)
        {
          // Each refresh finishes before the interval sleep starts, so refreshes on this thread
          // never overlap and the period is the interval plus the refresh time.
          RefreshAllItemsEx();
          Thread.Sleep(autoRefreshTimerParam.RefreshInterval);
        }
      }
      catch (System.Threading.ThreadAbortException e)
      {
        DSS.FileOperationLib.Log.Logging.Warn(CLASSNAME, "AutoRefreshTimerThread", e.Message);
      }
      catch (Exception e)
      {
        DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "AutoRefreshTimerThread", string.Empty, e);
      }
    }
    /// <summary>
    /// 1回だけスリープする
    /// </summary>
    /// <param name="param"></param>
    private void OnceRefreshTimerThread(object param)
    {
      try
      {
        int sleepSec = 0;
        if (param is int)
        {
          // The int argument is in seconds, e.g. 5 gives a 5000 ms sleep; any other argument is
          // logged and the refresh runs without waiting.
          sleepSec = ((int)param) * 1000;
        }
        else
        {
          DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "OnceRefreshTimerThread", "引数が不正のため、実行できません");
        }
        Thread.Sleep(sleepSec);
        RefreshAllItemsEx();
      }
      catch (System.Threading.ThreadAbortException e)
      {
        DSS.FileOperationLib.Log.Logging.Warn(CLASSNAME, "OnceRefreshTimerThread", e.Message);
      }
      catch (Exception e)
      {
        DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "OnceRefreshTimerThread", string.Empty, e);
      }
    }
    #endregion Timer Threads

    /// <summary>
    /// Readable from outside, but assignable only inside FileOperationProcessor, in any of its
    /// partial parts.
    /// </summary>
    public TranscriptionDuration TranscriptionDurationCounter { get; private set; }
	}
}
