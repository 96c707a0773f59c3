/*
 * Copies or moves dictation files dropped onto a folder as a background command, choosing per file
 * between a copy into a PC folder, a device copy, and a device copy over a remote VPN session.
 * ThreadFunc validates the parameters, filters the drop list, may ask for a replacement status for
 * finished items, then walks each file under the processor's PC folder root lock and hands it to
 * one of three copy methods. Those methods share the Interlocked progress counters, the error list
 * and the target item list, and report byte progress through FileCopyProgress, which also tells
 * the copy to stop on abort or cancel. After the loop it sends completion, change and auto-send
 * notifications and re-sorts the copied items by status.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DSS.DictationLib;
using DSS.CFAWrapperLib;
using DSS.CommonGUILib;
using DSS.FileOperationLib.CommandParams;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using OptionManagement;
using DSS.PlayerLib;
using DSS.DssFormat;
using DSS.WorkflowLib;
using System.Threading;
using DSS.DictationXMLLib;

namespace DSS.FileOperationLib.CommandProc
{
    /// <summary>
    /// ファイルコピーコマンド処理
    /// </summary>
    internal sealed class CopyDictationCommand : CommandBase
    {
        #region - private field -

        /// <summary>
        /// Class name used as the source tag for every log call and as the worker thread's name
        /// when it has none.
        /// </summary>
        private const string className = "CopyDictationCommand";
        private const bool NonVPN = false;

        /// <summary>
        /// Number of files finished in this run; each copy method increments it once at its end,
        /// and FileCopyProgress multiplies it by 100 as the base of the overall position.
        /// processCurrent and processMax below give the phase within one file (copy, then optional
        /// conversion), progresMax is the file count times 100, and progresCurrent the combined
        /// position.
        /// </summary>
        private Int64 currentItem;
        // 通常時の進捗
        private Int64 processCurrent;
        // 単一時の変換が行われる際に使用するプロパティ
        private Int64 processMax = 1;
        // 単一時の変換が行われる際に使用するプロパティ

        private Int64 progresMax;
        // 複数の合計サイズ
        private Int64 progresCurrent;	// 複数の合計進捗

        /// <summary>
        /// Caption for the progress window, set once per run from the glossary depending on whether
        /// the effect is copy or move.
        /// </summary>
        private string progressCaption = string.Empty;
        /// <summary>
        /// Name of the file being processed, set by each copy method before it first refreshes
        /// progress so UpdateProgressNotify can show it.
        /// </summary>
        private string fileName = "";
        /// <summary>
        /// 自動送信の時にわざわざ選択したファイルをすべて読ませることがないように、一回読んだら、その時読んだフォルダに情報を取り、上書きすると決める。
        /// </summary>
        private List<AutoSendParam> autoSendList = new List<AutoSendParam>();
        /// <summary>
        /// Process and status picked in the finished-item dialog; the cast of -1 is a sentinel for
        /// no choice, and CopyFileForPCRoot applies them only when both differ from -1.
        /// </summary>
        private DictationProcess changeProcess = (DictationProcess) (-1);
        private DictationStatus changeStatus = (DictationStatus) (-1);
        #endregion - private field -

        #region - internal methods -

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="started">処理開始日時</param>
        internal CopyDictationCommand(DateTime started)
            : base(AsyncCommand.FileDrop, started, new TimeSpan(0, 0, 0, 1))
        {
            // The base receives AsyncCommand.FileDrop as the command kind together with the start
            // time and a one-second TimeSpan.
            Logging.Debug(className, "Constructor", Logging.Args(started));
        }

        /// <summary>
        /// Same as the FileDrop constructor but passes the caller's AsyncCommand kind to the base
        /// unchanged.
        /// </summary>
        internal CopyDictationCommand(DateTime started, AsyncCommand command)
            : base(command, started, new TimeSpan(0, 0, 0, 1))
        {
            Logging.Debug(className, "Constructor", Logging.Args(started, command));
        }

        #endregion - internal methods -

        #region - delegate methods -

        /// <summary>
        /// 進捗更新した際の通知
        /// UpdateProgressNotifyを継承し、ファイルコピー用に動作させる
        /// </summary>
        public sealed override void UpdateProgressNotify()
        {
            long readProgres = 0;
            // Both counters are read atomically because FileCopyProgress writes them through
            // Interlocked; progresMax is the file count times 100.
            long allProgres = Interlocked.Read(ref this.progresMax);
            long currentProgres = Interlocked.Read(ref this.progresCurrent);
            // Guards the division when no file has been counted; the percentage then stays 0.
            if(0 < allProgres)
            {
                // Computed in doubles and truncated: with 3 files progresMax is 300, and a
                // progresCurrent of 150 gives 150 / 300 * 100 = 50.
                readProgres = (long)((double)currentProgres / (double)allProgres * 100);
            }
            // Pushes the whole-run percentage and the current file name to the progress display.
            SetProgress((int)readProgres, fileName, null, 0);
           
        }
        /// <summary>
        /// ファイルコピー(WCFを使わないネットワーク経由)時の進捗更新処理
        /// </summary>
        /// <param name="progress">進捗(1ファイル分のコピーに対する進捗の割合。0..100の値)</param>
        /// <returns>中断・キャンセル指示が出ていればtrue、それ以外はfalse</returns>
        internal bool FileCopyProgress(int progress)
        {
            // Despite their names, readprocessMax holds progresCurrent and readprogresMax holds
            // processMax; the formula and the comparison below use them that way.
            long readcurrentItem = Interlocked.Read(ref this.currentItem); ;
            long readprocessMax = Interlocked.Read(ref this.progresCurrent);
            long readprocessCurrent = Interlocked.Read(ref this.processCurrent);
            long readprogresMax = Interlocked.Read(ref this.processMax);
            // Position = finished files × 100, plus the current phase's share: progress divided by
            // processMax, plus 100 × processCurrent / processMax, all in integer division. With 2
            // files done, auto conversion on (processMax 2) and the conversion phase
            // (processCurrent 1) at 40%: 200 + 20 + 50 = 270.
            long newProgres = readcurrentItem * 1 * 100 +
                progress / readprogresMax +
                100 * readprocessCurrent / readprogresMax;
            // Writes and repaints only when the position changed, so repeated callbacks with the
            // same value cause no redraw.
            if (readprocessMax != newProgres)
            {
                Interlocked.Exchange(ref this.progresCurrent, newProgres);
                this.UpdateProgressNotify();
            }

            // 中断・キャンセル指示がでていれば、trueを返す。
            if (this.IsAborted() || this.IsCanceled())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Adapter for FileCopyWithProgress.Copy and Move that turns byte counts into a 0..100
        /// percentage; a total of 0 reports 0, and a true return means the copy should stop.
        /// </summary>
        private bool FileCopyProgress2(long copySize, long totalSize)
        {
            int progress = 0;
            if (totalSize != 0) progress = (int)(copySize * 100 / totalSize);
            return FileCopyProgress(progress);
        }
        /// <summary>
        /// ファイルコピー(ネットワーク経由、VPN)時の進捗更新処理
        /// </summary>
        /// <returns>原則として変化無し。ただし、途中停止するとき停止扱いにする</returns>
        private uint FileCopyProgress_VPN(ulong totalSize, ulong copySize, uint userParam)
        {
            // ファイルコピーの進捗を更新する
            // このスレッドで進捗更新し、UIスレッドで描く
            int progress = 0;
            // Same percentage rule as FileCopyProgress2; with 250 of 1000 bytes copied this passes
            // 25.
            if (totalSize != 0) progress = (int)(copySize * 100 / totalSize);
            // Maps FileCopyProgress's bool onto the callback's uint: 0 lets the copy continue, 1
            // is returned when abort or cancel has been requested.
            if (!FileCopyProgress(progress))
                return 0;
            else
                return 1;
        }

        /// <summary>
        /// スレッド関数
        /// </summary>
        /// <param name="param">引数(CopyParam)</param>
        public sealed override void ThreadFunc(object param)
        {
            // An existing thread name is left untouched.
            if (System.Threading.Thread.CurrentThread.Name == null)
                // スレッドに名前を付与する.
                System.Threading.Thread.CurrentThread.Name = className;

            Logging.Info(className, "ThreadFunc", Logging.Args(param));

            // A parameter of any other type becomes null and is rejected by the check below.
            CopyDictationParam copyParam = param as CopyDictationParam;

            // Both flags are refreshed inside the loop and once more after it; after the loop
            // isAbort alone decides whether completion notifications are sent.
            bool isAbort = false;
            bool isCancel = false;

            // errorItems collects per-file failures for the completion notice, targetItemArray
            // collects copied items for the status re-sort, userDictationAddProperties holds
            // copies whose source had no cached dictation reference, and changedItems records
            // moves for the change notice.
            List<ERROR_WORKITEM> errorItems = new List<ERROR_WORKITEM>();
            List<WorkItemProperties> targetItemArray = null;
            List<WorkItemProperties> userDictationAddProperties = new List<WorkItemProperties>();
            List<ChangedFile> changedItems = new List<ChangedFile>();

            // Missing parameters, a missing destination or an empty source list end the command at
            // once: progress is closed and AfterProcess runs, but no completion notification is
            // sent.
            if((copyParam == null) ||
                (copyParam.DestFolder == null) ||
                (copyParam.SourceFileList == null) ||
                (copyParam.SourceFileList.Count == 0))
            {
                Logging.Warn(className, "ThreadFunc", ResultCode.INVALIDARGUMENT.ToString());
                this.EndProgress();
                this.AfterProcess(this);
                return;
            }

            // 操作種別(コピー/移動)によって、プログレスバーのタイトルを変更する
            this.progressCaption = Glossary.GetString(
                (copyParam.CopyEffect == CopyEffect.EFFECT_COPY) ? (int)GUIDictionary.DCmRS_CopingFile : (int)GUIDictionary.DCmRS_MovingFile);
            ProgressWindow.CustomCaption = this.progressCaption;

            // Progress is closed here and restarted only after the finished-item status dialog,
            // which GetChangeProcessStatusFromFinished may show, has been answered.
            this.EndProgress();
            Thread.Sleep(200);
            // The lists are recreated here, so each run starts from empty collections.
            targetItemArray = new List<WorkItemProperties>();
            userDictationAddProperties = new List<WorkItemProperties>();
            changedItems = new List<ChangedFile>();
            List<string> availablefilelist;
            // Narrows the dropped paths to those the processor accepts for this destination and
            // effect; only these are closed, validated and copied.
            FileOperation.Instance.Processor.GetAvailableDropFiles(copyParam.DestFolder, copyParam.SourceFileList, copyParam.CopyEffect, out availablefilelist);
            // With no usable file the loop is skipped and the command still reports SUCCESS below
            // with an empty error list.
            if (0 != availablefilelist.Count)
            {
                // 100 progress units per file; with 4 files the bar runs to 400.
                Interlocked.Exchange(ref this.progresMax, availablefilelist.Count * 100);
                // When the destination converts audio automatically each file has two phases, copy
                // then conversion, so FileCopyProgress splits each file's 100 units by a
                // processMax of 2.
                if (copyParam.DestFolder.AutoConversion != null && copyParam.DestFolder.AutoConversion.Enabled && copyParam.DestFolder.AutoConversion.Format != AudioFormat.NO_CONVERTSION)
                {
                    Interlocked.Exchange(ref this.processMax, 2);
                }
                ModuleType moduleType = FileOperation.Instance.Processor.MyModuleType;
                FolderReference newFolderRef = null;
                // Stays NONE for any effect other than copy or move, which skips the per-item
                // validation in the loop.
                MainCommand mainCommand = MainCommand.NONE;
                switch (copyParam.CopyEffect)
                {
                    case CopyEffect.EFFECT_COPY: mainCommand = MainCommand.WORKITEM_COPY_FINISHED; break;
                    case CopyEffect.EFFECT_MOVE: mainCommand = MainCommand.WORKITEM_MOVE_FINISHED; break;
                    default: break;
                }

                // 移動の時のみ実行する開始前のメディアのプレイヤーをクローズする
                if (copyParam.CopyEffect == CopyEffect.EFFECT_MOVE)
                {
                    // For a move every available source is closed in all players before any file
                    // is touched.
                    foreach (string srcFile in availablefilelist)
                    {
                        Player.CloseDictationWithAllPlayer(srcFile);
                    }
                }

                // 完了済みアイテムの場合、変更するステータスを選択させる
                if (GetChangeProcessStatusFromFinished(copyParam, ref this.changeProcess, ref this.changeStatus) == ResultCode.USERCANCELED)
                {
                    // A cancel in the status dialog calls Cancele and skips the copy loop
                    // entirely; FAILED (not applicable) and SUCCESS both continue to the copy.
                    Cancele();
                }
                else
                {
                    this.RestartProgress();

                    // The whole per-file loop holds the processor's PC folder root lock, so every
                    // copy, prompt and progress callback below runs while it is held.
                    lock (FileOperation.Instance.Processor.PCFolderRootSync)
                    {
                        foreach (string srcFile in availablefilelist)
                        {
                            // Abort and cancel are checked between files here; a file already
                            // being copied is stopped through the progress callback instead.
                            isAbort = IsAborted();
                            isCancel = IsCanceled();
                            if (isAbort || isCancel)
                            {
                                break;
                            }
                            // Each file starts in its first phase; CopyFileForPCRoot raises
                            // processCurrent to 1 before auto conversion.
                            Interlocked.Exchange(ref this.processCurrent, 0);

                            // Either the source folder or the cached dictation reference may be
                            // null; a null dictationRef later marks a copied item for the user
                            // dictation notice.
                            Folder srcDirFolder = FileOperation.Instance.Processor.GetFolderFromPath(Path.GetDirectoryName(srcFile));
                            DictationReference dictationRef;
                            FileOperation.Instance.Processor.GetDictationReferenceFromCache(srcFile, out dictationRef);
                            if (srcDirFolder != null)
                            {
                                // newFolderRef is refreshed only when the source directory maps to
                                // a known folder.
                                FileOperation.Instance.Processor.CreateFolderReference(out newFolderRef, srcDirFolder);
                            }
                            if (mainCommand == MainCommand.WORKITEM_COPY_FINISHED || mainCommand == MainCommand.WORKITEM_MOVE_FINISHED)
                            {
                                WorkItemProperties changeItem = null;
                                // Checks whether the item may be copied or moved to the
                                // destination and may return a process and status to apply first;
                                // USERCANCELED skips the file without an error entry, while any
                                // other non-success result is recorded as an error and the file is
                                // skipped.
                                ResultCode validResult = this.IsValidateExecuteWorkItemProperties(dictationRef, out changeItem, newFolderRef, mainCommand, moduleType);
                                if (validResult == ResultCode.USERCANCELED)
                                {
                                    continue;
                                }
                                if (validResult != ResultCode.SUCCESS)
                                {
                                    ERROR_WORKITEM validErrItem;
                                    validErrItem.code = validResult;
                                    validErrItem.item = dictationRef;
                                    validErrItem.strFolderName = "";
                                    errorItems.Add(validErrItem);
                                    continue;
                                }
                                // The source item's process and status are changed before its file
                                // is copied.
                                if (dictationRef != null && changeItem != null)
                                {
                                    CommandSpecification specification;
                                    FileOperation.Instance.Processor.ChangeDictationProcessStatus(dictationRef, changeItem.DictationProcess, changeItem.DictationStatus, out specification);
                                }
                            }

                            // Files that fail the header check are skipped without an error entry
                            // and without incrementing currentItem.
                            if (this.IsValidFile(copyParam.DestFolder.FolderType, srcFile))
                            {
                                // A destination whose target path is a device folder gets a device
                                // copy, the VPN variant when the remote session is in VPN mode;
                                // every other destination gets a PC folder copy.
                                if (copyParam.DestFolder.TargetPath != null && FileOperation.Instance.Processor.IsDeviceFolder(copyParam.DestFolder.TargetPath.PathIs))
                                {
                                    if (RemoteSession.IsVpnMode)//リモートVPN経由デバイスコピー
                                    {
                                        this.CopyFileForDevice_VPN(copyParam, srcFile, errorItems, ref targetItemArray);
                                    }
                                    else//ネットワーク経由デバイスコピー
                                    {
                                        this.CopyFileForDevice(copyParam, srcFile, errorItems, ref targetItemArray);
                                    }

                                }
                                else
                                {
                                    WorkItemProperties item; 
                                    // Only a true return feeds the two notification lists; item
                                    // stays null when no copy took place, such as when a same-name
                                    // prompt is dismissed.
                                    if (this.CopyFileForPCRoot(copyParam, srcFile, errorItems, ref targetItemArray, out item))
                                    {
                                        if (dictationRef == null && item != null)
                                        {
                                            // Items without a cached dictation reference are
                                            // reported after the loop as newly added user
                                            // dictations.
                                            userDictationAddProperties.Add(item);
                                        }
                                        // 移動の場合は変更通知の対象に追加する
                                        if (copyParam.CopyEffect == CopyEffect.EFFECT_MOVE)
                                        {
                                            ChangedFile changeFile = new ChangedFile(srcFile, item);
                                            changedItems.Add(changeFile);
                                        }

                                    }
                                }
                            }
                        }
                        #region - 後続処理(PC内ローカルルート・Device) -

                        // Re-checked after the loop, including the break case; cancel is read only
                        // when not aborted, so an abort leaves isCancel at its last loop value.
                        isAbort = IsAborted();

                        if (!isAbort)
                        {
                            isCancel = IsCanceled();
                        }

                        #endregion - 後続処理(PC内ローカルルート・Device) -
                    }
                }
            }
            // Sent whether or not the run was aborted.
            if (userDictationAddProperties.Count > 0)
            {
                // ユーザー辞書を追加した通知を行う。
                FileOperation.Instance.Processor.NotifyDownloadCommandCompleted(userDictationAddProperties, DownloadCommandCompleteEventArgs.CommandType.Copy, DownloadCommandCompleteEventArgs.AutoSendType.AccordingOptionSetting);
            }

            // Always called, with CommandType.Move; for a copy the list stays empty.
            FileOperation.Instance.NotifyChangeCompleted(changedItems, ChangeCompletedEventArgs.CommandType.Move);

            // On abort the completion notice, auto-send and re-sort are skipped and only
            // AfterProcess runs.
            if (!isAbort)
            {
                FileOperation.Instance.Processor.NotifyAllWorkItems();

                this.EndProgress();

                // Any recorded error turns the overall result into WARNING_FAILED_COPYFILE; the
                // same error list is passed in both cases.
                if (null!=errorItems && 0 < errorItems.Count)
                {
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(CommandType, ResultCode.WARNING_FAILED_COPYFILE, errorItems);
                }
                else 
                {
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(CommandType, ResultCode.SUCCESS, errorItems);
                }
                // Auto-send runs after the completion notice with the single AutoSendParam built
                // by CopyFileForPCRoot; device copies add nothing to it.
                FileOperation.Instance.Processor.FolderAutoSend(autoSendList);
                // 不正な物を消す
                FileOperationUtilities.RemoveInvalidItem(ref targetItemArray);
                // After invalid entries are dropped, the remaining copied items are re-sorted by
                // status under the destination folder's ID.
                if (targetItemArray.Count != 0)
                {
                    FileOperation.Instance.Processor.MoveDictationArrayOnStatusChanged(copyParam.DestFolder.IDString, targetItemArray, true);
                }

             
            }
            // Runs on every path that gets past the parameter check, aborted or not.
            this.AfterProcess(this);
        }

        #endregion - delegate methods -

        #region - private methods -
        /// <summary>
        /// ファイルの有効性をチェックする
        /// </summary>
        /// <param name="dstType">コピー先フォルダのタイプ</param>
        /// <param name="strPath">パス</param>
        /// <returns>有効性を表すbool型</returns>
        private bool IsValidFile(FolderType dstType, string strPath)
        {
            // Document folders accept any file, and a SentItem destination accepts any file in the
            // transcription module; every other case falls through to the DSS header check.
            switch (dstType)
            {
                case FolderType.DocumentTray:
                case FolderType.DocumentOutBox:
                case FolderType.DocumentFinished:
                case FolderType.DocumentEMail:
                case FolderType.DocumentFTP:
                    // 文書関係のフォルダはヘッダのチェック対象外
                    return true;
                case FolderType.SentItem:
                    if (FileOperation.Instance.Processor.MyModuleType == ModuleType.TranscriptionModule)
                    {
                        return true;
                    }
                    break;
                default:
                    break;
            }

            // フォルダのタイプがデバイスなのかどうかの判定
            bool NowDevice = FileOperation.Instance.Processor.IsDeviceFolder(strPath) && RemoteSession.IsVpnMode;
            // The header is read in device mode only when the path is a device folder and a VPN
            // session is active.
            DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(strPath, NowDevice);

            // Rejects unreadable headers and files that are NoComment and unencrypted at once; an
            // encrypted NoComment file still passes.
            if ((headerControl == null) ||
                ((headerControl.FileFormat == DssFileFormat.NoComment) && (headerControl.EncryptionStatus == DssEncryptStatus.NoEncrypt)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// PC内ローカル(Standard/OPTION物理デバイスコピー不可)
        /// </summary>
        /// <param name="copyParam">オプション設定値を含んだコピーパラメータ</param>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="errorItems">エラーとなったアイテムを溜める</param>
        /// <param name="targetItemArray">操作した共有オブジェクト(WorkItemProperties)を溜める</param>
        /// <returns></returns>
        private bool CopyFileForPCRoot(CopyDictationParam copyParam, string filePath, List<ERROR_WORKITEM> errorItems, ref List<WorkItemProperties> targetItemArray, out WorkItemProperties newItem)
        {
            // Returns false when the destination folder is missing or inaccessible, when routing
            // to Finished is cancelled, or when no decrypt password is obtained; these returns
            // leave currentItem unchanged. Every other outcome, including a failed copy or a
            // skipped same-name file, counts the file and returns true.
            Logging.Debug(className, "CopyFileForPCRoot", Logging.Args(copyParam, filePath, errorItems));
            newItem = null;

            WorkItemProperties overwriteItem = null;

            Folder copyDestFolder = FileOperation.Instance.Processor.GetFolder(copyParam.DestFolder.IDString);
            // Both checks run before any watch is suspended, so these early returns need no
            // ResumeWatch.
            if ((copyDestFolder == null) || (copyDestFolder.WorkItems == null))
            {
                Logging.Error(className, "CopyFileForPCRoot", "Get dest folder:" + Logging.Str(copyParam.DestFolder.IDString));
                return false;
            }
            if (!CheckFolderAccess(copyDestFolder.TargetPath))
            {
                return false;
            }
            // The destination's watch stays suspended during the copy and is resumed on every
            // later return.
            copyDestFolder.SuspendWatch();

            fileName = Path.GetFileName(filePath);
            this.UpdateProgressNotify();
            // The source item is looked up in three steps: the source folder's cache, then the
            // management file next to the file, then a new item built from the file itself.
            Folder srcFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(null, filePath);
            if (srcFolder != null)
            {
                srcFolder.SuspendWatch();
                overwriteItem = FileOperationProcessor.GetWorkItemPropertiesFromCache(srcFolder, filePath);

            }
            //起動時未取り込みの為、ファイル作成イベントからここまでの時間で読込んでいない。
            //したがってここまで来て取得できないときはここで取得する
            if (overwriteItem == null && File.Exists(DictationXML.GetManagementFileName(filePath)))
            {
                // An item built from the management file gets its folder and file name from the
                // actual path.
                FileOperationProcessor.MakeNewWorkItemPropertyFromManageInfo(filePath, copyDestFolder.TargetType, out overwriteItem);
                if (overwriteItem != null)
                {
                    overwriteItem.FolderPath = Path.GetDirectoryName(filePath);
                    overwriteItem.FileName = Path.GetFileName(filePath);
                }
            }
            if (overwriteItem == null)
            {
                //srcFolder=UserFolder 又は フォルダがnullのとき
                List<string> author = new List<string>();
                // The list passed here holds only the upper-cased extension including the dot,
                // e.g. ".wav" becomes ".WAV".
                author.Add(Path.GetExtension(filePath).ToUpper());
                FileOperationProcessor.MakeNewWorkItemPropertyFromOriginalFile(filePath, copyDestFolder.TargetType, author, false, out overwriteItem);
            }

            // If all three steps give null nothing is copied, yet the file is still counted and
            // true returned.
            if (null != overwriteItem)
            {
                // Only logged; the copy still goes ahead.
                if (overwriteItem.IsAdaptationData)
                {
                    Logging.Error(className, "CopyFileForPCRoot", "Adaptationデータは想定していない");
                }
                // Stamps the copy time on the source item before it is handed to
                // FileCopyAutoConvert.
                overwriteItem.DownloadDate = DateTime.Now;

                // FileCopyAutoConvert型のデータを生成
                FileCopyAutoConvert copyInfo = new FileCopyAutoConvert(copyParam.DestFolder, overwriteItem);
                // Wires the encryption dialog and the progress callback; ConvertFormat
                // NO_CONVERTSION keeps this step a plain copy, and any conversion happens later in
                // ConvertItem.
                copyInfo.displayEncryptDialog += new FileCopyAutoConvert.DisplayEnprypDialogEventHandler(this.FileCopyAutoConvert_DisplayEncryptDialog);
                copyInfo.UpdateProgress = this.FileCopyProgress;
                copyInfo.ConvertFormat = AudioFormat.NO_CONVERTSION;
                // 暗号化パスワードのチェック
                copyInfo.CheckEncryptPassword();

                // OutputPath is first read with AutoRename off, which gives the plain target path
                // used for the same-name check.
                copyInfo.AutoRename = false;
                string strOutputPath = copyInfo.OutputPath;

                bool isRename = true;

                // 同名ファイル判定処理
                if (File.Exists(strOutputPath))
                {
                    // copyParam.AutoRename renames without asking; otherwise the prompt decides:
                    // RENAME or OVERWRITE continue, any other answer skips the file.
                    if (copyParam.AutoRename)
                    {
                        copyInfo.AutoRename = true;
                    }
                    else
                    {
                        PromptFileRenameOverwite prompt = new PromptFileRenameOverwite(Path.GetFileName(strOutputPath));
                        ProgressWindow.ShowForm(prompt);
                        if (prompt.SelectedAction == PromptFileRenameOverwite.SelectAction.RENAME)
                        {
                            copyInfo.AutoRename = true;
                        }
                        else if (prompt.SelectedAction == PromptFileRenameOverwite.SelectAction.OVERWRITE)
                        {
                            copyInfo.AutoRename = false;
                        }
                        else
                        {
                            isRename = false;
                        }
                    }

                    // 出力パスを再取得する
                    strOutputPath = copyInfo.OutputPath;

                }
                if (isRename == true)
                {
                    // 文書からの完了へのコピー
                    if (copyParam.DestFolder != null && copyParam.DestFolder.FolderType == FolderType.Finished)
                    {
                        // When the destination is Finished the item is routed first; a cancel
                        // there resumes both watches and ends this file with false.
                        ResultCode retRouting = FileOperation.Instance.Processor.MoveLinkDocumentForRouting(ref overwriteItem, "");
                        if (retRouting == ResultCode.USERCANCELED)
                        {
                            copyDestFolder.ResumeWatch();
                            if (srcFolder != null)
                                srcFolder.ResumeWatch();
                            return false;
                        }

                    }

                    // Set once a decrypt password is attached to copyInfo; a successful copy then
                    // forces Finished/Finished.
                    bool isDecryptSet = false;
                    // パスワードを取得する（自分送信済み、他者返信を対象）
                    if ((copyParam.DestFolder != null) && (srcFolder != null) && (true == overwriteItem.IsEncrypted))
                    {

                        // The password search runs only for encrypted items going to MyDocument or
                        // SentItem from a DocumentEMail or DocumentFTP folder.
                        if ((copyParam.DestFolder.FolderType == FolderType.MyDocument) || (copyParam.DestFolder.FolderType == FolderType.SentItem))
                        {
                            if ((srcFolder.MyFolderType == FolderType.DocumentEMail) || (srcFolder.MyFolderType == FolderType.DocumentFTP))
                            {

                                // 初期化
                                DssHeaderResult ret = DssHeaderResult.Error;
                                // Each candidate below is tried only if the previous one did not
                                // pass DecryptTest and only if it is non-empty: the linked file's
                                // folder password, the destination folder password, then the
                                // item's reply password.
                                string key = "";
                                string pass;

                                // フォルダより、入力フォルダのパスワードを取得
                                if (string.IsNullOrEmpty(overwriteItem.LinkFilePath) == false)
                                {
                                    pass = null;
                                    FileOperation.Instance.Processor.GetDecryptPasswordFromFolder(Path.GetDirectoryName(overwriteItem.LinkFilePath), out pass);
                                    if (string.IsNullOrEmpty(pass) == false)
                                    {
                                        key = pass;
                                        ret = DssCryptMulti.DecryptTest(filePath, key, false);
                                    }
                                }

                                // 上記処理でパスワードが判明しない場合、出力フォルダよりパスワードを取得
                                if (ret != DssHeaderResult.Success)
                                {
                                    pass = null;
                                    FileOperation.Instance.Processor.GetDecryptPasswordFromFolder(copyParam.DestFolder.TargetPath.PathIs, out pass);
                                    if (string.IsNullOrEmpty(pass) == false)
                                    {
                                        key = pass;
                                        ret = DssCryptMulti.DecryptTest(filePath, key, false);
                                    }
                                }

                                // 上記処理でパスワードが判明しない場合、
                                // workItemのReplyEncryption.Passwordよりパスワードを取得
                                if (ret != DssHeaderResult.Success)
                                {
                                    string repPass = null;
                                    if (overwriteItem.ReplyEncryption != null)
                                    {
                                        repPass = overwriteItem.ReplyEncryption.Password;
                                    }
                                    if (string.IsNullOrEmpty(repPass) == false)
                                    {
                                        key = repPass;
                                        ret = DssCryptMulti.DecryptTest(filePath, key, false);
                                    }
                                }

                                // パスワードが判明しない場合、ダイアログを開き、入力をさせる。
                                while (ret != DssHeaderResult.Success)
                                {
                                    // The dialog repeats until a password passes DecryptTest or
                                    // the user cancels; each wrong entry shows a warning before
                                    // the next prompt.
                                    DecryptDialog passdlg = new DecryptDialog();
                                    passdlg.FileName = overwriteItem.FileName;
                                    DialogResult dlgResult = ProgressWindow.ShowForm(passdlg);

                                    if (dlgResult == DialogResult.Cancel)
                                    {
                                        passdlg.Dispose();
                                        break;
                                    }

                                    passdlg.Dispose();
                                    key = passdlg.inputPassword;
                                    ret = DssCryptMulti.DecryptTest(overwriteItem.FilePath, key, false);

                                    if (ret != DssHeaderResult.Success)
                                    {
                                        // 入力されたパスワードが間違っていました。
                                        ProgressWindow.ShowMessageBox(string.Format(Glossary.GetString((int)GUIDictionary.DCmRS_Error_IllegalPassword),
                                            overwriteItem.FileName),
                                            Glossary.GetStringTrimAccesskey((int)GUIDictionary.MDCm_Title),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                                    }
                                }

                                // パスワード戻し
                                if (ret == DssHeaderResult.Success)
                                {
                                    // A working password is handed to copyInfo; without one the
                                    // file is abandoned with both watches resumed and false
                                    // returned.
                                    copyInfo.DecryptPassword = key;
                                    isDecryptSet = true;
                                }
                                else
                                {
                                    copyDestFolder.ResumeWatch();
                                    if (srcFolder != null)
                                        srcFolder.ResumeWatch();
                                    return false;
                                }
                            }
                        }
                    }

                    // 使い回しパスワード設定（受信済み を 転送済み へ移動・移送時に使用）
                    if ((copyParam.DestFolder != null) && (srcFolder != null) && (true == overwriteItem.IsEncrypted))
                    {
                        // For encrypted items moving from DictationEmail or DictationFTP to
                        // Forwarded the reply password is reused without asking; if it is missing
                        // or fails DecryptTest the copy proceeds without a decrypt password and no
                        // prompt appears.
                        if (copyParam.DestFolder.FolderType == FolderType.Forwarded)
                        {
                            if ((srcFolder.MyFolderType == FolderType.DictationEmail) || (srcFolder.MyFolderType == FolderType.DictationFTP))
                            {
                                string repPass = null;
                                string key = "";
                                if (overwriteItem.ReplyEncryption != null)
                                {
                                    repPass = overwriteItem.ReplyEncryption.Password;
                                }
                                if (string.IsNullOrEmpty(repPass) == false)
                                {
                                    key = repPass;

                                    if (DssCryptMulti.DecryptTest(filePath, key, false) == DssHeaderResult.Success)
                                    {
                                        copyInfo.DecryptPassword = key;
                                        isDecryptSet = true;
                                    }
                                }
                            }
                        }
                    }
                    WorkItemProperties converted = null;
                    // The flag is true for a copy and false for a move; newItem is the destination
                    // item, and converted is passed to AddAndRemoveItem as the entry to remove
                    // from the destination.
                    ResultCode result = copyInfo.Execute(copyParam.CopyEffect == CopyEffect.EFFECT_COPY, out newItem, out converted);

                    // Read after the copy so that an error is recorded only when the failure did
                    // not come with abort or cancel.
                    bool isAbort = this.IsAborted();
                    bool isCancel = this.IsCanceled();

                    if (result == ResultCode.SUCCESS)
                    {
                        // The finished-dialog choice applies only to items that arrive Finished
                        // with process Finished or REPLIED, and only when the user picked a pair.
                        if ((newItem.DictationStatus == DictationStatus.Finished))
                        {
                            if((newItem.DictationProcess == DictationProcess.Finished ||
                                newItem.DictationProcess == DictationProcess.REPLIED))
                            {
                                if((int)this.changeProcess != -1 && (int)this.changeStatus != -1)
                                {
                                    this.ChangeDictationProcessStatus(newItem, this.changeProcess, this.changeStatus, true, true);
                                }
                            }
                            
                        }

                        // Runs after the dialog choice, so a decrypted item always ends as
                        // Finished/Finished.
                        if(isDecryptSet)
                        {
                            this.ChangeDictationProcessStatus(newItem, DictationProcess.Finished, DictationStatus.Finished, false, true);
                        }

                        // Updates histories, management files, the status for the destination type
                        // and both folder caches.
                        this.AddAndRemoveItem(copyParam, filePath, srcFolder, strOutputPath, copyDestFolder, overwriteItem, newItem, converted);

                        if (targetItemArray != null)
                        {
                            targetItemArray.Add(newItem);
                        }

                        FileCopyAutoConvert.EncryptType encryptType;
                        string encryptPass;
                        // An encrypted result is logged under the encrypted file name, and the
                        // password is also logged when the encryption type was Manual.
                        if (newItem.IsEncrypted && copyInfo.IsEncrypted(out encryptType, out encryptPass))
                        {
                            WorkItemProperties item = new WorkItemProperties(WorkItemKind.Dictation);
                            item.FileName = copyInfo.EncryptedFileName;

                            FileOperation.Instance.Processor.OperationLog.ItemEncrypted(item);

                            if (encryptType == FileCopyAutoConvert.EncryptType.Manual)
                            {
                                FileOperation.Instance.Processor.OperationLog.ManualEncrypted(newItem.FileName, encryptPass);
                            }
                        }
                        // For a move, linked items and the WCS record are pointed at the new path.
                        if (copyParam.CopyEffect == CopyEffect.EFFECT_MOVE)
                        {
                            bool tmp;
                            FileOperation.Instance.Processor.UpdateLinkedItemTargetFile(overwriteItem, newItem.FilePath, out tmp);

                            FileOperationUtilities.WCSChangeFolderPath(overwriteItem.FolderPath, overwriteItem.FileName, newItem.FolderPath, newItem.FileName);
                        }

                        //自動変換
                        WorkItemProperties afterConvert = newItem; 

                        // Auto conversion is the second progress phase: processCurrent 1 shifts
                        // FileCopyProgress by 100 / processMax, so with processMax 2 the
                        // conversion reports 50..100 of this file's units.
                        if (copyParam.DestFolder.AutoConversion != null
                            && copyParam.DestFolder.AutoConversion.Enabled
                            && copyParam.DestFolder.AutoConversion.Format != AudioFormat.NO_CONVERTSION)
                        {

                            Interlocked.Increment(ref this.processCurrent);

                            WorkItemProperties convertedItem = null;
                            this.ConvertItem(out convertedItem,
                                copyDestFolder,
                                newItem,
                                copyInfo.EncryptPassword,
                                copyParam.AutoRename,
                                copyParam.DestFolder.AutoConversion.OriginalDeletion,
                                this.FileCopyProgress,
                                false, false);
                            // Falls back to the copied item when conversion returns nothing, so
                            // the steps below always have a path.
                            afterConvert = (convertedItem != null) ? convertedItem : newItem;
                            if (copyParam.CopyEffect == CopyEffect.EFFECT_MOVE)
                            {
                                FileOperationUtilities.WCSChangeFileName(afterConvert.FolderPath, overwriteItem.FileName, afterConvert.FileName);
                            }

                        }
                        // autoSendList holds one entry for the destination; every successful file
                        // of the run is appended to its FileList.
                        if (this.autoSendList.Count == 0)
                        {
                            this.autoSendList.Add(new AutoSendParam());
                            this.autoSendList[0].Folder = copyParam.DestFolder;
                        }
                        this.autoSendList[0].FileList.Add(afterConvert.FilePath);
                    }
                    else
                    {
                        // Failures that come with abort or cancel are not listed as errors.
                        if (!isAbort && !isCancel)
                        {
                            ERROR_WORKITEM errItem;
                            errItem.code = result;
                            errItem.item = overwriteItem;
                            errItem.strFolderName = "";
                            errorItems.Add(errItem);
                        }
                    }

                    Logging.FailedError(result, className, "CopyFileForPCRoot", result.ToString());
                }
            }

            // Normal end: both watches resume, the file counts as finished and progress is
            // redrawn.
            copyDestFolder.ResumeWatch();
            if (srcFolder != null)
            {
                srcFolder.ResumeWatch();
            }

            // インクリメント
            Interlocked.Increment(ref this.currentItem);

            UpdateProgressNotify();

            return true;
        }

        /// <summary>
        /// PC内ローカル以外(コピー先がデバイス)
        /// </summary>
        /// <param name="copyParam">オプション設定値を含んだコピーパラメータ</param>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="errorItems">エラーとなったアイテムを溜める</param>
        /// <param name="targetItemArray">操作した共有オブジェクト(WorkItemProperties)を溜める</param>
        /// <returns></returns>
        private bool CopyFileForDevice(CopyDictationParam copyParam, string filePath, List<ERROR_WORKITEM> errorItems, ref List<WorkItemProperties> targetItemArray)
        {
            // Copies or moves one file to a device destination through the file system; the source
            // item is resolved as in CopyFileForPCRoot, but there is no access check, password
            // handling or auto conversion, and the destination's watch is not suspended. Returns
            // false only when the destination folder is missing.
            Logging.Debug(className, "CopyFileForDevice", Logging.Args(copyParam, filePath, errorItems));

            WorkItemProperties oldItem = null;
            ResultCode asyncCommandResult = ResultCode.SUCCESS;

            Folder copyDestFolder = FileOperation.Instance.Processor.GetFolder(copyParam.DestFolder.IDString);

            if ((copyDestFolder == null) || (copyDestFolder.WorkItems == null))
            {
                Logging.Error(className, "CopyFileForDevice", "Get dest folder:" + Logging.Str(copyParam.DestFolder.IDString));
                return false;
            }

            fileName = Path.GetFileName(filePath);
            this.UpdateProgressNotify();
            Folder srcFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(null, filePath);
            if (srcFolder != null)
            {
                srcFolder.SuspendWatch();
                oldItem = FileOperationProcessor.GetWorkItemPropertiesFromCache(srcFolder, filePath);
            }
            if (oldItem == null && File.Exists(DictationXML.GetManagementFileName(filePath)))
            {
                //起動時未取り込みの為、ファイル作成イベントからここまでの時間で読込んでいない。
                //したがってここまで来て取得できないときはここで取得する
                FileOperationProcessor.MakeNewWorkItemPropertyFromManageInfo(filePath, copyDestFolder.TargetType, out oldItem);
                if (oldItem != null)
                {
                    oldItem.FolderPath = Path.GetDirectoryName(filePath);
                    oldItem.FileName = Path.GetFileName(filePath);
                }
            }
            if (oldItem == null)
            {
                //srcFolder=UserFolder 又は フォルダがnullのとき
                List<string> author = new List<string>();
                author.Add(Path.GetExtension(filePath).ToUpper());
                FileOperationProcessor.MakeNewWorkItemPropertyFromOriginalFile(filePath, copyDestFolder.TargetType, author, false, out oldItem);
            }

            if (null != oldItem)
            {
                WorkItemProperties convertedItem = null;
                WorkItemProperties newItem = null;

                // FileCopyAutoConvert型のデータを生成
                FileCopyAutoConvert copyInfo = new FileCopyAutoConvert(copyParam.DestFolder, oldItem);
                // OutputPath serves only to compute the target path here; FileCopyWithProgress
                // does the copying.
                copyInfo.ConvertFormat = AudioFormat.NO_CONVERTSION;

                copyInfo.AutoRename = false;
                string strOutputPath = copyInfo.OutputPath;
                bool isRename = true;

                // 同名ファイル判定処理
                if (File.Exists(strOutputPath))
                {
                    if (copyParam.AutoRename)
                    {
                        copyInfo.AutoRename = true;
                    }
                    else
                    {
                        PromptFileRenameOverwite prompt = new PromptFileRenameOverwite(Path.GetFileName(strOutputPath));
                        ProgressWindow.ShowForm(prompt);
                        if (prompt.SelectedAction == PromptFileRenameOverwite.SelectAction.RENAME)
                        {
                            copyInfo.AutoRename = true;
                        }
                        else if (prompt.SelectedAction == PromptFileRenameOverwite.SelectAction.OVERWRITE)
                        {
                            copyInfo.AutoRename = false;
                            // On overwrite the destination's cached item for that path is
                            // remembered, so the result replaces it through ChangeItem instead of
                            // being added a second time.
                            convertedItem = FileOperationProcessor.GetWorkItemPropertiesFromCache(copyDestFolder, strOutputPath);
                        }
                        else
                        {
                            isRename = false;
                        }
                    }
                    strOutputPath = copyInfo.OutputPath;
                }
                if (isRename == true)
                {

                    // The output path is passed first and the source path second;
                    // FileCopyProgress2 turns byte counts into percentages and can stop the copy.
                    if (copyParam.CopyEffect == CopyEffect.EFFECT_COPY)
                    {
                        //デバイスコピー
                        asyncCommandResult = FileCopyWithProgress.Copy(strOutputPath, oldItem.FilePath, this.FileCopyProgress2);

                    }
                    else
                    {
                        //デバイス移動
                        asyncCommandResult = FileCopyWithProgress.Move(strOutputPath, oldItem.FilePath, this.FileCopyProgress2);
                    }

                    bool isAbort = this.IsAborted();
                    bool isCancel = this.IsCanceled();

                    if (asyncCommandResult == ResultCode.SUCCESS)
                    {
                        // The destination item is a copy of the source item with folder and file
                        // name replaced; no status change is applied on this path.
                        newItem = new WorkItemProperties(oldItem);
                        newItem.FolderPath = copyDestFolder.TargetPath;
                        newItem.FileName = Path.GetFileName(strOutputPath);

                        // 移動は元から削除
                        if (srcFolder != null && copyParam.CopyEffect == CopyEffect.EFFECT_MOVE)
                        {
                            // The source's cache entry is removed under that folder's workItemSync
                            // lock.
                            lock (srcFolder.workItemSync)
                            {
                                srcFolder.DeleteItem(oldItem, Folder.EventType.Innner);
                            }
                        }

                        if (convertedItem != null)
                        {
                            //上書き表示時のリスト
                            copyDestFolder.ChangeItem(newItem, Folder.EventType.Innner);
                        }
                        else
                        {
                            copyDestFolder.AddItem(newItem, Folder.EventType.Innner);

                        }
                    }
                    else
                    {
                        // 異常系の場合
                        if (!isAbort && !isCancel)
                        {
                            ERROR_WORKITEM errItem;
                            errItem.code = asyncCommandResult;
                            errItem.item = oldItem;
                            errItem.strFolderName = "";
                            errorItems.Add(errItem);
                        }
                    }

                    Logging.FailedError(asyncCommandResult, className, "CopyFileForDevice", asyncCommandResult.ToString());

                }
            }
            
            // Reached on every path past the destination check, so a suspended source watch is
            // resumed.
            if(srcFolder != null)
            {
                srcFolder.ResumeWatch();
            }

            // インクリメント
            Interlocked.Increment(ref this.currentItem);

            UpdateProgressNotify();

            return true;

        }

        /// <summary>
        /// VPN variant of CopyFileForDevice: existence is tested with ClientDeviceFile and the copy
        /// goes through the DeviceVPN routines with the uint callback. The source item comes only
        /// from the source folder's cache, so a file without a cached item is counted but not
        /// copied.
        /// </summary>
        private bool CopyFileForDevice_VPN(CopyDictationParam copyParam, string filePath, List<ERROR_WORKITEM> errorItems, ref List<WorkItemProperties> targetItemArray)
        {
            Logging.Debug(className, "CopyFileForDevice_VPN", Logging.Args(copyParam, filePath, errorItems));

            WorkItemProperties oldItem = null;
            ResultCode asyncCommandResult = ResultCode.SUCCESS;

            Folder copyDestFolder = FileOperation.Instance.Processor.GetFolder(copyParam.DestFolder.IDString);
            if ((copyDestFolder == null) || (copyDestFolder.WorkItems == null))
            {
                Logging.Error(className, "CopyFileForDevice_VPN", "Get dest folder:" + Logging.Str(copyParam.DestFolder.IDString));
                return false;
            }

            fileName = Path.GetFileName(filePath);
            this.UpdateProgressNotify();
            Folder srcFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(null, filePath);
            if (srcFolder != null)
            {
                srcFolder.SuspendWatch();
                oldItem = FileOperationProcessor.GetWorkItemPropertiesFromCache(srcFolder, filePath);
            }

            if (null != oldItem)
            {
                WorkItemProperties convertedItem = null;
                WorkItemProperties newItem = null;

                // FileCopyAutoConvert型のデータを生成
                FileCopyAutoConvert copyInfo = new FileCopyAutoConvert(copyParam.DestFolder, oldItem);
                copyInfo.ConvertFormat = AudioFormat.NO_CONVERTSION;
                copyInfo.AutoRename = false;
                string strOutputPath = copyInfo.OutputPath;
                bool isRename = true;

                // 同名ファイル判定処理
                if (ClientDeviceFile.Exists(strOutputPath))
                {
                    if (copyParam.AutoRename)
                    {
                        copyInfo.AutoRename = true;
                    }
                    else
                    {
                        PromptFileRenameOverwite prompt = new PromptFileRenameOverwite(Path.GetFileName(strOutputPath));
                        ProgressWindow.ShowForm(prompt);
                        if (prompt.SelectedAction == PromptFileRenameOverwite.SelectAction.RENAME)
                        {
                            copyInfo.AutoRename = true;
                        }
                        else if (prompt.SelectedAction == PromptFileRenameOverwite.SelectAction.OVERWRITE)
                        {
                            copyInfo.AutoRename = false;
                            convertedItem = FileOperationProcessor.GetWorkItemPropertiesFromCache(copyDestFolder, strOutputPath);
                        }
                        else
                        {
                            isRename = false;
                        }
                    }

                    strOutputPath = copyInfo.OutputPath;
                }
                if (isRename == true)
                {

                    // Same argument order as the local device copy: output path, then source path.
                    if (copyParam.CopyEffect == CopyEffect.EFFECT_COPY)
                    {
                        //リモートコピー(ローカルPC(D&D元)⇒リモートデバイス)
                        asyncCommandResult = FileCopyWithProgress.Copy_DeviceVPN(strOutputPath, oldItem.FilePath, this.FileCopyProgress_VPN);
                    }
                    else
                    {
                        //リモート移動
                        asyncCommandResult = FileCopyWithProgress.Move_DeviceVPN(strOutputPath, oldItem.FilePath, this.FileCopyProgress_VPN);
                    }

                    bool isAbort = this.IsAborted();
                    bool isCancel = this.IsCanceled();

                    if (asyncCommandResult == ResultCode.SUCCESS)
                    {
                        newItem = new WorkItemProperties(oldItem);
                        newItem.FolderPath = copyDestFolder.TargetPath;
                        newItem.FileName = Path.GetFileName(strOutputPath);

                        // 移動は元から削除
                        if (srcFolder != null && copyParam.CopyEffect == CopyEffect.EFFECT_MOVE)
                        {
                            lock (srcFolder.workItemSync)
                            {
                                srcFolder.DeleteItem(oldItem, Folder.EventType.Innner);
                            }
                        }

                        if (convertedItem != null)
                        {
                            //上書き表示時のリスト
                            copyDestFolder.ChangeItem(newItem, Folder.EventType.Innner);
                        }
                        else
                        {
                            copyDestFolder.AddItem(newItem, Folder.EventType.Innner);

                        }
                    }
                    else
                    {
                        // 異常系の場合
                        if (!isAbort && !isCancel)
                        {
                            ERROR_WORKITEM errItem;
                            errItem.code = asyncCommandResult;
                            errItem.item = oldItem;
                            errItem.strFolderName = "";
                            errorItems.Add(errItem);
                        }
                    }
                    Logging.FailedError(asyncCommandResult, className, "CopyFileForDevice_VPN", asyncCommandResult.ToString());
                }
            }
            if (srcFolder != null)
            {
                srcFolder.ResumeWatch();
            }

            // インクリメント
            Interlocked.Increment(ref this.currentItem);

            UpdateProgressNotify();

            return true;
            
        }

        /// <summary>
        /// Brings the copied item into its final state and updates the caches: logs the operation,
        /// adjusts status for special source folders, then for the destination type, and finally
        /// swaps entries in the folder caches. workItem is the source item, newItem the copy, and
        /// overwriteItem the extra item from Execute that is removed from the destination first.
        /// </summary>
        private void AddAndRemoveItem(CopyDictationParam copyParam, string filePath, Folder srcFolder, string destPath, Folder destFolder, WorkItemProperties workItem, WorkItemProperties newItem, WorkItemProperties overwriteItem)
        {
            if (newItem.IsAdaptationData)
            {
                Logging.Error(className, "AddAndRemoveItem", "Adaptationデータは想定していない");
            }
            // Copies are logged as created in the destination, moves as moved from the source
            // folder.
            if (copyParam.CopyEffect == CopyEffect.EFFECT_COPY)
            {
                FileOperation.Instance.Processor.OperationLog.ItemCreated(newItem, destFolder);
            }
            else
            {
                FileOperation.Instance.Processor.OperationLog.ItemMoved(workItem, srcFolder, destFolder);
            }

            // ゴミ箱から戻す場合
            if ((srcFolder != null) && (srcFolder.MyFolderType == FolderType.RecycleBox))
            {
                // Restoring from the recycle box adds a history entry, sets REPLIED/Finished when
                // recognition is done or INITIAL/Finished otherwise, and fills missing dates.
                EditJobHistory editHistory = new EditJobHistory();
                editHistory.Category = EditJobHistory.HistoryKind.EDIT_SELF;
                editHistory.Kind = EditJobHistory.JobKind.EDITITEM_MOVE_FROM_TRASHCAN;
                editHistory.EditDate = DateTime.Now;
                editHistory.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
                editHistory.AdditionalValue = "";
                if (newItem.EditHistory == null)
                {
                    newItem.EditHistory = new System.Collections.Generic.Queue<EditJobHistory>();
                }
                newItem.EditHistory.Enqueue(editHistory);

                // 認識済みかどうかでプロセスを変える
                if (newItem.RecognitionDone == true)
                {
                    // 認識済み
                    this.ChangeDictationProcessStatus(newItem, DictationProcess.REPLIED, DictationStatus.Finished, true, false);
                }
                else
                {
                    // 未認識はInitial
                    this.ChangeDictationProcessStatus(newItem, DictationProcess.INITIAL, DictationStatus.Finished, true, false);
                }
                // An unset creation date gets both dates set to now; otherwise only an unset
                // completion date is filled.
                if (newItem.CreatedDate == DateTime.MinValue)
                {
                    newItem.CreatedDate = DateTime.Now;
                    newItem.CompletedDate = DateTime.Now;
                }
                else if (newItem.CompletedDate == DateTime.MinValue)
                    newItem.CompletedDate = DateTime.Now;

                // ManageFile復旧
                DictationXML afterXML = new DictationXML(destPath, newItem.ObjectKind);
                // The management file at the destination is rewritten under its lock with the new
                // state; if it fails to load nothing is written, but the lock is still released.
                afterXML.Lock();
                if (afterXML.LoadFromManageFile() == true)
                {
                    afterXML.DictationProcess = newItem.DictationProcess;
                    afterXML.DictationStatus = newItem.DictationStatus;
                    afterXML.CreatedDate = newItem.CreatedDate;
                    afterXML.CompletedDate = newItem.CompletedDate;
                    afterXML.EditHistory = newItem.EditHistory;
                    afterXML.ValidateDictationXML("AddAndRemoveItem - 1");
                    afterXML.Save(newItem);

                    // The WCS record is addressed by the source folder path together with the new
                    // file name.
                    FileOperationUtilities.WCSChangeProcessStatus(workItem.FolderPath, newItem.FileName, newItem.DictationProcess, newItem.DictationStatus);
                }
                afterXML.Unlock();
            }
            else if (srcFolder != null && srcFolder.MyFolderType == FolderType.RecordingTray
                && newItem.DictationProcess == DictationProcess.INITIAL
                && newItem.DictationStatus == DictationStatus.Recording)
            {
                // 録音トレイからのコピー・移動は音声を作った後ファイル操作したものと同様に扱い、録音中ステータスから録音完了ステータスに確実に変化させる
                this.ChangeDictationProcessStatus(newItem, DictationProcess.INITIAL, DictationStatus.Finished, true, false);
                // The completion date is always reset here, while the creation date is filled only
                // when unset.
                if (newItem.CreatedDate == DateTime.MinValue)
                    newItem.CreatedDate = DateTime.Now;
                newItem.CompletedDate = DateTime.Now;
                // ManageFile復旧
                DictationXML afterXML = new DictationXML(destPath, newItem.ObjectKind);
                afterXML.Lock();
                if (afterXML.LoadFromManageFile() == true)
                {
                    afterXML.DictationProcess = newItem.DictationProcess;
                    afterXML.DictationStatus = newItem.DictationStatus;
                    afterXML.CreatedDate = newItem.CreatedDate;
                    afterXML.CompletedDate = newItem.CompletedDate;
                    afterXML.EditHistory = newItem.EditHistory;

                    afterXML.ValidateDictationXML("AddAndRemoveItem - 2");
                    afterXML.Save(newItem);

                    FileOperationUtilities.WCSChangeProcessStatus(workItem.FolderPath, newItem.FileName, newItem.DictationProcess, newItem.DictationStatus);
                }
                afterXML.Unlock();
            }

            // Runs after the source-based handling above and can override it; an item restored
            // from the recycle box with recognition done becomes REPLIED/Finished, and a Finished
            // destination then keeps REPLIED.
            switch (copyParam.DestFolder.FolderType)
            {
                case FolderType.RecycleBox:
                    {
                        // Moving into the recycle box records deletion history, the original path
                        // and the delete time, and sets Delete/Finished.
                        EditJobHistory editHistory = new EditJobHistory();
                        DateTime deleteDate = DateTime.Now;
                        editHistory.Category = EditJobHistory.HistoryKind.EDIT_DELETE;
                        editHistory.Kind = EditJobHistory.JobKind.EDITITEM_MOVE_INTO_TRASHCAN;
                        editHistory.EditDate = deleteDate;
                        editHistory.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
                        editHistory.AdditionalValue = "";

                        if (newItem.EditHistory == null)
                        {
                            newItem.EditHistory = new System.Collections.Generic.Queue<EditJobHistory>();
                        }
                        newItem.EditHistory.Enqueue(editHistory);

                        newItem.OriginalLocation = filePath;
                        newItem.DeletedDate = deleteDate;

                        this.ChangeDictationProcessStatus(newItem,
                            DictationProcess.Delete, DictationStatus.Finished,
                            true, false);

                        // ManageFile復旧
                        DictationXML afterXML = new DictationXML(destPath, newItem.ObjectKind);
                        afterXML.Lock();
                        if (afterXML.LoadFromManageFile() == true)
                        {
                            afterXML.OriginalLocation = newItem.OriginalLocation;
                            afterXML.DeletedDate = newItem.DeletedDate;
                            afterXML.DictationProcess = newItem.DictationProcess;
                            afterXML.DictationStatus = newItem.DictationStatus;
                            afterXML.EditHistory = newItem.EditHistory;
                            if (afterXML.RebuildManagefile == 1)
                            {
                                afterXML.RebuildManagefile = 9;
                            }
                            afterXML.ValidateDictationXML("AddAndRemoveItem - 3");
                            afterXML.Save(newItem);

                            FileOperationUtilities.WCSChangeProcessStatus(workItem.FolderPath, newItem.FileName, newItem.DictationProcess, newItem.DictationStatus);
                        }

                        afterXML.Unlock();
                    }
                    break;
                // The recording tray always resets the item to INITIAL/Recording.
                case FolderType.RecordingTray:
                    {
                        // 録音トレイでは必ず初期化
                        this.ChangeDictationProcessStatus(newItem,
                            DictationProcess.INITIAL, DictationStatus.Recording,
                            true, true);
                    }
                    break;
                // Mail and FTP folders mark the item Sending/Sending; SentItem below uses
                // Sending/Finished.
                case FolderType.DictationEmail:
                case FolderType.DictationFTP:
                case FolderType.DocumentEMail:
                case FolderType.DocumentFTP:
                    {
                        // メール、FTPは送信中
                        this.ChangeDictationProcessStatus(newItem,
                            DictationProcess.Sending, DictationStatus.Sending,
                            true, true);

                    }
                    break;
                case FolderType.SentItem:
                    {
                        this.ChangeDictationProcessStatus(newItem,
                            DictationProcess.Sending, DictationStatus.Finished,
                            true, true);
                    }
                    break;
                case FolderType.Finished:
                    {
                        // Finished keeps REPLIED items as REPLIED and sets every other process to
                        // Finished, both with status Finished.
                        if (newItem.DictationProcess == DictationProcess.REPLIED)
                        {
                            // 返信待ちはステータス変わらず必要
                            this.ChangeDictationProcessStatus(newItem,
                                DictationProcess.REPLIED,
                                DictationStatus.Finished,
                                true, true);
                        }
                        else
                        {
                            this.ChangeDictationProcessStatus(newItem,
                                DictationProcess.Finished,
                                DictationStatus.Finished,
                                true, true);
                        }

                    }
                    break;
                // These destinations keep the item's status as it is.
                case FolderType.DictationInbox:
                case FolderType.DictationOutBox:
                case FolderType.Forwarded:
                case FolderType.Backup:
                case FolderType.MyDocument:
                    {
                        // 固定文書等
                    }
                    break;
                default:
                    break;
            }
            // Under the destination's lock the old entry, if any, is deleted before the new one is
            // added, so the cache does not hold both.
            lock (destFolder.workItemSync)
            {
                if (overwriteItem != null)
                {
                    // 新しいコピー先に古いデータがある場合は削除する。
                    destFolder.DeleteItem(overwriteItem, Folder.EventType.Innner);
                }
                destFolder.AddItem(newItem, Folder.EventType.Innner);
            }
            // 移動は元から削除
            if (srcFolder != null && copyParam.CopyEffect == CopyEffect.EFFECT_MOVE)
            {
                // For a move the source entry is removed under the source folder's own lock.
                lock (srcFolder.workItemSync)
                {
                    srcFolder.DeleteItem(workItem, Folder.EventType.Innner);
                }
            }
        }
        /// <summary>
        /// 完了フォルダのルールにより、変更するステータスを取得して、変更候補のステータスをセットする。
        /// </summary>
        /// <param name="param">コピーパラメータ</param>
        /// <param name="process">被処理対象のプロセス部分。処理結果が格納されて帰ってくる。</param>
        /// <param name="status">被処理対象のステータス部分。処理結果が格納されて帰ってくる。</param>
        /// <returns>選択時SUCCESS、キャンセル時USERCANCELED、対象外の場合FAILED</returns>
        private ResultCode GetChangeProcessStatusFromFinished(CopyDictationParam param, ref DictationProcess process, ref DictationStatus status)
        {
            // Asks for a replacement process and status only when the destination type (a
            // subfolder counts as its parent's type) is one of the listed folders and at least one
            // source item is Finished with process Finished or REPLIED and lies in the Finished
            // folder or its rule folder. Returns FAILED when that does not apply, SUCCESS with
            // process and status filled on OK, and USERCANCELED otherwise.
            FolderType type = param.DestFolder.FolderType;
            bool isActiveFolderName = false;
            if (type == global::DSS.FileOperationLib.FolderType.SubFolder)
            {
                // The parent's type replaces the type only when a parent is found; otherwise
                // SubFolder stays and FAILED is returned.
                Folder parentFolder = FileOperationUtilities.GetSubfoldersParent(FileOperation.Instance.Processor.GetFolder(param.DestFolder.IDString), true);
                if (parentFolder != null)
                {
                    type = parentFolder.MyFolderType;
                }
            }
            switch (type)
            {
                case FolderType.MyDocument:
                case FolderType.SentItem:
                case FolderType.Compromised:
                case FolderType.Finished:
                case FolderType.Backup:
                case FolderType.Forwarded:
                case FolderType.DictationInbox:
                    {
                        isActiveFolderName = true;
                        break;
                    }
                default:
                    break;
            }

            if (isActiveFolderName == false)
            {
                return ResultCode.FAILED;
            }

            bool isDictation = false;
            Folder folder = FileOperation.Instance.Processor.GetFolderFromType(FolderType.Finished);
            // Paths are normalised with FolderPathPlastic and lower-cased on both sides so the
            // comparison ignores case; with no Finished folder the string is empty.
            string destFolderPath = (folder != null) ? FolderDesignFacade.FolderPathPlastic(folder.TargetPath).ToLower() : string.Empty;

            foreach (string srcPath in param.SourceFileList)
            {
                WorkItemProperties workItem = null;
                Folder srcFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(null, srcPath);
                if (srcFolder != null)
                {
                    workItem = FileOperationProcessor.GetWorkItemPropertiesFromCache(srcFolder, srcPath);
                }
                if (workItem != null && workItem.DictationStatus == DictationStatus.Finished)
                {
                    if (workItem.DictationProcess == DictationProcess.Finished || workItem.DictationProcess == DictationProcess.REPLIED)
                    {
                        // Any exception while comparing paths leaves this source unmatched.
                        try
                        {
                            string workFolder = FolderDesignFacade.FolderPathPlastic(workItem.FolderPath).ToLower();
                            if (workFolder == destFolderPath)
                            {
                                isDictation = true;
                            }
                            else
                            {
                                // An item outside the Finished folder also matches when it lies in
                                // the folder the finished rules pick for its author and work type.
                                string path = GetFinishedRuleFolderPath(workItem);
                                path = FolderDesignFacade.FolderPathPlastic(path).ToLower();
                                if (!string.IsNullOrEmpty(path) && workFolder == path)
                                {
                                    isDictation = true;
                                }
                            }

                        }
                        catch(Exception)
                        { }
                    }
                }
                // One matching source is enough to show the dialog.
                if (isDictation)
                    break;
            }
            
            if (isDictation == false)
            {
                return ResultCode.FAILED;
            }
            // Defaults to USERCANCELED, so closing the dialog without OK, or an exception while
            // showing it, both cancel the command.
            ResultCode ret = ResultCode.USERCANCELED;
            try
            {
                ChangeStatusCommonDialog dlg = new ChangeStatusCommonDialog(FileOperation.Instance.Processor.MyOptionmanager);
                dlg.TopMost = true;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    process = dlg.SelectProcessStatus.Process;
                    status = dlg.SelectProcessStatus.Status;
                    ret = ResultCode.SUCCESS;
                }
            }
            catch(Exception)
            {}

            return ret;
        }
        
        /// <summary>
        /// OptionManagerから完了フォルダへのルールを基に移動振り分け先を取得する。
        /// </summary>
        /// <param name="workItem">WorkItemProperties</param>
        /// <returns>完了/返信待つフォルダ文字列</returns>
        internal string GetFinishedRuleFolderPath(WorkItemProperties workItem)
        {
            // Returns the folder path of the first automatic-collection rule matching the item's
            // author and work type, or an empty string when there is no item or option manager,
            // the rules cannot be read or are switched off, the function value is the switch-only
            // one, or no rule matches.
            if (null == workItem || null == FileOperation.Instance.Processor.MyOptionmanager)
            {
                return string.Empty;
            }

            string path = string.Empty;
            OptionManagement.CfgWfAutoCollection arule = null;
            // Reads the rule set at index 0 in the dictation module and at index 1 in any other
            // module.
            FileOperation.Instance.Processor.MyOptionmanager.GetCfgWfAutoCollection(out arule,(uint)(FileOperation.Instance.Processor.MyModuleType == ModuleType.DictationModule? 0:1));
            if (null == arule)
            {
                Logging.Error(className, "GetFinishedRuleFolderPath", "ルールの取得に失敗");
                return path;
            }

            if (0 == arule.uiAutomaticCollectionActivateAutomaticCollectionFunction )
            {
                //完了ルールは有効にしてない
                return path;
            }

            // Only the AUTOMATIC function value with a non-empty rule list consults the rules.
            if (OptionManagement.AUTOMATICCOLLECTION_SWITCHFUNCITONVALUE.AUTOMATIVONLYSWITCH_FUNCITONVALUE ==  arule.uiAutomaticCollectionFunctionValue)
            {
                //RuleList判断はしない。
            }
            else if (OptionManagement.AUTOMATICCOLLECTION_SWITCHFUNCITONVALUE.AUTOMATIC_FUNCITONVALUE ==  arule.uiAutomaticCollectionFunctionValue
                && 0 < arule.cntAutomaticCollectionRuleList.Count)
            {
                //RuleList一致する人がいるかどうか
                foreach (OptionManagement.CfgWfRule rule in arule.cntAutomaticCollectionRuleList)
                {
                    // The first matching rule ends the search even when its folder cannot be
                    // resolved, which leaves the path empty.
                    if (rule.CompareTo(workItem.AuthorID, workItem.WorkTypeID))
                    {
                        FolderReference folderRef = null;
                        FileOperation.Instance.Processor.GetPCFolderReferenceFromSelectFolder(out folderRef, rule.strFolder);

                        if (null == folderRef || null == folderRef.TargetPath)
                        {
                            break;
                        }
                        path = folderRef.TargetPath.PathIs;
                        break;
                    }
                }
            }
            return path;
        }
        #endregion - private methods -

    }

}
