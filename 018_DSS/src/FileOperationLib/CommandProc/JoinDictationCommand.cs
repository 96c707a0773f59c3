/*
 * Joins several dictation files from one folder into a single audio file on a worker thread,
 * reporting progress as it goes. ThreadFunc checks the parameter and finds the source folder while
 * holding the PC folder root lock. It then collects a decryption password for each encrypted
 * input, settles the output name, and drives a JoinControler by polling its status every 100 ms.
 * On success it logs each input, saves the result's XML, gives it a job number and adds it to the
 * folder; otherwise it records an error entry. The worker and UpdateProgressNotify share
 * progresMax and progresCurrent through Interlocked calls.
 */
namespace DSS.FileOperationLib.CommandProc {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using DSS;
    using DSS.CommonGUILib;
    using DSS.DictationLib;
    using DSS.DictationXMLLib;
    using DSS.DssFormat;
    using DSS.FileOperationLib.CommandParams;
    using DSS.FileOperationLib.Log;
    using DSS.FolderLib;
    using DSS.GUIResourceLib;
    using DSS.PlayerLib;
    using DSS.UtilityLib;

    //
    // 下記の非同期コマンドを実装する。
    //   JoinDictation:口述の結合
    //

    /// <summary>
    /// 口述の結合のコマンドTask
    /// </summary>
    internal sealed class JoinDictationCommand : CommandBase {
        /// <summary>
        /// Used as the thread name and as the source name in every log call.
        /// </summary>
        private const String className = "JoinDictationCommand";
        private const Boolean NonVPN = false;
        /// <summary>
        /// Written by the worker through Interlocked.Exchange and read through Interlocked.Read, so
        /// the 64-bit values are never seen half written. Max becomes 100 before the join, and
        /// current holds the join percent scaled to 0..99 until it is set to 100 at the end.
        /// </summary>
        private Int64 progresMax, progresCurrent;
        /// <summary>
        /// Sent with every progress update; joinFileName is replaced by a sequential name when the
        /// user declines to overwrite an existing file.
        /// </summary>
        private string folderName = "", joinFileName = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="started">処理開始時刻</param>
        internal JoinDictationCommand(DateTime started)
            : base(AsyncCommand.JoinDictation, started, new TimeSpan(0, 0, 0, 1, 0)) {
            Logging.Debug(className, "Constructor", Logging.Args(started));
        }

        /// <summary>
        /// 進捗状態を通知する（デフォルトは 0～100 の 100段階）
        /// </summary>
        public sealed override void UpdateProgressNotify() {
            // Stays 0 while max is still 0, so no division by zero happens before the join starts.
            Int64 percent = 0;
            Int64 max = Interlocked.Read(ref progresMax);
            Int64 current = Interlocked.Read(ref progresCurrent);

            if (0 < max) {
                // Computed in Double and truncated by the cast, e.g. current 37 and max 100 give
                // 37.0 and report 37.
                percent = (Int64)(((Double)current / (Double)max) * 100);
            }

            SetProgress((Int32)percent, folderName, joinFileName, 0);
        }

