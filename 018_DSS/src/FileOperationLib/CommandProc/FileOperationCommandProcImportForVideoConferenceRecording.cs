/*
 * Imports a list of audio files into a destination PC folder on a worker thread, copying each
 * through FileCopyAutoConvert with a chosen audio format and optional overrides for dates and job
 * data. ThreadFunc walks the source list under the processor's PCFolderRootSync lock. For each
 * file it builds a work item from the folder cache, a management file or the file itself, asking
 * about non-Minoza DSS licenses where needed. It then applies routing rules and hands the item to
 * ImportDictation. After the loop it can delete the originals and sends completion and auto-send
 * notifications. Progress is shared through Interlocked counters: ThreadFunc advances the per-file
 * count, while ImportDictation and FileCopyProgress advance the steps within the current file.
 * ImportDictation also fills autoSendList, which is consumed once at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using DSS.FolderLib;
using DSS.DictationXMLLib;
using DSS.DictationLib;
using DSS.FileOperationLib.Log;
using DSS.FileOperationLib.CommandParams;
using DSS.CommonGUILib;
using DSS.GUIResourceLib;
using OptionManagement;
using DSS.PlayerLib;
using DSS.DssFormat;

namespace DSS.FileOperationLib.CommandProc
{
    /// <summary>
    /// Runs as an async import command; the long counters below are written on the worker thread
    /// and read through Interlocked so progress reads never see a torn value.
    /// </summary>
    internal sealed class FileOperationCommandProcImportForVideoConferenceRecording : CommandBase
    {
        /// <summary>
        /// Used as the logging tag and as the worker thread's name when it has none.
        /// </summary>
        private const string className = "ImportDictationCommand";
        /// <summary>
        /// A value of DateTime.MinValue in either time field means the item's own created or
        /// completed date is kept unchanged.
        /// </summary>
        private DateTime _createTime;
        private DateTime _completeTime;
        /// <summary>
        /// Number of source files finished so far, skipped ones included; it forms the whole-file
        /// part of the progress value in FileCopyProgress.
        /// </summary>
        private long currentItem;
        /// <summary>
        /// progresMax is the file count times 100, and progresCurrent is kept in the same units, so
        /// each file spans 100 progress points.
        /// </summary>
        private long progresMax;
        private long progresCurrent;
        /// <summary>
        /// Steps within the current file: one for the copy plus one more when auto backup is
        /// enabled. processMax starts at 1, so the division in FileCopyProgress never sees zero
        /// even before the first import.
        /// </summary>
        private long processCurrent;
        private long processMax = 1;
        /// <summary>
        /// One entry per destination folder path, each holding the paths imported there; filled by
        /// ImportDictation and passed to FolderAutoSend once all files are done.
        /// </summary>
        private List<AutoSendParam> autoSendList = new List<AutoSendParam>();
        /// <summary>
        /// Name of the file being processed, shown next to the percentage in progress updates.
        /// </summary>
        private string fileName = "";
        bool videoConferenceRecording;
        OptionManagement.AudioFormat audioFormat;
        /// <summary>
        /// When null, ImportDictation leaves the item's priority, author, worktype, option items
        /// and notes as they came from the source.
        /// </summary>
        JobData? jobData;

        /// <summary>
        /// started and the one-second interval go to the base command; startTime and finishedTime
        /// become the date overrides.
        /// </summary>
        internal FileOperationCommandProcImportForVideoConferenceRecording(DateTime started, bool isVideoConferenceRecording, JobData? jobData, OptionManagement.AudioFormat audioFormat, DateTime startTime, DateTime finishedTime) :
            base(AsyncCommand.ImportFile, started, new TimeSpan(0, 0, 0, 1))       // Execute every second.
        {
            Logging.Debug(className, "Constructor", Logging.Args(started));
            videoConferenceRecording = isVideoConferenceRecording;
            this.jobData = jobData;
            this.audioFormat = audioFormat;
            _createTime = startTime;
            _completeTime = finishedTime;
        }

        /// <summary>
        /// Converts the shared counters to a whole percentage: with progresCurrent 175 and
        /// progresMax 300, 175/300*100 = 58.33, which is truncated to 58.
        /// </summary>
        public sealed override void UpdateProgressNotify()
        {
            long progress = 0;
            long max = Interlocked.Read(ref this.progresMax);
            long cur = Interlocked.Read(ref this.progresCurrent);
            // progresMax is zero before ThreadFunc sets it, so progress stays 0 rather than
            // dividing by zero.
            if (0 < max)
            {
                progress = (long)(((double)cur / (double)max) * 100);
            }
            SetProgress((int)progress, fileName, null, 0);
        }

        /// <summary>
        /// Per file, the steps run in this order: check abort and cancel, resolve the destination,
        /// suspend the source folder's watch, build the work item, route it by rules, then import
        /// it. After every file the watch is resumed and currentItem is advanced; AfterProcess runs
        /// on every exit path.
        /// </summary>
        public sealed override void ThreadFunc(object param)
        {
            // The thread is named only when it has no name yet.
            if (System.Threading.Thread.CurrentThread.Name == null)
            {
                System.Threading.Thread.CurrentThread.Name = className;
            }
            Logging.Info(className, "ThreadFunc", Logging.Args(param));
            ImportDictationParam importDictationParam = param as ImportDictationParam;
            WorkItemProperties importItem = null;
            bool canceled = false;
            bool aborted = false;
            ResultCode resultCode = ResultCode.Success;
            List<ERROR_WORKITEM> erroredWorkItems = null;
            List<string> availableExtensions = new List<string>();
            List<WorkItemProperties> importedWorkItems = new List<WorkItemProperties>();
            // With no parameter, destination or files, the command ends its progress and finishes
            // through AfterProcess without sending a completion notification.
            if (importDictationParam == null
                || importDictationParam.DestFolder == null
                || importDictationParam.SourceFileList == null
                || importDictationParam.SourceFileList.Count == 0)
            {
                ResultCode code = ResultCode.InvalidArgument;
                Logging.Warn(className, "ThreadFunc", code.ToString());
                EndProgress();
                AfterProcess(this);
                return;
            }
            // Each file is worth 100 points, so three files give a maximum of 300.
            Interlocked.Exchange(ref this.progresMax, importDictationParam.SourceFileList.Count * 100);
            List<WorkItemProperties> originalDeleteItemList = new List<WorkItemProperties>();
            // Kept across loop iterations so an "always" answer from the license dialog applies to
            // every later file.
            ImportDSSLicenseConfirmationDialog.ImportNonMinozaDSS selImport = ImportDSSLicenseConfirmationDialog.ImportNonMinozaDSS.NONE;
            // The lock spans the whole loop and the deletion step, so imports and backups that
            // take the same lock cannot interleave with this one.
            lock (FileOperation.Instance.Processor.PCFolderRootSync)      // Lock for serialize importing and backup.
            {
                foreach (string importFile in importDictationParam.SourceFileList)
                {
                    // Checked at the top of each iteration, so a cancel takes effect only between
                    // files.
                    aborted = IsAborted();
                    canceled = IsCanceled();
                    if (aborted || canceled) { break; }

                    // The destination is looked up afresh for each file; if it has gone, the loop
                    // stops and no further files are processed.
                    Folder parentFolder = FileOperation.Instance.Processor.GetFolder(importDictationParam.DestFolder.IDString);
                    if (parentFolder == null || parentFolder.WorkItems == null)
                    {
                        Logging.Error(className, "ThreadFunc", "Get dest folder:" + Logging.Str(importDictationParam.DestFolder.IDString));
                        break;
                    }
                    // An inaccessible target skips this file before its watch is suspended, and
                    // currentItem is not advanced for it.
                    if (CheckFolderAccess(parentFolder.TargetPath) == false)
                    {
                        continue;
                    }
                    // The parameter's list object is assigned, not copied, so the extensions added
                    // below also go into that list.
                    if (importDictationParam.Exetensions != null)
                    {
                        availableExtensions = importDictationParam.Exetensions;
                    }
                    // Finds the managed folder holding the source file, if any, and suspends its
                    // watch while the file is handled. Every path out of the iteration past this
                    // point resumes the watch.
                    Folder f = FileOperation.Instance.Processor.GetFolderAutoJudge(null, importFile);
                    if (f != null)
                    {
                        f.SuspendWatch();
                    }
                    // Set before the progress update so the window shows the file about to be
                    // processed.
                    fileName = Path.GetFileName(importFile);
                    UpdateProgressNotify();

                    Logging.Info(className, "ThreadFunc", "Import check:" + importFile);
                    importItem = null;
                    bool IsImportTargetFile = false;
                    // Only playable files become import targets; any other file ends with
                    // importItem still null and is logged as a warning.
                    if (AudioUtilities.IsPlayFile(importFile) == true)
                    {
                        IsImportTargetFile = true;

                        // An unknown extension is stored in both its plain and "$" forms. For
                        // example, ".$DS2" is normalised to ".DS2", and both ".DS2" and ".$DS2"
                        // are then added.
                        string extension = Path.GetExtension(importFile).ToUpper();
                        if (availableExtensions.Contains(extension) == false)
                        {
                            extension = extension.Replace(".$", ".");
                            availableExtensions.Add(extension);
                            availableExtensions.Add(extension.Insert(1, "$"));
                        }
                    }
                    Logging.Info(className, "ThreadFunc", "IsSupport : " + IsImportTargetFile);
                    if (IsImportTargetFile)
                    {
                        if (f != null)
                        {
                            // The work item is sought in order: the folder cache, then a
                            // management file beside the source, then the source file itself.
                            importItem = FileOperationProcessor.GetWorkItemPropertiesFromCache(f, importFile);
                        }
                        if (importItem == null && System.IO.File.Exists(DictationXML.GetManagementFileName(importFile)))
                        {
                            // An item built from the management file is pointed back at the source
                            // file's actual directory and name.
                            FileOperationProcessor.MakeNewWorkItemPropertyFromManageInfo(importFile, parentFolder.TargetType, out importItem);
                            if (importItem != null)
                            {
                                importItem.FolderPath = Path.GetDirectoryName(importFile);
                                importItem.FileName = Path.GetFileName(importFile);
                            }
                        }
                        if (importItem == null)
                        {
                            // Set when the license branch has already built the item, so the
                            // default build below is not run a second time.
                            bool convertWorkItem = false;
                            // The header control is only needed to read the format and license,
                            // and is disposed when the block ends.
                            using (DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(importFile, false))
                            {
                                if (headerControl != null)
                                {
                                    if (headerControl.FileFormat == DssFileFormat.DSS ||
                                    headerControl.FileFormat == DssFileFormat.DSS_PRO)
                                    {
                                        // The license dialog is shown only for DSS or DSS Pro
                                        // files whose license is not Minoza. The choice carries
                                        // over to later files only when it is one of the "always"
                                        // answers; a plain YES or NO asks again for the next such
                                        // file.
                                        if (headerControl.LicenseID != DssLicenseID.Minoza)
                                        {
                                            switch (selImport)
                                            {
                                                case ImportDSSLicenseConfirmationDialog.ImportNonMinozaDSS.YES_ALWAYS:
                                                    break;
                                                case ImportDSSLicenseConfirmationDialog.ImportNonMinozaDSS.NO_ALWAYS:
                                                    break;
                                                default:
                                                    ImportDSSLicenseConfirmationDialog dlg = new ImportDSSLicenseConfirmationDialog(fileName);
                                                    // A single-file import uses the dialog's
                                                    // single-dictation layout.
                                                    if (importDictationParam.SourceFileList.Count == 1)
                                                    {
                                                        dlg.TransformForSingleDictation();
                                                    }
                                                    ProgressWindow.ShowForm(dlg);
                                                    // After ShowForm returns, the answer becomes the
                                                    // current choice, replacing any earlier plain YES or
                                                    // NO.
                                                    selImport = dlg.GetUserSelection();
                                                    // Cancelling marks the whole command canceled, so
                                                    // the remaining files are skipped as well.
                                                    if (selImport == ImportDSSLicenseConfirmationDialog.ImportNonMinozaDSS.CANCEL)
                                                    {
                                                        // Cancel process with skipping the remaining file.
                                                        Cancele();
                                                        canceled = true;
                                                    }
                                                    break;
                                            }
                                            if (canceled)
                                            {
                                                if (f != null)
                                                {
                                                    f.ResumeWatch();
                                                }
                                                // This break leaves the file loop, not the switch.
                                                // Disposing the header control and skipping the
                                                // deletion step both follow from it.
                                                break;
                                            }
                                            if (selImport == ImportDSSLicenseConfirmationDialog.ImportNonMinozaDSS.YES ||
                                                selImport == ImportDSSLicenseConfirmationDialog.ImportNonMinozaDSS.YES_ALWAYS)
                                            {
                                                convertWorkItem = true;
                                                // An accepted non-Minoza file is built with the
                                                // extended overload, passing DSSLicenseIDCheck.None
                                                // and the extra false flags.
                                                FileOperationProcessor.MakeNewWorkItemPropertyFromOriginalFile(importFile, parentFolder.TargetType, availableExtensions, false, out importItem, false, DSSLicenseIDCheck.None, false);
                                            }
                                            else if (selImport == ImportDSSLicenseConfirmationDialog.ImportNonMinozaDSS.NO ||
                                                     selImport == ImportDSSLicenseConfirmationDialog.ImportNonMinozaDSS.NO_ALWAYS)
                                            {
                                                // A refused file counts as done for progress but is
                                                // neither imported nor reported as an error.
                                                if (f != null)
                                                {
                                                    f.ResumeWatch();
                                                }
                                                Interlocked.Increment(ref this.currentItem);
                                                UpdateProgressNotify();
                                                continue;
                                            }
                                        }
                                    }
                                }
                            }
                            // Files that are not DSS or DSS Pro, are Minoza-licensed, or have no
                            // readable header are built the default way.
                            if (!convertWorkItem)
                            {
                                FileOperationProcessor.MakeNewWorkItemPropertyFromOriginalFile(importFile, parentFolder.TargetType, availableExtensions, false, out importItem);
                            }
                        }
                    }

                    if (importItem != null)
                    {
                        FolderReference customDest = null;
                        Folder customDestFolder = null;
                        WorkItemProperties importedItem;
                        if (importDictationParam.RuleList != null)
                        {
                            // The first rule whose author and worktype both match decides, and the
                            // loop stops there even if that rule's folder cannot be resolved. A
                            // null rule field or a null item ID never matches, while an empty rule
                            // field matches any ID. For example, author "" and worktype "LETTER"
                            // match an item whose worktype is "letter".
                            foreach (CfgWfRule rule in importDictationParam.RuleList)
                            {
                                bool isChkAuthor = false;
                                if (rule.strAuthor != null && importItem.AuthorID != null)
                                {
                                    if (rule.strAuthor == string.Empty ||
                                        rule.strAuthor.ToUpper() == importItem.AuthorID.ToUpper())
                                    {
                                        isChkAuthor = true;
                                    }
                                }
                                bool isChkWorktype = false;
                                if (rule.strWorktype != null && importItem.WorkTypeID != null)
                                {
                                    if (rule.strWorktype == string.Empty ||
                                        rule.strWorktype.ToUpper() == importItem.WorkTypeID.ToUpper())
                                    {
                                        isChkWorktype = true;
                                    }
                                }
                                if (isChkAuthor && isChkWorktype)
                                {
                                    FileOperation.Instance.Processor.GetPCFolderReferenceFromSelectFolder(out customDest, rule.strFolder);
                                    if (customDest != null)
                                    {
                                        customDestFolder = FileOperation.Instance.Processor.GetFolder(customDest.IDString);
                                    }
                                    if (customDestFolder != null)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        customDest = null;
                                    }
                                    break;
                                }
                            }
                        }
                        if (customDest == null)
                        {
                            customDest = importDictationParam.DestFolder;
                        }
                        // The item goes to the rule's folder when one was resolved, and to the
                        // selected destination otherwise.
                        resultCode = ImportDictation(importDictationParam, customDestFolder != null ? customDestFolder : parentFolder, importItem, out importedItem);
                        // State is re-read after the import so that a failure caused by abort or
                        // cancel is not recorded as an item error.
                        aborted = IsAborted();
                        canceled = IsCanceled();
                        if (resultCode == ResultCode.Success)
                        {
                            if (importedItem != null)
                            {
                                importedWorkItems.Add(importedItem);
                            }

                            // importedItem is null when the copy was skipped or the command was
                            // stopped, so in those cases the original is kept.
                            bool deleteNeeded = importDictationParam.OriginalDelete && importedItem != null;
                            if (deleteNeeded)
                            {
                                FileAttributes fileAttributes = File.GetAttributes(importFile);
                                // A locked source item is deleted only when the parameter allows
                                // deleting locked files.
                                if (importItem.IsLocked && importDictationParam.DeleteLockedFile == false)
                                {
                                    deleteNeeded = false;
                                }
                            }
                            if (deleteNeeded)
                            {
                                originalDeleteItemList.Add(importItem);
                            }
                        }
                        else if (aborted == false && canceled == false)
                        {
                            // The error list is created on the first failure only; while it stays
                            // null, completion is reported as success.
                            if (erroredWorkItems == null)
                            {
                                erroredWorkItems = new List<ERROR_WORKITEM>();
                            }
                            ERROR_WORKITEM err;
                            err.code = resultCode;
                            err.item = importItem;
                            err.strFolderName = "";
                            erroredWorkItems.Add(err);
                        }
                    }
                    else
                    {
                        Logging.Warn(className, "ThreadFunc", "workItem is null");
                    }

                    if (f != null)
                    {
                        f.ResumeWatch();
                    }
                    // Advancing the count moves the progress base to the start of the next file's
                    // 100 points.
                    Interlocked.Increment(ref this.currentItem);
                    UpdateProgressNotify();
                }

                // Originals are deleted only after every file has been handled, and only when the
                // command was neither canceled nor aborted.
                if (canceled == false)      // Not Cancele.
                {
                    if (!aborted && 0 < originalDeleteItemList.Count)           // Check Aborted.
                    {
                        DialogResult answer = DialogResult.Yes;
                        // Without confirmation enabled, the answer defaults to Yes and the
                        // deletion goes ahead.
                        if (importDictationParam.OriginalDeleteConfirm)
                        {
                            answer = ProgressWindow.ShowMessageBox(Glossary.GetString(Constants.STR_MSGBOX_CANCEL_WHEN_ORG_DELETE),
                                Glossary.GetString(Constants.STR_MSGBOX_TITLE_QUESTION),
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        }
                        if (answer == DialogResult.Yes)
                        {
                            // This is the same lock already held by the enclosing block; Monitor
                            // locks are re-entrant on one thread, so it is acquired again rather
                            // than blocking.
                            lock (FileOperation.Instance.Processor.PCFolderRootSync)      // Lock for serialize importing and backup.
                            {
                                foreach (WorkItemProperties item in originalDeleteItemList)
                                {
                                    Folder f = FileOperation.Instance.Processor.GetFolderAutoJudge(null, item.FilePath);
                                    if (f != null)
                                    {
                                        f.SuspendWatch();
                                    }
                                    // The files are deleted first; then, under the folder's item
                                    // lock, the item is removed from its list and any linked item
                                    // is updated with an empty target path.
                                    FileOperationUtilities.DeleteItemFileSet(item);
                                    if (f != null)
                                    {
                                        lock (f.workItemSync)
                                        {
                                            f.DeleteItem(item, Folder.EventType.Innner);
                                            bool IsChangeFile;
                                            FileOperation.Instance.Processor.UpdateLinkedItemTargetFile(item, string.Empty, out IsChangeFile);
                                        }
                                        f.ResumeWatch();
                                    }
                                }
                            }
                        }
                    }
                }
                // The final state is taken afresh; canceled keeps its loop value when the command
                // was aborted.
                aborted = IsAborted();
                if (aborted == false)
                {
                    canceled = IsCanceled();
                }
            }

            // Imported items are announced even after an abort or cancel, so files already copied
            // are still reported.
            if (importedWorkItems.Count > 0)
            {
                FileOperation.Instance.Processor.NotifyDownloadCommandCompleted(importedWorkItems, DownloadCommandCompleteEventArgs.CommandType.Import, DownloadCommandCompleteEventArgs.AutoSendType.AccordingOptionSetting);
            }
            // The extension list, including any added during the loop, is handed back to the
            // processor.
            FileOperation.Instance.Processor.SetSupportDictationExt(availableExtensions);

            // On abort, progress is not ended and no completion, refresh or auto-send notification
            // is sent; only AfterProcess runs.
            if (!aborted)
            {
                FileOperation.Instance.Processor.NotifyAllWorkItems();

                EndProgress();
                if (erroredWorkItems != null && 0 < erroredWorkItems.Count)
                {
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(CommandType, ResultCode.ImportingItemError, erroredWorkItems);
                }
                else
                {
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(CommandType, ResultCode.Success, erroredWorkItems);
                }

                FileOperation.Instance.Processor.FolderAutoSend(autoSendList);
            }

            AfterProcess(this);
        }

        /// <summary>
        /// Copies one work item into destFolder and registers the result. Success is also returned
        /// when nothing is copied (the copy is skipped as the same file, or the rename prompt is
        /// declined); importedItem then stays null. Exceptions are logged rather than thrown.
        /// </summary>
        private ResultCode ImportDictation(ImportDictationParam param, Folder destFolder, WorkItemProperties workItem, out WorkItemProperties importedItem)
        {
            importedItem = null;
            if (param == null ||
                destFolder == null ||
                workItem == null)
            {
                return ResultCode.NullObjectReference;
            }

            ResultCode result = ResultCode.Unknown;
            try
            {
                FolderReference destPCFolder = null;
                // The folder is resolved to its PC folder reference, which carries the target path
                // and the auto-backup settings.
                FileOperation.Instance.Processor.GetPCFolderReference(out destPCFolder, destFolder, false);
                if (destPCFolder == null)
                {
                    return ResultCode.DestFolderAccessFailure_NotExistsDirectory;
                }

                if (_createTime != DateTime.MinValue)
                {
                    workItem.CreatedDate = _createTime;
                }

                if (_completeTime != DateTime.MinValue)          
                {                                                    
                    workItem.CompletedDate = _completeTime;
                }

                // The per-file steps are reset. With auto backup enabled, processMax becomes 2, so
                // the copy fills the first half of the file's points and the backup fills the
                // second.
                Interlocked.Exchange(ref processMax, 1);
                Interlocked.Exchange(ref processCurrent, 0);
                if (destPCFolder.AutoBackup != null && destPCFolder.AutoBackup.Enabled)
                {
                    Interlocked.Increment(ref processMax);
                }
                if (jobData != null)
                {
                    SetJobData(workItem, jobData);
                }
                // The download date is stamped before the copier is built from the work item.
                workItem.DownloadDate = DateTime.Now;
                // Output settings are applied first because OutputPath is read afterwards and
                // depends on them.
                FileCopyAutoConvert copier = new FileCopyAutoConvert(destPCFolder, workItem);
                copier.displayEncryptDialog += FileCopyAutoConvert_DisplayEncryptDialog;
                copier.UpdateProgress = new FileCopyAutoConvert.ProgressCallback(FileCopyProgress);
                copier.AutoRename = false;
                copier.ConvertFormat = this.audioFormat;
                copier.RenameFormat = param.RenameFormat;
                copier.RenameFormatSeparator = param.RenameFormatSeparator;
                copier.IsImportExportProcess = true;            // Call from import or export operation.
                copier.CopyManagementFile = false;              // Do not copy management file.
                string destPath = copier.OutputPath;
                bool overwite = true;

                bool tmp;
                // When IsSameFile reports a match, its out value decides whether the copy goes
                // ahead; otherwise the copy proceeds.
                if (FileOperation.Instance.Processor.IsSameFile(workItem.FilePath, destPath, destPCFolder, out tmp))
                {
                    overwite = tmp;
                }
                if (overwite)      // Not same name file.
                {
                    // Checking the encryption password can change the output name, so the path is
                    // read again.
                    copier.CheckEncryptPassword();
                    destPath = copier.OutputPath;
                }

                // An existing destination is resolved by the parameter's auto-rename setting or by
                // asking the user. Any answer other than Autorename or Overwrite skips this file.
                if (overwite && File.Exists(destPath))
                {
                    if (param.AutoRename)
                    {
                        copier.AutoRename = true;
                    }
                    else
                    {
                        PromptFileRenameOverwite prompt = new PromptFileRenameOverwite(Path.GetFileName(destPath));
                        ProgressWindow.ShowForm(prompt);
                        if (prompt.SelectedAction == PromptFileRenameOverwite.SelectAction.Autorename)
                        {
                            copier.AutoRename = true;
                        }
                        else if (prompt.SelectedAction == PromptFileRenameOverwite.SelectAction.Overwrite)
                        {
                            copier.AutoRename = false;
                        }
                        else
                        {
                            overwite = false;
                        }
                    }
                    destPath = copier.OutputPath;
                }
                if (overwite == false)
                {
                    return ResultCode.Success;
                }

                WorkItemProperties newItem = null;
                WorkItemProperties oldItem = null;
                // The destination watch is suspended so the copy's own file events are not
                // handled; it is resumed after the try block, even if an exception was thrown.
                destFolder.SuspendWatch();
                // oldItem is the item the copy replaced, if there was one; it is removed from the
                // folder list below.
                result = copier.Execute(true, out newItem, out oldItem);
                // The copy step is complete, so later progress starts from the second step, if
                // there is one.
                Interlocked.Increment(ref processCurrent);
                if (result == ResultCode.Success)
                {
                    FileOperation.Instance.Processor.OperationLog.ItemImported(workItem, destFolder);
                    FileCopyAutoConvert.EncryptType encryptType;
                    string password;
                    // The encryption is logged only when the new item is encrypted and the copier
                    // reports the encryption type and password; a manual encryption is logged with
                    // its password.
                    if (newItem.IsEncrypted && copier.IsEncrypted(out encryptType, out password))
                    {
                        WorkItemProperties encryptedWorkitem = new WorkItemProperties(WorkItemKind.Dictation);
                        encryptedWorkitem.FileName = copier.EncryptedFileName;
                        FileOperation.Instance.Processor.OperationLog.ItemEncrypted(encryptedWorkitem);
                        if (encryptType == FileCopyAutoConvert.EncryptType.Manual)
                        {
                            FileOperation.Instance.Processor.OperationLog.ManualEncrypted(newItem.FileName, password);
                        }
                    }
                    // A rename is logged when the base names differ, ignoring case and extension.
                    if (Path.GetFileNameWithoutExtension(workItem.FileName).ToLower() != Path.GetFileNameWithoutExtension(newItem.FileName).ToLower())
                    {
                        WorkItemProperties renamedWorkitem = new WorkItemProperties(WorkItemKind.Dictation);
                        renamedWorkitem.FileName = copier.EncryptedFileName;
                        FileOperation.Instance.Processor.OperationLog.ItemRenamed(renamedWorkitem, newItem.FileName);
                    }

                    // Edit Job History
                    EditJobHistory history = new EditJobHistory();
                    history.Category = EditJobHistory.HistoryKind.USER;
                    history.Kind = EditJobHistory.JobKind.OCA_IMPORT;
                    history.EditDate = DateTime.Now;
                    history.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
                    history.AdditionalValue = destPath;
                    // Items without a history get a new queue, so the import entry is never lost.
                    if (newItem.EditHistory == null)
                    {
                        newItem.EditHistory = new Queue<EditJobHistory>();
                    }
                    newItem.EditHistory.Enqueue(history);

                    // The link and VR document fields are cleared on the item and written to its
                    // management file. The file is locked around the load and save, and if loading
                    // fails nothing is saved.
                    newItem.LinkFilePath = String.Empty;
                    newItem.VRWorkDoc = String.Empty;
                    DictationXML xml = new DictationXML(destPath, newItem.ObjectKind);
                    xml.Lock();
                    if (xml.LoadFromManageFile())
                    {
                        xml.LinkFilePath = newItem.LinkFilePath;
                        xml.VRWorkDoc = newItem.LinkFilePath;
                        xml.EditHistory = newItem.EditHistory;
                        xml.ValidateDictationXML("ImportDictation");
                        xml.Save(newItem);
                    }
                    xml.Unlock();

                    try
                    {
                        // The read-only attribute follows IsLocked. Any failure in setting it is
                        // ignored, so it cannot stop the import.
                        FileAttributes fileAttributes = File.GetAttributes(newItem.FilePath);
                        if (newItem.IsLocked)
                        {
                            fileAttributes |= FileAttributes.ReadOnly;
                        }
                        else
                        {
                            fileAttributes &= ~FileAttributes.ReadOnly;
                        }
                        File.SetAttributes(newItem.FilePath, fileAttributes);
                    }
                    catch (Exception) { }

                    if (!IsAborted() && !IsCanceled())
                    {
                        // Backup runs only when the command is still active. It reports through
                        // FileCopyProgress as the second step.
                        if (destPCFolder.AutoBackup != null && destPCFolder.AutoBackup.Enabled)   // Auto backup
                        {
                            FileOperationUtilities.BackupItem(destFolder, newItem, null, false, null, new FileCopyAutoConvert.ProgressCallback(FileCopyProgress));
                            Interlocked.Increment(ref processCurrent);
                        }
                    }
                    // The replaced item is removed and the new one added under the folder's item
                    // lock.
                    lock (destFolder.workItemSync)
                    {
                        if (oldItem != null)
                        {
                            destFolder.DeleteItem(oldItem, Folder.EventType.Innner);
                        }
                        destFolder.AddItem(newItem, Folder.EventType.Innner);
                    }

                    if (!IsAborted() && !IsCanceled())
                    {
                        WorkItemProperties importItem = newItem;
                        bool existFolder = false;
                        // Files are grouped by destination path. For example, two files imported
                        // into the same folder produce one entry holding both paths.
                        foreach (AutoSendParam p in autoSendList)
                        {
                            if (p.Folder.TargetPath.PathIs == destPCFolder.TargetPath.PathIs)
                            {
                                p.FileList.Add(importItem.FilePath);
                                existFolder = true;
                                break;
                            }
                        }
                        if (!existFolder)
                        {
                            AutoSendParam p = new AutoSendParam();
                            p.Folder = destPCFolder;
                            p.FileList.Add(importItem.FilePath);
                            autoSendList.Add(p);
                        }
                        // importedItem is set only here, so the caller sees a result only for
                        // items that were copied while the command was still active.
                        importedItem = importItem;
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception, result keeps its last value: Unknown if the copy never ran,
                // or the copy's code if a later step threw.
                Logging.Error(className, "ImportDictation", string.Empty, ex);
            }
            destFolder.ResumeWatch();
            // The result code is logged under this method's name before it is returned.
            Logging.FailedError(result, className, "ImportDictation", result.ToString());
            return result;
        }

        /// <summary>
        /// Overwrites the item's fields with the job data wherever they differ. Priority status and
        /// level are always taken from the job data, while author, worktype and notes are taken
        /// only when non-empty. Returns false if any step throws, and fields changed before the
        /// failure stay changed.
        /// </summary>
        private bool SetJobData(WorkItemProperties workItem, JobData? jobData)
        {
            try
            {
                DssPriorityStatus? priorityStatus = jobData?.PriorityStatus;
                DssPriorityStatus status = workItem.PriorityStatus;
                if (priorityStatus != status)
                {
                    workItem.PriorityStatus = jobData.Value.PriorityStatus;
                }

                int? priorityLevel = jobData?.PriorityLevel;
                // The stored level is converted to int so it can be compared with the nullable job
                // value.
                int level = (int)workItem.PriorityLevel;
                if (priorityLevel != level)
                {
                    workItem.PriorityLevel = jobData.Value.PriorityLevel;
                }

                if (string.IsNullOrEmpty(jobData?.AuthorID) == false && jobData?.AuthorID != workItem.AuthorID)
                {
                    workItem.AuthorID = jobData?.AuthorID;
                }

                if (string.IsNullOrEmpty(jobData?.WorkTypeID) == false && jobData?.WorkTypeID != workItem.WorkTypeID)
                {
                    workItem.WorkTypeID = jobData?.WorkTypeID;
                }

                // Option items are replaced as a whole by a new queue when PlayerUtil.Compare
                // finds them different from the item's current array.
                if (jobData?.OptionItems != null && !PlayerUtil.Compare(jobData?.OptionItems, workItem?.OptionItemData?.ToArray()))
                {
                    workItem.OptionItemData = new Queue<DssOptionItem>(jobData?.OptionItems);
                }

                if (String.IsNullOrEmpty(jobData?.Notes) == false && jobData?.Notes != workItem.Notes)
                {
                    workItem.Notes = jobData?.Notes;
                }

                return true;
            }
            catch (Exception ex)
            {
                Logging.Error(className, "SetJobData", "Set job data failed.", ex);
                return false;
            }
        }

        /// <summary>
        /// Copier callback: it folds the finished files, finished steps and the current step's
        /// progress into one value in file-times-100 units. For example, with currentItem 1,
        /// processCurrent 1, processMax 2 and progress 50, the value is 100 + 50 + 25 = 175. It
        /// returns true while the command is aborted or canceled.
        /// </summary>
        internal bool FileCopyProgress(int progress)
        {
            long curItem = Interlocked.Read(ref this.currentItem);

            long prev = Interlocked.Read(ref this.progresCurrent);
            long max = Interlocked.Read(ref this.processMax);
            long cur = Interlocked.Read(ref this.processCurrent);
            long newCur = curItem * 100 + (100 * cur) / max + progress / max;
            // Progress is published only when the value changes, which keeps repeated callbacks
            // from flooding the window.
            if (prev != newCur)
            {
                Interlocked.Exchange(ref this.progresCurrent, newCur);
                UpdateProgressNotify();
            }

            if (IsAborted() || IsCanceled())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the shared ProgressWindow flags for a video conference recording import before the
        /// worker thread starts, and leaves the cancel caption unchanged.
        /// </summary>
        protected override void ProcessBeforeThreadStart()
        {
            ProgressWindow.VideoConferenceRecording = videoConferenceRecording;
            ProgressWindow.VcrIsCancelEnable = false;                                   //do no cancel export during import.
            ProgressWindow.VcrIsChangeCancelCaption = false;
        }
    }
}
