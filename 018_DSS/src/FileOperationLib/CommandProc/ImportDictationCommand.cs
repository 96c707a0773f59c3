/*
 * Imports a batch of dictation audio files into a destination folder on a worker thread, reports
 * progress and asks the user through dialogs along the way. ThreadFunc walks the source list under
 * the PC folder root lock. For each entry it unpacks two-entry zip archives, gets a work item from
 * the source folder's cache, a management file or the audio header, and picks a destination by the
 * first matching author/worktype rule. ImportDictation copies one item with FileCopyAutoConvert
 * and handles overwrite prompts, the management XML, backup, conversion and the folder's item
 * list, then groups results for auto-send. FileCopyProgress folds per-step copy progress into the
 * batch counter that UpdateProgressNotify turns into a percentage. Deleting originals,
 * notifications and auto-send run after the loop, and AfterProcess is called last on both the
 * argument-error path and the normal path.
 */
using DSS.CommonGUILib;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.DssFormat;
using DSS.FileOperationLib.CommandParams;
using DSS.FolderLib;
using OptionManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DSS.FileOperationLib.Log;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using DSS.GUIResourceLib;
using DSS.PlayerLib;
using DSS.UtilityLib;

namespace DSS.FileOperationLib.CommandProc
{
    /// <summary>
    /// One instance handles one batch: currentItem and autoSendList are never reset here, and their
    /// values carry across all files handled by ThreadFunc and ImportDictation.
    /// </summary>
    internal sealed class ImportDictationCommand : CommandBase
    {
        private const string className = "ImportDictationCommand";

        /// <summary>
        /// Count of source entries finished so far, each worth 100 units in the progress sum built
        /// by FileCopyProgress. Rejected zip archives, files skipped by the access check and
        /// iterations left by break do not advance it.
        /// </summary>
        private long currentItem = 0;

        /// <summary>
        /// Batch progress scale, set to the number of source entries times 100, so 4 files give
        /// 400; progresCurrent moves within it and UpdateProgressNotify divides the two.
        /// </summary>
        private long progresMax = 0;
        private long progresCurrent = 0;

        //ProcessMax, ProcessCurrent
        // |--- ProcessMax ----| |--ProcessMax--| |--ProcessMax--
        // |--------- Progress(0-100) ----------| ----Progress ...

        private long processMax = 1; //processMax は最低１にしておく
        /// <summary>
        /// Steps finished for the current item out of processMax. ImportDictation resets both per
        /// item: processMax is 1 for the copy plus one each for enabled auto-conversion and
        /// auto-backup, and its minimum of 1 keeps the divisions in FileCopyProgress from dividing
        /// by zero.
        /// </summary>
        private long processCurrent = 0;

        //複数ファイルのインポートで、パスワード未入力なら暗号化自動化しない。
        private List<AutoSendParam> autoSendList = new List<AutoSendParam>();

        /// <summary>
        /// Name of the file being handled, passed with each progress update.
        /// </summary>
        private string fileName = "";

        /// <summary>
        /// Passes the ImportFile command kind, the start time and a one-second interval to the base
        /// class.
        /// </summary>
        internal ImportDictationCommand(DateTime started)
: base(AsyncCommand.ImportFile, started, new TimeSpan(0,0,0,1,0))
        {
            Logging.Debug(className, "Constructor", Logging.Args(started));
        }

        /// <summary>
        /// 進捗通知を行います
        /// </summary>
        public sealed override void UpdateProgressNotify()
        {
            // Reads both longs with Interlocked so each 64-bit value is read atomically. For
            // example current 249 of max 500 gives 49.8, truncated to 49; a zero max leaves 0.
            long progress = 0;

            long max = Interlocked.Read(ref progresMax);
            long current = Interlocked.Read(ref progresCurrent);

            if(0 < max)
            {
                progress = (long)((double)current / (double)max * 100); //startから100
            }

            SetProgress((int)progress, fileName, null, 0);
        }