        /// <summary>
        /// 口述の結合：コマンドのスレッド処理
        /// </summary>
        /// <param name="param">パラメータ</param>
        public sealed override void ThreadFunc(Object param) {
            // Named only when unnamed, so a thread that already has a name keeps it.
            if (Thread.CurrentThread.Name == null) {
                Thread.CurrentThread.Name = className;
            }

            Logging.Info(className, "ThreadFunc", Logging.Args(param));
            JoinDictationParam p = param as JoinDictationParam;

            Boolean isCanceled = false;
            Boolean isAborted = false;
            ResultCode code = ResultCode.SUCCEED;
            List<ERROR_WORKITEM> fails = null;

            // Each of these members is dereferenced below, so any null ends the command at once
            // with progress closed and AfterProcess called, but without a completion notice.
            if (null == p || null == p.Folder || null == p.DictationList || null == p.FileName) {
                Logging.Warn(className, "ThreadFunc", ( ResultCode.WRN_INTERNAL_COUNT_MISSING ).ToString());
                EndProgress();
                AfterProcess(this);
                return;
            }

            // Everything up to Finish, including the password and overwrite dialogs, runs inside
            // this lock, so other work on the PC folder root waits until the join is done.
            lock (FileOperation.Instance.Processor.PCFolderRootSync) {
                // The folder is judged from the first dictation's path, and all inputs are treated
                // as being in that folder.
                Folder sourceFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(p.Folder, p.DictationList[0].FilePath);

                if (null == sourceFolder || null == sourceFolder.WorkItems) {
                    Logging.Error(className, "ThreadFunc", "Get source folder:" + Logging.Str(p.Folder.TargetPath));
                    goto Finish;
                }

                if (!CheckFolderAccess(sourceFolder.TargetPath)) {
                    goto Finish;
                }

                String folderPath = sourceFolder.TargetPath;

                // An offline folder is written through the path the processor gives for it; an
                // empty result ends the command.
                if (!Folder.IsOnline(folderPath)) {
                    folderPath = FileOperation.Instance.Processor.GetOfflinePath(sourceFolder);
                }
                if (String.IsNullOrEmpty(folderPath)) {
                    goto Finish;
                }

                // The output extension depends on the requested format and on whether the first
                // dictation is encrypted, and it is reused for both the existence check and the
                // destination.
                String ext = AudioUtilities.GetAudioFormatExtension(p.AudioFormat, p.DictationList[0].IsEncrypted);

                folderName = p.Folder.TargetName.NameIs;
                joinFileName = p.FileName;
                // The join reports a percent, so the maximum is fixed at 100.
                Interlocked.Exchange(ref progresMax, 100);
                UpdateProgressNotify();        // 各口述の暗号化状態を再確認しながら進捗表示したいので、state一回改めて見に来るタイミングを与える。
                //                               （「しばらくお待ち下さい」Message表示を最初にやらないとハングしてみえることに対応する準備が先頭でできる）

                //暗号化ファイルのパスードチェック
                String temppass = null;     // 複数選択したら、としたら、パスワードのサジェスチョンを実装するなら、こっち。
                // Kept parallel to DictationList; entries for unencrypted files stay null.
                String[] passwords = new String[p.DictationList.Count];
                for (int i = 0; i < p.DictationList.Count; ++i) {
                    passwords[i] = null;
                    if (p.DictationList[i].IsEncrypted) {
                        // デフォルトパスワード
                        String defaultPass = null;
                        // The stored default password is tried first; if there is none, the
                        // password accepted for the previous encrypted file is tried instead.
                        FileOperation.Instance.Processor.GetDefaultDecryptPassword(
                            p.DictationList[i],
                            out defaultPass
                        );
                        if (String.IsNullOrEmpty(defaultPass)) {
                            defaultPass = temppass;     // suggestion
                        }

                        // 復号できているかは、最初のヘッダしか見ていない意味では、DecryptTest で問題なさそうだが、
                        // 「ValidIndex が全部0以上になっていることと，IsContentEncrypt が true である事を確認しているのみ」なので、
                        // ValidIndex が途中まで、正しく復号できない可能性が否定できない。
                        // みたいなことも起きないわけではないので、一応、連結対象のファイルにも反映されているか、patch ファイルをテストしておく。
                        DssHeaderResult checkResult = DssCryptMulti.DecryptTest(
                            p.DictationList[i].FilePath, defaultPass
                            , false    // これは取得名を得るためのトライではなく、本気のトライだから
                        );

                        // Repeats until a real decrypt test passes. Each wrong entry shows a
                        // message naming the file, and Cancel leaves both this loop and the outer
                        // one through isCanceled.
                        while (DssHeaderResult.SUCCEED != checkResult) {
                            DecryptDialog dlg = new DecryptDialog();
                            dlg.FileName = joinFileName;

                            if (ProgressWindow.ShowForm(dlg) == DialogResult.Cancel) {
                                isCanceled = true;
                                break;  // ドキュメント結合は、結合済みファイルはゴミとしてリカバリーデータに残ってしまう。2021/07/26
                            }

                            defaultPass = dlg.inputPassword;
                            checkResult = DssCryptMulti.DecryptTest(
                                p.DictationList[i].FilePath, defaultPass
                                , false
                            );
                            if (DssHeaderResult.SUCCEED != checkResult) {
                                ProgressWindow.ShowMessageBox(
                                    String.Format(Glossary.GetString(ResourceStrings.TEXT_4_0019), p.DictationList[i].FileName),
                                    Glossary.GetString(ResourceStrings.TEXT_DSSPRO),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation
                                );
                            }
                        }

                        if (isCanceled) {
                            break;
                        }
                        passwords[i] = defaultPass;
                        // ユーザーが入力したパスワードを次回の suggestion とする。
                        temppass = defaultPass;
                    }
                }
                if (isCanceled) {
                    goto Finish;
                }

                // Watching stops here, and every path after this point resumes it before leaving
                // the lock: the abort/cancel branch and the normal end.
                sourceFolder.SuspendWatch();

                // 結合ファイルの存在チェックダイヤログを実行中にアプリが落ちると、ジョブ番号が採番されないまま（2になった）で、
                // 結合済みの同名ファイル以外のファイル（元の分割ファイル）が何も情報を持たないでできてしまう。
                Boolean isExists = false;
                WorkItemProperties itemAlreadyFileExists = null;
                // Built from the requested name without its extension plus ext, e.g. a FileName of
                // memo.abc becomes memo followed by ext inside folderPath.
                String newJoinFilename = Path2.Combine(folderPath, Path.GetFileNameWithoutExtension(p.FileName) + ext);   // (file)
                if (File.Exists(newJoinFilename)) {
                    if (DialogResult.Yes == ProgressWindow.ShowMessageBox(
                        String.Format(Glossary.GetString(ResourceStrings.TEXT_4_0061), Path.GetFileName(newJoinFilename)),
                        Glossary.GetString(ResourceStrings.TEXT_DSSPRO), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        // 上書に応じているが、そのための条件はあるので場合分けしておく。
                        if (null != sourceFolder) {
                            // On Yes, the cached properties of the existing item are kept so it
                            // can be removed from the folder after the join.
                            itemAlreadyFileExists = FileOperationProcessor.GetWorkItemPropertiesFromCache(sourceFolder, newJoinFilename);
                        }
                    }
                    else {
                        // 上書きしない場合は、新しいファイル名を確定しておく
                        FilenameGenerater.GetSequentialName(out newJoinFilename, newJoinFilename);
                        // On No, the sequential name replaces the target, and the progress display
                        // is refreshed with it.
                        if (!String.IsNullOrEmpty(newJoinFilename)) {
                            joinFileName = Path.GetFileName(newJoinFilename);
                            UpdateProgressNotify();
                        }
                    }
                }


                // The destination takes the final name, with ext applied again, in the folder
                // being written.
                DictationReference destDictation
                    = new DictationReference(new WorkItemProperties() {
                        FolderPath = folderPath, FileName = Path.GetFileNameWithoutExtension(newJoinFilename) + ext
                    });

                JoinControler join = new JoinControler();
                // All inputs and their passwords go to Preparation in list order; if it fails, the
                // join is skipped and the code is recorded as a failure below.
                code = join.Preparation(
                    destDictation
                    , p.DictationList.ToArray()
                    , passwords
                    , p.AudioFormat
                );

                if (ResultCode.SUCCEED == code) {
                    ConverterStatus status = ConverterStatus.Unprocessing;
                    // The output is encrypted with the first input's password, which is null when
                    // the first input is not encrypted.
                    join.EncryptPassword = passwords[0];
                    join.Start();
                    // Polls until the join completes or is interrupted, or until the command is
                    // aborted or canceled, in which case the join is stopped.
                    while (true) {
                        join.GetStatus(out status);

                        if (status == ConverterStatus.Interruption) {
                            break;
                        } else if (status == ConverterStatus.Complete) {
                            // On completion, the first destination the controller reports replaces
                            // the one built above.
                            destDictation = join.assumedDestDictations[0];
                            break;
                        }

                        isAborted = IsAborted();
                        isCanceled = IsCanceled();

                        if (isAborted || isCanceled) {
                            join.Stop();
                            break;
                        }

                        Int32 percent;
                        join.GetProgress(out percent);
                        // Scaled so the bar stays below 100 until the final exchange, e.g. 100
                        // becomes 99 and 50 becomes 50.
                        percent = percent * 99 / 100;

                        Interlocked.Exchange(ref progresCurrent, percent);

                        UpdateProgressNotify();
                        Thread.Sleep(100);
                    }

                    if (status == ConverterStatus.Interruption) {
                        code = ResultCode.ERR_INTERNAL_INTERRUPT;
                    }
                }

                // Disposed on every path after Preparation, including when it failed.
                join.Dispose();
                join = null;

                // Checked again so a cancel or abort that arrived during Preparation or at the end
                // of polling is also caught; that path writes no log and no XML.
                isAborted = IsAborted();
                isCanceled = IsCanceled();

                if (isAborted || isCanceled) {
                    sourceFolder.ResumeWatch();
                    goto Finish;
                }

                if (ResultCode.SUCCEED == code) {
                    foreach (DictationReference item in p.DictationList) {
                        // Each input is logged with the requested p.FileName, not any sequential
                        // name chosen above.
                        FileOperation.Instance.Processor.OperationLog.ItemJoined(item, p.FileName);
                    }

                    lock (sourceFolder.workItemSync) {
                        // 上位で最終ファイル名が確定しているので、これ以下は確定しているつもり。
                        WorkItemProperties newItem = destDictation;

                        // A result in a network folder is marked as held only on the server.
                        if (Folder.IsNetworkFolder(newItem.FolderPath)) {
                            newItem.Location = LocationStatus.ServerOnly;
                        }
                        // The XML beside the new file is written between Lock and Unlock with the
                        // item's full properties.
                        DictationXML xml = new DictationXML(destDictation.FilePath, newItem.ObjectKind);
                        xml.Lock();
                        xml.SaveAll(newItem);
                        xml.Unlock();

                        // The job number is assigned only after the XML is saved.
                        FileOperationUtilities.SetNewJobNumber(newItem, true, true);

                        // Removes the overwritten item's old entry before the new item is added to
                        // the folder.
                        sourceFolder.DeleteItem(itemAlreadyFileExists, Folder.EventType.Innner);   // YES で上書きした場合に、元ファイルを消す。
                        sourceFolder.AddItem(newItem, Folder.EventType.Innner);
                    }
                } else {
                    if (null == fails) {
                        fails = new List<ERROR_WORKITEM>();
                    }

                    // The failure entry carries the cached properties of the first input and an
                    // empty folder name.
                    ERROR_WORKITEM err;
                    err.code = code;
                    err.item = FileOperationProcessor.GetWorkItemPropertiesFromCache(sourceFolder, p.DictationList[0].FilePath);
                    err.strFolderName = "";
                    fails.Add(err);
                }

                Logging.FailedError(code, className, "ThreadFunc", ( code ).ToString());

                // Progress reaches 100 only after the folder has been updated or the failure
                // recorded.
                Interlocked.Exchange(ref progresCurrent, 100);
                UpdateProgressNotify();
                sourceFolder.ResumeWatch();
                isAborted = IsAborted();

                // An abort skips every notification; only AfterProcess runs.
                if (isAborted) {
                    goto Finish;
                }

                isCanceled = IsCanceled();
            }

        // Unless aborted, all work items are refreshed and progress is closed. Any recorded
        // failure is then reported as ERR_INTERNAL_EDIT_FILENAME_FAILED; otherwise SUCCEED is
        // reported, including after a cancel.
        Finish:
            if (!isAborted) {
                FileOperation.Instance.Processor.NotifyAllWorkItems();

                EndProgress();

                if (null != fails && 0 < fails.Count) {
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(
                        CommandType, ResultCode.ERR_INTERNAL_EDIT_FILENAME_FAILED, fails);
                } else {
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(
                        CommandType, ResultCode.SUCCEED, fails);
                }
            }

            // Runs on every path that reaches Finish, aborted or not.
            AfterProcess(this);
        }
    }
}