        /// <summary>
        /// 実行スレッド
        /// </summary>
        /// <param name="param"></param>
        public sealed override void ThreadFunc(object param)
        {
            // Names the worker thread only if it has no name yet.
            if (Thread.CurrentThread.Name == null)
            {
                Thread.CurrentThread.Name = className;
            }
            Logging.Info(className, "ThreadFunc", Logging.Args(param));

            // A param of any other type becomes null here and is rejected by the check below.
            ImportDictationParam importParam = param as ImportDictationParam;

            WorkItemProperties workItem = null;

            bool cancel = false;
            bool aborted = false;

            ResultCode rtn = 0;
            List<ERROR_WORKITEM> error_workitems = null;
            List<string> extensions = new List<string>();
            List<WorkItemProperties> delItems = new List<WorkItemProperties>();
            // Remembered answer of the licence dialog across the batch. Starting at Cancel sends
            // the first non-MINOZA DSS/DS2 file into the switch's default branch, so the dialog is
            // shown for it.
            ImportDSSLicenseConfirmationDialog.ImportNonMinozaDSS applyAll = ImportDSSLicenseConfirmationDialog.ImportNonMinozaDSS.Cancel;

            //必須、型部分一致対応
            if (null == importParam || null == importParam.DestFolder || null == importParam.SourceFileList ||
                0 == importParam.SourceFileList.Count)
            {
                // A missing destination or an empty source list ends the command at once: progress
                // is closed and AfterProcess runs, with no completion notification.
                ResultCode code = ResultCode.InvalidArgument;
                Logging.Warn(className, "ThreadFunc", code.ToString());
                EndProgress();
                AfterProcess(this);
                return;
            }

            //進捗の最大値を算出
            Interlocked.Exchange(ref progresMax, importParam.SourceFileList.Count * 100);

            // Work items whose source files are removed after the loop; entries are added only for
            // successful imports.
            List<WorkItemProperties> originalDeleteList = new List<WorkItemProperties>();
            {
                // The root folder lock is held for the whole loop and the deletion pass below; the
                // second lock on the same object inside it re-enters, because C# locks are
                // reentrant for the thread that owns them.
                lock (FileOperation.Instance.Processor.PCFolderRootSync)
                {
                    foreach (var srcFile in importParam.SourceFileList)
                    {
                        // Abort and cancel are polled before each file, so a request stops the
                        // batch between files.
                        aborted = IsAborted();
                        cancel = IsCanceled();
                        if (aborted || cancel) break;

                        var item = srcFile;

                        bool addFile = false;
                        // A .zip is accepted only when it extracts to exactly two files; the one
                        // whose path does not contain .xml becomes the item, and addFile marks it
                        // so it is later reset to a new recording and always queued for deletion.
                        // The extension compare is case-sensitive, so only lower-case .zip is
                        // unpacked.
                        if (Path.GetExtension(item) == ".zip")
                        {
                            List<string> files = AudioFileArchive.ExtractZipFile(item);

                            if ( 2 == files.Count)
                            {
                                item = files.FirstOrDefault(file => !file.Contains(@".xml"));
                                addFile = true;
                            }
                            else
                            {
                                var zipFile = Path.GetFileName(item);
                                Logging.Warn(className, "ThreadFunc", "対象外のzipのため取り込まない:" + zipFile);
                                // Other zips ask the user: Ignore skips this archive and goes on
                                // with the next entry, any other answer ends the loop.
                                if (showProgress.ShowForm(new ContinueImportErrorFile(zipFile)) == DialogResult.Ignore)
                                {
                                    Logging.Warn(className, "ThreadFunc", "ユーザが継続を選択");
                                    continue;
                                }
                                else
                                {
                                    Logging.Warn(className, "ThreadFunc", "ユーザが中断を選択");
                                    break;
                                }
                            }
                        }

                        // The destination is looked up again for every file; if it or its item
                        // list is missing the loop ends.
                        var destFolder = FileOperation.Instance.Processor.GetFolder(importParam.DestFolder.IDString);
                        if (destFolder is null || destFolder.WorkItems is null)
                        {
                            Logging.Error(className, "ThreadFunc", "Get dest folder:" + Logging.Str(importParam.DestFolder.IDString));
                            break;
                        }

                        // A destination path that fails the access check skips this file without
                        // advancing currentItem.
                        if (!CheckFolderAccess(destFolder.TargetPath))
                        {
                            continue;
                        }

                        // A caller-supplied extension list is used as is, so extensions added
                        // below go into that same list object.
                        if (importParam.Exetensions != null)
                        {
                            extensions = importParam.Exetensions;
                        }

                        //ファイルの流し込み操作をしているフォルダ
                        var srcFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(null, item);
                        // Watching of the source folder is paused while the file is read and
                        // resumed when the item is done, also on the licence skip and cancel paths
                        // below.
                        if (srcFolder != null) srcFolder.SuspendWatch();

                        fileName = Path.GetFileName(item);
                        UpdateProgressNotify();

                        Logging.Info(className, "ThreadFunc", "Import check:" + item);
                        workItem = null;

                        //取込対象の拡張子リストだった
                        bool supported = false;
                        // For a playable file the upper-case extension is recorded in both plain
                        // and $ forms: .dss and .$dss both add .DSS and .$DSS. The list is handed
                        // to SetSupportDictationExt after the loop.
                        if (AudioUtilities.IsPlayFile(item))
                        {
                            supported = true;
                            string ext = Path.GetExtension(item).ToUpper();
                            if (!extensions.Contains(ext))
                            {
                                ext = ext.Replace(".$", ".");
                                extensions.Add(ext);
                                extensions.Add(ext.Insert(1, "$"));
                            }
                        }
                        Logging.Info(className, "ThreadFunc", "IsSupport : " + supported.ToString());

                        if (supported)
                        {
                            // Lookup order is the source folder's cache, then a management file
                            // beside the audio, then the audio file itself; each later step runs
                            // only if the earlier ones produced no item.
                            if (srcFolder is not null)
                            {
                                workItem = FileOperationProcessor.GetWorkItemPropertiesFromCache(srcFolder, item);
                            }

                            //管理情報ファイルのみしかないケースも想定
                            if (workItem is null && File.Exists(DictationXML.GetManagementFileName(item)))
                            {
                                // An item built from the management file is pointed at the audio
                                // file's own folder and name.
                                FileOperationProcessor.MakeNewWorkItemPropertyFromManageInfo(item, destFolder.TargetType, out workItem);
                                if (workItem != null)
                                {
                                    workItem.FolderPath = Path.GetDirectoryName(item);
                                    workItem.FileName = Path.GetFileName(item);
                                }
                            }

                            if (workItem is null)
                            {
                                bool created = false;
                                // The header decides whether a licence check is needed; the using
                                // block disposes it before the fallback creation below, and also
                                // when the continue and break inside it leave the loop.
                                using (var dssFormat = DssHeaderControl.GetHeaderControl(item, false))
                                {
                                    if (dssFormat is not null)
                                    {
                                        if (dssFormat.FileFormat == DssFileFormat.DS2 || dssFormat.FileFormat == DssFileFormat.DSS)
                                        {
                                            // Only DSS or DS2 files whose licence ID is not
                                            // MINOZA trigger the confirmation. All other files
                                            // fall through to the normal creation at the !created
                                            // check.
                                            if (dssFormat.LicenseID != DssLicenseID.MINOZA)
                                            {
                                                // ImportAll and SkipAll are kept for the rest of the
                                                // batch without asking again; Import, Skip and the
                                                // initial Cancel fall into default, so a single-file
                                                // answer asks again on the next such file.
                                                switch (applyAll)
                                                {
                                                    case ImportDSSLicenseConfirmationDialog.ImportNonMinozaDSS.ImportAll: //fall through
                                                    case ImportDSSLicenseConfirmationDialog.ImportNonMinozaDSS.SkipAll:
                                                        break;
                                                    default:
                                                        var dlg = new ImportDSSLicenseConfirmationDialog(fileName);
                                                        // With one source file the dialog is switched to its
                                                        // single-dictation form.
                                                        if (importParam.SourceFileList.Count == 1)
                                                        {
                                                            dlg.TransformForSingleDictation();
                                                        }
                                                        ProgressWindow.ShowForm(dlg);
                                                        applyAll = dlg.GetUserSelection();
                                                        if (applyAll == ImportDSSLicenseConfirmationDialog.ImportNonMinozaDSS.Cancel)
                                                        {
                                                            //キャンセル動作
                                                            Cancele();
                                                            // cancel is set locally as well, so the check below
                                                            // fires without calling IsCanceled again.
                                                            cancel = true;
                                                        }
                                                        break;
                                                }

                                                // Stops the whole batch after a cancel, resuming
                                                // watching of the source folder first.
                                                if (cancel)
                                                {
                                                    if (srcFolder != null) srcFolder.ResumeWatch();
                                                    break;
                                                }

                                                if (applyAll == ImportDSSLicenseConfirmationDialog.ImportNonMinozaDSS.Import
                                                    || applyAll == ImportDSSLicenseConfirmationDialog.ImportNonMinozaDSS.ImportAll)
                                                {
                                                    // created stops the fallback creation below; this
                                                    // call passes DSSLicenseIDCheck.None and extra false
                                                    // flags, where the fallback uses the shorter
                                                    // overload.
                                                    created = true;
                                                    //取込み
                                                    FileOperationProcessor.MakeNewWorkItemPropertyFromOriginalFile(item, destFolder.TargetType, extensions, false, out workItem, false, DSSLicenseIDCheck.None, false);
                                                }
                                                else if (applyAll == ImportDSSLicenseConfirmationDialog.ImportNonMinozaDSS.Skip
                                                    || applyAll == ImportDSSLicenseConfirmationDialog.ImportNonMinozaDSS.SkipAll)
                                                {
                                                    //対象外
                                                    if (srcFolder != null)
                                                    {
                                                        srcFolder.ResumeWatch();
                                                    }
                                                    //処理済みまでの処理を飛ばすのでインクリメント
                                                    Interlocked.Increment(ref currentItem);

                                                    // A skipped file still counts as finished, so the
                                                    // progress bar can reach the end.
                                                    UpdateProgressNotify();
                                                    continue;
                                                }
                                            }
                                        }
                                    }
                                } // using(var dssFormat =...)

                                // Reached for files that are not DSS/DS2, carry the MINOZA licence
                                // or have no readable header.
                                if (!created)
                                {
                                    FileOperationProcessor.MakeNewWorkItemPropertyFromOriginalFile(item, destFolder.TargetType, extensions, false, out workItem);
                                }
                            }
                        }

                        if (workItem != null)
                        {
                            FolderReference refFolder = null;
                            Folder actualDestFolder = null;

                            // Rules are tried in order and the first whose author and worktype
                            // both match is final. A null on either side never matches, an empty
                            // rule string matches any non-null value, and ToUpper makes the
                            // compare ignore case. For example a rule with author "" and worktype
                            // "LETTER" matches an item of any author whose worktype is "letter".
                            if (importParam.RuleList != null)
                            {
                                foreach (CfgWfRule rule in importParam.RuleList)
                                {
                                    bool matchAuthor = false;
                                    if (rule.strAuthor != null && workItem.AuthorID != null)
                                    {
                                        if (rule.strAuthor == string.Empty || rule.strAuthor.ToUpper() == workItem.AuthorID.ToUpper())
                                        {
                                            matchAuthor = true;
                                        }
                                    }

                                    bool matchWorktype = false;
                                    if (rule.strWorktype != null && workItem.WorkTypeID != null)
                                    {
                                        if (rule.strWorktype == string.Empty || rule.strWorktype.ToUpper() == workItem.WorkTypeID.ToUpper())
                                        {
                                            matchWorktype = true;
                                        }
                                    }

                                    if (matchAuthor && matchWorktype)
                                    {
                                        FileOperation.Instance.Processor.GetPCFolderReferenceFromSelectFolder(out refFolder, rule.strFolder);
                                        if (refFolder != null)
                                        {
                                            actualDestFolder = FileOperation.Instance.Processor.GetFolder(refFolder.IDString);
                                        }

                                        // If the matching rule's folder cannot be resolved, the
                                        // search still stops and the item goes to the destination
                                        // looked up above.
                                        if (actualDestFolder != null) break; //決まったのでやめる
                                        refFolder = null;
                                        break;
                                    }
                                }
                            }

                            if (refFolder == null)
                            {
                                refFolder = importParam.DestFolder;
                            }

                            // Items extracted from a zip are imported as fresh recordings with no
                            // encryption password.
                            if (addFile)
                            {
                                workItem.DictationStatus = DictationStatus.New;
                                workItem.DictationProcess = DictationProcess.Recording;
                                workItem.EncryptionPassword = string.Empty;
                            }

                            // The rule's folder is used when it was resolved, otherwise the
                            // destination looked up above.
                            rtn = ImportDictation(importParam, actualDestFolder != null ? actualDestFolder : destFolder, workItem, out var importedItem);

                            // Abort and cancel are read again after the import, which may show
                            // dialogs; they decide whether a failure is reported.
                            aborted = IsAborted();
                            cancel = IsCanceled();
                            // importedItem stays null when the import ended early with Success,
                            // for example when the user chose neither rename nor overwrite, so
                            // such a file is not notified and its original is deleted only if it
                            // came from a zip.
                            if (rtn == ResultCode.Success)
                            {
                                if (importedItem != null)
                                {
                                    delItems.Add(importedItem);
                                }

                                //オリジナルファイルを削除する
                                bool orgDel = importParam.OriginalDelete;
                                if (orgDel)
                                {
                                    FileAttributes atr = File.GetAttributes(item);
                                    // Locked items keep their original file unless the parameter
                                    // allows deleting locked files.
                                    if (workItem.IsLocked && !importParam.DeleteLockedFile)
                                    {
                                        orgDel = false;
                                    }
                                }
                                if ((orgDel && importedItem != null) || addFile)
                                {
                                    originalDeleteList.Add(workItem);
                                }
                            }
                            else if(!aborted && !cancel)
                            {
                                // Failures are collected for the completion notice only while the
                                // user has not stopped the batch.
                                error_workitems ??= new List<ERROR_WORKITEM>();
                                ERROR_WORKITEM error_workitem;
                                error_workitem.code = rtn;
                                error_workitem.item = workItem;
                                error_workitem.strFolderName = "";
                                error_workitems.Add(error_workitem);
                            }
                        }
                        else
                        {
                            Logging.Warn(className, "ThreadFunc", "workItem is null");
                        }

                        // Resumes the source folder watch paused above.
                        if (srcFolder != null) srcFolder.ResumeWatch();

                        //条件不問で次のファイルの開始
                        Interlocked.Increment(ref currentItem);
                        UpdateProgressNotify();

                    }// foreach (var srcFile in importParam.SourceFileList)

                    //オリジナルファイルを削除
                    if (!cancel && !aborted && originalDeleteList.Count > 0)
                    {
                        // Deletion runs only when the batch was neither cancelled nor aborted;
                        // with confirmation enabled a Yes/No box asks first, otherwise Yes is
                        // assumed.
                        DialogResult result = DialogResult.Yes;
                        if (importParam.OriginalDeleteConfirm)
                        {
                            result = ProgressWindow.ShowMessageBox(GUIResourceLib.Glossary.GetString(1422),
                                GUIResourceLib.Glossary.GetString(1304), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        }
                        if (result == DialogResult.Yes)
                        {
                            lock (FileOperation.Instance.Processor.PCFolderRootSync)
                            {
                                foreach (var item in originalDeleteList)
                                {
                                    // The owning folder is found from the item path; its watch is
                                    // paused around the file deletion, and the item and links
                                    // pointing at it are cleared under the folder's item lock.
                                    Folder folder = FileOperation.Instance.Processor.GetFolderAutoJudge(null, item.FilePath);
                                    if (folder != null)
                                    {
                                        folder.SuspendWatch();
                                    }

                                    FileOperationUtilities.DeleteItemFileSet(item);

                                    if (folder != null)
                                    {
                                        lock (folder.workItemSync)
                                        {
                                            folder.DeleteItem(item, Folder.EventType.Innner);
                                            FileOperation.Instance.Processor.UpdateLinkedItemTargetFile(item, string.Empty, out _);
                                        }
                                        folder.ResumeWatch();
                                    }
                                }
                            }
                        }
                    }
                }
                // クリティカルセクション終了
            }

            // cancel is re-read only when not aborted, so after an abort it keeps its last value
            // from the loop.
            aborted = IsAborted();
            if (!aborted)
            {
                cancel = IsCanceled();
            }

            // Successful imports are reported even after an abort or cancel, and before the
            // overall completion notice.
            if (delItems.Count > 0)
            {
                FileOperation.Instance.Processor.NotifyDownloadCommandCompleted(delItems, DownloadCommandCompleteEventArgs.CommandType.Import, DownloadCommandCompleteEventArgs.AutoSendType.AccordingOptionSetting);
            }

            // The collected extensions are published whether or not the batch finished.
            FileOperation.Instance.Processor.SetSupportDictationExt(extensions);

            //現状アボートの通知先がいないので通知を送っても仕方がない
            if (!aborted)
            {
                FileOperation.Instance.Processor.NotifyAllWorkItems();

                // Any collected error makes the whole command report FailedImportExport with the
                // list; otherwise it reports Success with a null list, also when the batch was
                // cancelled.
                EndProgress();
                if (error_workitems != null && 0 < error_workitems.Count)
                {
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(CommandType, ResultCode.FailedImportExport, error_workitems);
                }
                else
                {
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(CommandType, ResultCode.Success, error_workitems);
                }

                //複数ファイルのインポートで、パスワード未入力なら暗号化自動化しない。
                FileOperation.Instance.Processor.FolderAutoSend(autoSendList);

            }

            // Reached on every path that gets past the argument check, aborted or not.
            AfterProcess(this);
        }

        /// <summary>
        /// 取込処理
        /// </summary>
        /// <param name="param"></param>
        /// <param name="destFolder"></param>
        /// <param name="workItem"></param>
        /// <returns></returns>
        private ResultCode ImportDictation(ImportDictationParam param, Folder destFolder, WorkItemProperties workItem, out WorkItemProperties importedItem)
        {
            // Copies one work item into destFolder and returns the result. importedItem is set
            // only when the copy, the bookkeeping and the optional conversion all ran with no
            // abort or cancel pending.
            importedItem = null;
            if (param == null || destFolder == null || workItem == null)
            {
                return ResultCode.InvalidParameter;
            }

            ResultCode rtn = ResultCode.Error;
            try
            {
                //pathの整合性チェック
                FolderReference destRef = null;
                // Resolving the folder's reference checks the path; without a reference nothing is
                // copied. This return and the Success return below leave before the folder watch
                // is suspended.
                FileOperation.Instance.Processor.GetPCFolderReference(out destRef, destFolder, false);
                if (destRef == null)
                {
                    return ResultCode.InvalidArgument;
                }

                // Per-item step count: 1 for the copy, +1 for conversion to a non-original format,
                // +1 for backup, so with both enabled processMax is 3 and each step spans a third
                // of this item's 100 units.
                Interlocked.Exchange(ref processMax, 1);
                Interlocked.Exchange(ref processCurrent, 0);
                if (destRef.AutoConversion != null && destRef.AutoConversion.Enabled
                    && destRef.AutoConversion.Format != AudioFormat.Original)
                {
                    Interlocked.Increment(ref processMax);
                }
                if (destRef.AutoBackup != null && destRef.AutoBackup.Enabled)
                {
                    Interlocked.Increment(ref processMax);
                }

                // With JobDataEdit set, the user edits the item's job data before the copy, using
                // the drive of its current path.
                if (param.JobDataEdit)
                {
                    JobDataEdit(workItem, CommonGUILib.EditJobDataCommonDialog.StyleType.Delivery, Path2.GetDrivePath(workItem.FilePath), string.Empty, false);
                }

                workItem.DownloadDate = DateTime.Now;

                //ファイルコピー、変換クラス
                FileCopyAutoConvert autoConv = new FileCopyAutoConvert(destRef, workItem);
                autoConv.displayEncryptDialog += FileCopyAutoConvert_DisplayEncryptDialog;
                autoConv.UpdateProgress = new FileCopyAutoConvert.ProgressCallback(FileCopyProgress);
                autoConv.AutoRename = false;
                autoConv.ConvertFormat = AudioFormat.Original;
                autoConv.RenameFormat = param.RenameFormat;
                autoConv.RenameFormatSeparator = param.RenameFormatSeparator;
                autoConv.IsImportExportProcess = true;
                autoConv.CopyManagementFile = false;

                String outputPath = autoConv.OutputPath;


                //一旦ファイル名を出して確認する。
                //上書き確認はここで
                //EncryptDialog
                bool checkOverwrite = true;
                // When IsSameFile reports true, the item goes on only if it also reports the same
                // folder; otherwise checkOverwrite is false and the method returns Success without
                // copying.
                if (FileOperation.Instance.Processor.IsSameFile(workItem.FilePath, outputPath, destRef, out bool isSameFolder))
                {
                    checkOverwrite = isSameFolder;

                }

                if (checkOverwrite)
                { 
                    // The password check may change the output name, so OutputPath is read again.
                    autoConv.CheckEncryptPassword();
                    outputPath = autoConv.OutputPath;
                }

                // An existing target is renamed automatically when the parameter asks for it;
                // otherwise the user picks rename, overwrite or neither, and neither ends the item
                // as Success with nothing copied.
                if (checkOverwrite && File.Exists(outputPath))
                {
                    if (param.AutoRename)
                    {
                        autoConv.AutoRename = true;
                    }
                    else
                    {
                        PromptFileRenameOverwite fileRenameOverwiteDialog = new PromptFileRenameOverwite(Path.GetFileName(outputPath));

                        ProgressWindow.ShowForm(fileRenameOverwiteDialog);
                        if (fileRenameOverwiteDialog.SelectedAction == PromptFileRenameOverwite.SelectAction.AutoRename)
                        {
                            autoConv.AutoRename = true;
                        }
                        else if (fileRenameOverwiteDialog.SelectedAction == PromptFileRenameOverwite.SelectAction.Overwrite)
                        {
                            autoConv.AutoRename = false;
                        }
                        else
                        {
                            checkOverwrite = false;
                        }
                    }
                    // OutputPath is read again because turning on AutoRename can change it.
                    outputPath = autoConv.OutputPath;
                }

                if (!checkOverwrite)
                {
                    return ResultCode.Success;
                }

                WorkItemProperties info;
                WorkItemProperties defaultInfo;

                info = null;
                defaultInfo = null;
                // The destination's watch is paused from here until after the catch, while the
                // copy, its XML and any backup or conversion are written.
                destFolder.SuspendWatch();

                // info is the copied item and defaultInfo an existing entry for it that the
                // folder's list drops below.
                rtn = autoConv.Execute(true, out info, out defaultInfo);

                // processCurrent advances after the copy whether or not it succeeded.
                Interlocked.Increment(ref processCurrent);

                if (rtn == ResultCode.Success)
                {
                    // On success the import, any encryption and any rename are logged; a manual
                    // encryption also passes its decrypt password to the log entry.
                    FileOperation.Instance.Processor.OperationLog.ItemImported(workItem, destFolder);

                    //autoConv.IsEncrypted　静的なメソッドでない
                    if (info.IsEncrypted && autoConv.IsEncrypted(out var encryptType, out var decryptPassword))
                    {
                        //for OperationLog.
                        WorkItemProperties encItem = new WorkItemProperties(WorkItemKind.Dictation);
                        encItem.FileName = autoConv.EncryptedFileName;
                        FileOperation.Instance.Processor.OperationLog.ItemEncrypted(encItem);
                        
                        if (encryptType == FileCopyAutoConvert.EncryptType.Manual)
                        {
                            FileOperation.Instance.Processor.OperationLog.ManualEncrypted(info.FileName, decryptPassword);
                        }
                    }

                    // Rename detection compares base names ignoring case and extension, so a
                    // change of extension alone is not logged as a rename.
                    if (Path.GetFileNameWithoutExtension(workItem.FileName).ToLower() != Path.GetFileNameWithoutExtension(info.FileName).ToLower())
                    {
                        WorkItemProperties beforeItem = new WorkItemProperties(WorkItemKind.Dictation);
                        beforeItem.FileName = autoConv.EncryptedFileName;

                        FileOperation.Instance.Processor.OperationLog.ItemRenamed(beforeItem, info.FileName);
                    }

                    #region 取込編集履歴更新

                    // The history entry records the import time, this machine and user, and the
                    // output path; a missing queue is created before appending.
                    EditJobHistory editHistory = new EditJobHistory();
                    editHistory.Category = EditJobHistory.HistoryKind.TimeStamp;
                    editHistory.Kind = EditJobHistory.JobKind.ImportDictation;
                    editHistory.EditDate = DateTime.Now;
                    editHistory.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
                    editHistory.AdditionalValue = outputPath;

                    if (info.EditHistory == null)
                    {
                        info.EditHistory = new Queue<EditJobHistory>();
                    }

                    //管理項目「取込編集履歴」に情報を更新
                    info.EditHistory.Enqueue(editHistory);
                    //取り込み対象のaddionProperty情報の初期化
                    info.LinkFilePath = string.Empty;
                    info.VRWorkDoc = string.Empty;
                    #endregion

                    // The management XML at the output path is locked, reloaded, given the emptied
                    // link fields and the new history, validated and saved; if loading fails
                    // nothing is saved but Unlock still runs.
                    DictationXML xml = new DictationXML(outputPath, info.ObjectKind);                    
                    xml.Lock();
                    if (xml.LoadFromManageFile())
                    {
                        xml.LinkFilePath = info.LinkFilePath;
                        xml.VRWorkDoc = info.LinkFilePath;
                        xml.EditHistory = info.EditHistory;
                        xml.ValidateDictationXML("ImportDictation");
                        xml.Save(info);
                    }
                    xml.Unlock();

                    try
                    {
                        // The copy's read-only flag is made to follow the item's lock state; any
                        // failure here is ignored.
                        FileAttributes atr = File.GetAttributes(info.FilePath);
                        if (info.IsLocked)
                        {
                            atr = atr | FileAttributes.ReadOnly;
                        }
                        else
                        {
                            atr = atr & ~FileAttributes.ReadOnly;
                        }
                        File.SetAttributes(info.FilePath, atr);
                    }
                    catch (Exception)
                    {
                    }

                    // Backup runs only when enabled and the batch is not stopped, and reports
                    // through the same progress callback.
                    if (!IsAborted() && !IsCanceled() && destRef.AutoBackup != null && destRef.AutoBackup.Enabled)
                    {
                        FileOperationUtilities.BackupItem(destFolder, info, null, false, null,
                            new FileCopyAutoConvert.ProgressCallback(this.FileCopyProgress));
                        Interlocked.Increment(ref processCurrent);
                    }

                    // Under the folder's item lock any default entry returned by the copy is
                    // removed before the new item is added.
                    lock (destFolder.workItemSync)
                    {
                        if (defaultInfo != null)
                        {
                            //NewFileMiddleに登録されている既定値を削除する
                            destFolder.DeleteItem(defaultInfo, Folder.EventType.Innner);
                        }

                        destFolder.AddItem(info, Folder.EventType.Innner);
                    }

                    //完了後の通知はしない。
                    if (!IsAborted() && !IsCanceled())
                    {
                        WorkItemProperties srcItem = info;

                        // Conversion replaces the item used for auto-send and notification when it
                        // returns one; otherwise the copied item is used.
                        if (destRef.AutoConversion != null && destRef.AutoConversion.Enabled
                        && destRef.AutoConversion.Format != AudioFormat.Original)
                        {
                            
                            WorkItemProperties workItem2 = null;
                            //変換
                            ConvertItem(out workItem2, destFolder, info, autoConv.EncryptPassword, param.AutoRename,
                                destRef.AutoConversion.OriginalDeletion,
                                new FileCopyAutoConvert.ProgressCallback(this.FileCopyProgress), false, false);
                            Interlocked.Increment(ref processCurrent);
                            srcItem = workItem2 ?? info;
                        }

                        //自動送信リストに追加
                        bool append = false;
                        // Auto-send entries are grouped by destination path, one AutoSendParam per
                        // folder across the whole batch; ThreadFunc sends them after the loop with
                        // FolderAutoSend.
                        foreach (var item in autoSendList)
                        {
                            if (item.Folder.TargetPath.PathIs == destRef.TargetPath.PathIs)
                            {
                                item.FileList.Add(srcItem.FilePath);
                                append = true;
                                break;
                            }
                        }
                        if (!append)
                        {
                            AutoSendParam param2 = new AutoSendParam();
                            param2.Folder = destRef;
                            param2.FileList.Add(srcItem.FilePath);
                            autoSendList.Add(param2);
                        }

                        importedItem = srcItem;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and rtn keeps its value at that point: Error before the
                // copy, the copy's result after it.
                Logging.Error(className, "ImportDictation", string.Empty, ex);
            }

            // Resumes the watch paused before the copy; it also runs after an exception.
            destFolder.ResumeWatch();
            Logging.FailedError(rtn, className, "ImportDictation", rtn.ToString());

            return rtn;
        }

        internal bool FileCopyProgress(int progress)
        {
            // Combines three levels in integer arithmetic: finished items times 100, finished
            // steps of this item as 100*processCurrent/processMax, and the current step's progress
            // divided by processMax. With itemMax 2, processMax 3, processCurrent 1 and progress
            // 50 this gives 200 + 33 + 16 = 249.
            long itemMax = Interlocked.Read(ref currentItem);
            long tempMax = Interlocked.Read(ref progresCurrent);

            long progMax = Interlocked.Read(ref processMax);
            long progCurrent = Interlocked.Read(ref processCurrent);

            //0--20--40---ProcessMax--70-80--- (ProcessMax=30)
            //   0--20-----ProcessMax--70-80---
            //            0-----ProcessMax----100/3  100/3  100/3 ... (3の時)
            //  itemofmax*100 + 100/visible*visiblecurrent + progres/visible 
            long newProg = itemMax * 100 + 100 * progCurrent / progMax + progress / progMax;

            // The display is updated only when the value changes.
            if (tempMax != newProg)
            {
                Interlocked.Exchange(ref progresCurrent, newProg);
                UpdateProgressNotify();
            }

            // Returns true once the command has been aborted or canceled, false otherwise.
            if (IsAborted() || IsCanceled())
            {
                return true;
            }
            return false;
        }
    }
}
