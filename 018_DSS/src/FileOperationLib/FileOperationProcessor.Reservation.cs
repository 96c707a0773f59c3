/*
 * Part of FileOperationProcessor that reserves dictation and document files for later e-mail or
 * FTP sending, compares sender addresses for routing, and links a document file to a dictation.
 * The reservation methods ask the user, through modal message boxes, about dictation items in an
 * unacceptable state, then move each accepted item into an outbox through ReservationSendOutBox.
 * They gather failures into one error list shown at the end, and ask the transfer side to send
 * only when at least one item was reserved. The linking method moves the document into the My
 * Document folder and records the link in the dictation's work item and its XML manage file.
 * Folder watching is paused during these changes, and the folders are told about the new and
 * changed items afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using DSS;
using DSS.FileOperationLib.Log;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FolderLib;
using DSS.TransferOperationLib;
using NotesAddressConv = SOLLATRA.Mail.NotesAddressConv;
using OptionManagement;
using GUIResourceLib = DSS.GUIResourceLib;
using TransferOperationLib = DSS.TransferOperationLib;

namespace DSS.FileOperationLib
{
    partial class FileOperationProcessor
    {
        #region Public Methods

        /// <summary>
        /// 音声ファイル操作予約
        /// </summary>
        /// <param name="parentFolder">親フォルダ</param>
        /// <param name="dictationList">操作対象の一覧</param>
        /// <param name="outBoxFolderType">OutBoxフォルダタイプ</param>
        /// <param name="commandSpec">非同期操作で必要になるCmd仕様</param>
        /// <returns>処理結果</returns>
        internal ResultCode ReservationDictation(FolderReference parentFolder, List<DictationReference> dictationList, FolderType outBoxFolderType, out CommandSpecification commandSpec)
        {
            // Only the second loop overwrites this, so it stays GenericError if no accepted item
            // has SendReservationInfo set.
            ResultCode result = ResultCode.GenericError;

            // The out parameter is assigned before any early return, so every exit path leaves the
            // caller a non-null specification.
            commandSpec = new CommandSpecification(false, AsyncCommand.PasteFile);

            Logging.Debug(
                    CLASSNAME,
                    "ReservationDictation",
                    Logging.Args(
                        Logging.Str(parentFolder.TargetPath),
                        dictationList,
                        outBoxFolderType
                    )
            );

            // A null or empty list is rejected before any item is refreshed or any dialog is
            // shown.
            if (dictationList == null || dictationList.Count == 0)
            {
                return ResultCode.InvalidArgument;
            }

            // Accepted items go here; rejected items and their result codes are collected
            // separately and shown together in one error notification.
            List<DictationReference> dictationReservation = new List<DictationReference>();
            List<CommandProc.ERROR_WORKITEM> errorReservation = new List<CommandProc.ERROR_WORKITEM>();

            foreach (DictationReference dictationItem in dictationList)
            {
                // GetLatestDictation refreshes this copy by ref, and validation and both dialogs
                // use the refreshed copy. The original dictationItem is the one whose status is
                // changed and which is added to the accepted list.
                DictationReference retDictationItem = dictationItem;
                GetLatestDictation(ref retDictationItem);

                ResultCode validateResult = ValidateExecuteCommand.ValidateCommnad(
                    (WorkItemProperties)retDictationItem, parentFolder, MainCommand.Reservation, MyModuleType);
                // A failed validation is recorded with an empty folder name and the item is not
                // offered to the user.
                if (validateResult != ResultCode.NoError)
                {
                    CommandProc.ERROR_WORKITEM errorItem = new CommandProc.ERROR_WORKITEM();
                    errorItem.code = validateResult;
                    errorItem.item = retDictationItem;
                    errorItem.strFolderName = "";
                    errorReservation.Add(errorItem);
                }
                else
                {
                    // If the user presses Cancel the item is skipped. If the user presses OK, the
                    // item is set to Inquire / Pending before it is reserved, and the command
                    // specification from that status change is discarded.
                    if (ValidateExecuteCommand.IsShowDialogOfUnacceptableStatus(retDictationItem, parentFolder, MainCommand.Reservation, MyModuleType))
                    {
                        string reservationErrorString = string.Format(GUIResourceLib.Glossary.GetString(GUIResourceLib.Msg.CANT_RESERVATE_CAUSE_PROCESS_STATUS), retDictationItem.FileName, retDictationItem.DictationStatus);

                        StringBuilder msg = new StringBuilder();
                        msg.Append(reservationErrorString);
                        msg.Append(System.Environment.NewLine);
                        msg.Append(GUIResourceLib.Glossary.GetString(GUIResourceLib.Msg.CANT_RESERVATE_QUESTION));

                        DialogResult ret = MessageBox.Show(msg.ToString(), GUIResourceLib.Glossary.GetString(GUIResourceLib.Label.NOTIFY_CAPTION), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                        if (ret == DialogResult.Cancel)
                        {
                            continue;
                        }

                        CommandSpecification commandSpec2;
                        ChangeDictationProcessStatus(dictationItem, DictationProcess.Inquire, DictationStatus.Pending, out commandSpec2);
                    }

                    // When the user answers No to the warning that another typist is transcribing
                    // this item, the item is dropped without being recorded as an error.
                    if (ValidateExecuteCommand.IsShowDialogOfOthersTranscription(retDictationItem, parentFolder, MainCommand.Reservation, MyModuleType))
                    {
                        string msg = string.Format(GUIResourceLib.Glossary.GetString(GUIResourceLib.Msg.CANT_RESERVATE_CAUSE_OTHERS_TRANSCIPTION), retDictationItem.FileName, retDictationItem.TypistID);
                        if (MessageBox.Show(msg, GUIResourceLib.Glossary.GetString(GUIResourceLib.Label.NOTIFY_CAPTION), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification) == DialogResult.No)
                        {
                            continue;
                        }
                    }

                    dictationReservation.Add(dictationItem);
                }
            }

            // The method returns CommandReserveSomeTroubles even when the list is empty only
            // because the user cancelled every dialog. In that case no error notification is
            // shown.
            if (dictationReservation == null || dictationReservation.Count == 0)
            {
                /// 予約出来るものが1件もない
                if (errorReservation.Count > 0)
                {
                    /// 処理結果メッセージ
                    NotifySyncCommandError(ResultCode.CommandReserveSomeTroubles, errorReservation);
                }
                return ResultCode.CommandReserveSomeTroubles;
            }

            Logging.Debug(
                    CLASSNAME,
                    "ReservationDictation",
                    Logging.Args(
                        Logging.Str(parentFolder.TargetPath),
                        dictationList,
                        outBoxFolderType
                    )
            );

            List<ChangedFile> changedFiles = new List<ChangedFile>();

            bool isReserved = false;

            // One GUID per call is stamped on the e-mail reservation info of every item in the
            // batch, so all items sent in this call share it.
            Guid jobGuid = Guid.NewGuid();
            //予約処理
            foreach (DictationReference item in dictationReservation)
            {
                // Items without reservation info are skipped: they are neither reserved nor
                // reported as errors.
                if (item.SendReservationInfo != null)
                {
                    WorkItemProperties newItem = new WorkItemProperties();

                    if (item.SendReservationInfo.EMail != null)
                    {
                        item.SendReservationInfo.EMail.Guid = jobGuid;
                    }
                    Folder folder = GetFolder(item.FolderPath);

                    //予約送信フォルダに移動するコマンド発行
                    result = ReservationSendOutBox(folder, item, outBoxFolderType, out newItem);
                    // On success, the old path is reported as a changed file with no new path, and
                    // WCSChangeFolderPath is given the old and new folder and file names returned
                    // by ReservationSendOutBox.
                    if (result == ResultCode.NoError)
                    {
                        isReserved = true;
                        ChangedFile changedFile = new ChangedFile(item.FilePath, null);
                        changedFiles.Add(changedFile);
                        FileOperationUtilities.WCSChangeFolderPath(item.FolderPath, item.FileName, newItem.FolderPath, newItem.FileName);
                    }
                    else if (result == ResultCode.CommandComplusfileOperation)
                    {
                        //キャンセル
                        break;
                    }
                    else
                    {
                        CommandProc.ERROR_WORKITEM errorItem = new CommandProc.ERROR_WORKITEM();
                        errorItem.code = result;
                        errorItem.item = item;
                        errorItem.strFolderName = "";
                        errorReservation.Add(errorItem);
                    }
                }
            }

            // Listeners are notified even when changedFiles is empty, for example when the first
            // item failed or was cancelled.
            FileOperation.Instance.NotifyChangeCompleted(changedFiles, ChangeCompletedEventArgs.CommandType.ReserveEmailFTP);

            if (errorReservation.Count > 0)
            {
                /// 処理結果メッセージ
                NotifySyncCommandError(ResultCode.CommandReserveSomeTroubles, errorReservation);
            }

            // リスト更新
            SyncNotify s = new SyncNotify();
            s.ChangedItemNotice();

            // Send requests go out only if at least one item actually reached the outbox.
            if (isReserved)
            {
                if (this.IsOutBoxAutoSend())  // outbox 自動再送か？
                {
                    // 送信要求を出しに行く
                    this.SendRequestTransferOperation();
                }

                    // TM口述予約の場合、転送モジュールに送信要求を出しに行く
                    TransferOperationExec transExec = TransferOperationExec.myInstance;
                    // In the transcription module this second send request is made whether or not
                    // outbox auto-send is on.
                    if (transExec != null && transExec.MyModuleType == ModuleType.TranscriptionModule)
                    {
                        SendRequestTransferOperationForTmDictation();
                    }
            }



            // Only the last processed item's code is returned. For example, if item A succeeds and
            // item B fails with code X, X is returned although A was reserved. If A fails and B
            // succeeds, NoError is returned while A's failure is shown only in the error dialog.
            return result;
        }

        /// <summary>
        /// 文書ファイル操作予約
        /// </summary>
        /// <param name="parentFolder">親フォルダ</param>
        /// <param name="documentList">操作対象の一覧</param>
        /// <param name="outBoxFolderType">OutBoxフォルダタイプ</param>
        /// <param name="commandSpec">非同期操作で必要になるCmd仕様</param>
        /// <returns>処理結果</returns>
        internal ResultCode ReservationDocument(FolderReference parentFolder, List<DocumentReference> documentList, FolderType outBoxFolderType, out CommandSpecification commandSpec)
        {
            // Stays GenericError if documentList is empty, since only the loop assigns it.
            ResultCode result = ResultCode.GenericError;
          
            // Same specification as in ReservationDictation, assigned before any other work.
            commandSpec = new CommandSpecification(false, AsyncCommand.PasteFile);
           
            Logging.Debug(
                    CLASSNAME,
                    "ReservationDocument",
                    Logging.Args(
                        Logging.Str(parentFolder.TargetPath),
                        documentList,
                        outBoxFolderType
                    )
            );

            // In the transcription module, dictation outbox types are changed to the matching
            // document outbox types (DictationEmail to DocumentEMail, DictationFTP to
            // DocumentFTP). Every other type passes through unchanged.
            if (MyModuleType == ModuleType.TranscriptionModule)
            {
                if (outBoxFolderType == FolderType.DictationEmail)
                {
                    outBoxFolderType = FolderType.DocumentEMail;
                }
                else if (outBoxFolderType == FolderType.DictationFTP)
                {
                    outBoxFolderType = FolderType.DocumentFTP;
                }
            }

            List<CommandProc.ERROR_WORKITEM> errorReservation = new List<CommandProc.ERROR_WORKITEM>();

            bool isReserved = false;

            Guid jobGuid = Guid.NewGuid();
            // Unlike ReservationDictation, there is no refresh, validation or user dialog here.
            // SendReservationInfo is read without a null check, so every document in the list
            // needs it set.
            foreach (DocumentReference item in documentList)
            {
                // The moved item returned in newItem is not used by this method.
                WorkItemProperties newItem = new WorkItemProperties();
                if (item.SendReservationInfo.EMail != null)
                {
                    item.SendReservationInfo.EMail.Guid = jobGuid;
                }
                Folder folder = GetFolder(item.FolderPath);
                // Every document in one call shares jobGuid on its e-mail info, as in the
                // dictation path.
                result = ReservationSendOutBox(folder, item, outBoxFolderType, out newItem);
                // Success only sets the flag. No changed-file notice or path update is sent for
                // documents.
                if (result == ResultCode.NoError)
                {
                    isReserved = true;
                }
                else if (result == ResultCode.CommandComplusfileOperation)
                {
                    //キャンセル
                    break;
                }
                else
                {
                    // Each failure except a user cancel is collected so that all failures appear
                    // in one message.
                    CommandProc.ERROR_WORKITEM errorItem = new CommandProc.ERROR_WORKITEM();
                    errorItem.code = result;
                    errorItem.item = item;
                    errorItem.strFolderName = "";
                    errorReservation.Add(errorItem);
                }
            }

            if (errorReservation.Count > 0)
            {
                //処理結果メッセージ
                NotifySyncCommandError(ResultCode.CommandReserveSomeTroubles, errorReservation);
            }

            // リスト更新
            SyncNotify s = new SyncNotify();
            s.ChangedItemNotice();

            // There is no transcription-module-specific send request for documents, only the
            // auto-send check.
            if (isReserved && this.IsOutBoxAutoSend())  // outbox 自動再送か？
            {
                // 送信要求を出しに行く
                this.SendRequestTransferOperation();
            }

            // As with dictations, this is the code of the last processed item, not a summary of
            // the batch.
            return result;
        }

        /// <summary>
        /// 与えられたメールアドレスと署名情報の
        /// E-mail アドレスが同じかどうかを判定する。
        /// ※Lotus notes アドレスは一般的なアドレスに変換して比較
        /// </summary>
        /// <param name="objSender">署名情報</param>
        /// <param name="strAddress">E-mail アドレス</param>
        /// <param name="isExtractAddress">表示名付きならば、アドレスのみを抽出して比較する。 default:false</param>
        /// <returns>結果</returns>
        internal bool IsSameMailAddressForRouting(CfgWfMailAddressInfo objSender, string strAddress, bool isExtractAddress = false)
        {
            // Any missing input, including a missing option manager, means no match rather than an
            // error.
            if (myOptionmanager == null ||
                objSender == null ||
                string.IsNullOrEmpty(objSender.strEmailAddress) ||
                string.IsNullOrEmpty(strAddress)
            )
            {
                return false;
            }

            // The sender's uiProfile selects the e-mail profile, whose uiProtocol decides how the
            // address is normalised and compared.
            CfgMfEmailProfile objProfile = null;
            ((IOptionManager)MyOptionmanager).GetCfgMfEmailProfile(objSender.uiProfile, out objProfile);
            // A sender with no profile never matches, even if the address strings are equal.
            if (objProfile == null)
            {    // 送信者のプロファイルが無い場合は、一致なしとする。
                return false;
            }

            string strSrcAddress = objSender.strEmailAddress;
            // For protocol 5, the stored sender address is converted by NotesAddressConv before
            // comparison. The address it is compared with is used as given.
            if (objProfile.uiProtocol == 5u)
            {   // Lotus Notes アドレスの場合はアドレス形式を抽出して判断する。
                strSrcAddress = NotesAddressConv.ConvAddress(strSrcAddress);
            }

            string extractedAddress;
            // With isExtractAddress set, a sender address such as a display name followed by an
            // address in angle brackets is reduced to the bare address. If extraction fails, the
            // string from the previous step is kept.
            if (isExtractAddress && this.ExtractAddress(strSrcAddress, out extractedAddress))
            {
                strSrcAddress = extractedAddress;
            }

            bool bRet = false;
            // Both branches compare without regard to case. Protocols 6 and 3 upper-case both
            // strings first, for the reason given in the comment below, and the other protocols
            // use the ignore-case overload of String.Compare.
            if (objProfile.uiProtocol == 6u ||
                objProfile.uiProtocol == 3u
            )
            {   // アカウントに % が含まれているときは
                // アドレスチェックに失敗する為大文字と小文字を区別しない比較
                if (String.Compare(strSrcAddress.ToUpper(), strAddress.ToUpper()) == 0)
                {
                    bRet = true;
                }
            }
            else
            {
                if (String.Compare(strSrcAddress, strAddress, true) == 0)
                {
                    bRet = true;
                }
            }

            return bRet;
        }

        /// <summary>
        /// Returns true and the bare address only when the input contains '@' and MailAddress can
        /// parse it. Otherwise extractedAddress stays empty and false is returned.
        /// </summary>
        internal bool ExtractAddress(string address, out string extractedAddress)
        {
            extractedAddress = String.Empty;

            try
            {
                // Strings without '@' are rejected before parsing, so they never reach the
                // exception log.
                if(address.IndexOf('@') < 0)
                {
                    return false;
                }

                // MailAddress accepts the display-name form. For example, an input of a name
                // followed by "<user@host>" yields "user@host".
                MailAddress ma = new MailAddress(address);
                extractedAddress = ma.Address;
                return true;
            }
            catch (Exception e)
            {
                // Parse failures are logged at Info level with the raw input and reported as
                // false. A null input also ends up here, because IndexOf throws.
                DSS.FileOperationLib.Log.Logging.Info(
                    System.Reflection.MethodBase.GetCurrentMethod(),
                    "Extract:FAIL address=[" + address + "]",
                    e);
                return false;
            }
        }
        #endregion Public Methods

        /// <summary>
        /// 文書ファイルの自動配下を判定して関連付けを行う(PM用の便宜メソッド
        /// </summary>
        /// <param name="documentFile">ドキュメントファイルパス</param>
        /// <param name="dictationFolder">音声フォルダのFolderReference</param>
        /// <param name="dictationRef">リンクさせる音声のDictationReference</param>
        /// <param name="commandSpec">非同期操作で必要になるCmd仕様</param>
        /// <returns></returns>
        internal ResultCode AssociateDocument_ForDNS(
            string documentFile,
            FolderReference dictationFolder,
            DictationReference dictationRef,
            out CommandSpecification commandSpec
        )
        {
            // Forwards with receivedDocument set to false, so no manage-file data is applied to
            // the dictation.
            return AssociateDocument_ForDNS(
                        documentFile,
                        dictationFolder,
                        dictationRef,
                        false,
                        out commandSpec
            );
        }
        /// <summary>
        /// Moves documentFile into the My Document folder and links the dictation to it. The link
        /// is stored in the dictation's in-memory item and, if its manage file loads, in its XML.
        /// If receivedDocument is true, typist and transcription dates read from the document's
        /// manage info are also copied to the dictation.
        /// </summary>
        internal ResultCode AssociateDocument_ForDNS(
            string documentFile,
            FolderReference dictationFolder,
            DictationReference dictationRef,
            bool receivedDocument,
            out CommandSpecification commandSpec
        )
        {
            // This command is reported as synchronous with no follow-up asynchronous command.
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

            if (documentFile == null || dictationFolder == null || dictationRef == null)
            {
                Logging.Error(CLASSNAME, "AssociateDocument", ResultCode.InvalidArgument.ToString());
                return ResultCode.InvalidArgument;
            }

            // Virtual folders are rejected, except for the transcriptionist tray.
            if (this.IsVirtualFolder(dictationFolder.FolderType) && dictationFolder.FolderType != FolderType.TranscriptionistTray)
            {
                Logging.Error(CLASSNAME, "AssociateDocument", ResultCode.InvalidOperation.ToString());
                return ResultCode.InvalidOperation;
            }

            // The work item comes from the reference's conversion to WorkItemProperties and is
            // checked for null separately from the argument check above.
            WorkItemProperties dictationWorkItem = dictationRef;
            if (dictationWorkItem == null)
            {
                Logging.Error(CLASSNAME, "AssociateDocument", ResultCode.InvalidOperation.ToString());
                return ResultCode.InvalidOperation;
            }

            if (!File.Exists(documentFile))
            {
                Logging.Error(CLASSNAME, "AssociateDocument", ResultCode.DictationItemNotFound.ToString());
                return ResultCode.DictationItemNotFound;
            }

            Logging.Info(CLASSNAME, "AssociateDocument",
                            Logging.Args(
                                documentFile,
                                Logging.Str(dictationFolder.TargetPath),
                                dictationRef.FileName
                            )
            );

            // Directory part of the source path, for example "C:\in" for "C:\in\a.doc". It is only
            // used in an error log line below.
            string sourceFolderName = documentFile.Substring(0, documentFile.LastIndexOf('\\'));

            Folder pcFolder = null;
            Folder folder = null;
            WorkItemProperties pcItem = null;
            WorkItemProperties dictationItem = null;
            FileInfo pcFileInfo = null;

            bool isSameFilePath = false;

            try
            {
                pcFileInfo = new FileInfo(documentFile);
            }
            catch (Exception e)
            {
                Logging.Error(CLASSNAME, "AssociateDocument", String.Empty, e);
                return ResultCode.GenericError;
            }

            WorkItemProperties manageInfo = null;
            if (receivedDocument)
            {
                // Only for received documents: manageInfo supplies the typist fields copied into
                // the dictation further down. Otherwise it stays null and that copy is skipped.
                MakeNewDocumentPropertyFromManageInfo(pcFileInfo, out manageInfo);
            }

            ResultCode result = ResultCode.NoError;

            // If the dictation's folder is offline or its file is gone, nothing is moved, and the
            // error is reported at ASSOCIATE_END.
            if (!Folder.IsOnline(dictationWorkItem.FolderPath) ||
                !File.Exists(dictationWorkItem.FilePath))
            {    // 音声ファイルが元々ない
                result = ResultCode.DictationItemNotFound;
            }
            else
            {
                // The move into the PC root folder and the dictation update run under this lock,
                // so concurrent links cannot collide on the same target name.
                lock (PCFolderRootSync) // lock PC Rootフォルダ同期オブジェクトの開始
                {
                    string pcFilePath = "";
                    pcFolder = GetFolderFromType(FolderType.MyDocument);
                    if (pcFolder == null)
                    {    // マイ文書フォルダが無い為 関連付けを中止
                        Logging.Error(CLASSNAME, "AssociateDocument", ResultCode.GenericError.ToString());
                        result = ResultCode.GenericError;
                    }
                    else
                    {
                        StringBuilder pcSb = new StringBuilder(pcFolder.TargetPath);
                        // The target keeps the source file name. For example, a My Document folder
                        // path "D:\MyDoc" and the source "C:\in\a.doc" give "D:\MyDoc\a.doc".
                        pcSb.Append("\\" + documentFile.Substring(documentFile.LastIndexOf('\\') + 1));
                        pcFilePath = pcSb.ToString();

                        // If a file with that name already exists, it is replaced, and the new
                        // item later counts as a change rather than an addition.
                        if (File.Exists(pcFilePath))
                        {
                            // String.Compare here ignores case, so a path that differs only
                            // in case counts as the same file and is kept.
                            if (String.Compare(pcFilePath, documentFile, StringComparison.OrdinalIgnoreCase) != 0)
                            {
                                FileInfo fInfo = null;
                                try
                                {
                                    fInfo = new FileInfo(pcFilePath);
                                }
                                catch (Exception e)
                                {
                                    Logging.Error(CLASSNAME, "AssociateDocument", String.Empty, e);
                                    return ResultCode.GenericError;
                                }

                                // A failed delete happens before watching is suspended, so jumping
                                // straight to the end leaves no watch to resume.
                                result = FileOperationUtilities.DeleteFile(fInfo);
                                if (result != ResultCode.NoError)
                                {
                                    Logging.Error(CLASSNAME, "AssociateDocument", result.ToString());
                                    goto ASSOCIATE_END;
                                }
                            }

                            isSameFilePath = true;
                        }

                        // Watching is paused so the move below raises no folder events of its own.
                        // ASSOCIATE_UNLOCK resumes it on every path out of the using block.
                        pcFolder.SuspendWatch();

                        result = ResultCode.NoError;
                        // The access authority for the target path is held only for the move and
                        // item creation and is released before watching resumes.
                        using (FileAccessAuthority authority = FileAccessAuthority.GetAuthority(pcFilePath))
                        {
                            result = FileOperationUtilities.MoveFile(pcFileInfo, pcFilePath);

                            if (result != ResultCode.NoError)
                            {
                                Logging.Error(CLASSNAME, "AssociateDocument", result.ToString());
                                goto ASSOCIATE_UNLOCK;
                            }

                            // From here on documentFile is the new location, and that is what gets
                            // stored as the dictation's link path.
                            documentFile = pcFilePath;

                            try
                            {
                                pcFileInfo = new FileInfo(pcFilePath);
                            }
                            catch (Exception e)
                            {
                                Logging.Error(CLASSNAME, "AssociateDocument", String.Empty, e);
                                result = ResultCode.GenericError;
                                goto ASSOCIATE_UNLOCK;
                            }

                            // Builds the document's item from the dictation's properties. A null
                            // result means the move succeeded but no item will be added to the
                            // folder.
                            MakeNewDocumentPropertyFromDictation(pcFileInfo, dictationWorkItem, "", DateTime.MinValue, out pcItem, true);

                            if (pcItem == null)
                            {
                                Logging.Error(CLASSNAME, "AssociateDocument", "MakeNewDocumentPropertyFromDictation");
                                result = ResultCode.GenericError;
                                goto ASSOCIATE_UNLOCK;
                            }

                            System.Threading.Thread.Sleep(50);  // 処理が速すぎて落ちる環境があるため
                        }

                    ASSOCIATE_UNLOCK:
                        pcFolder.ResumeWatch();

                        if (result != ResultCode.NoError)
                        {
                            goto
                                ASSOCIATE_END;
                        }

                        // Finds the live folder that holds the dictation, based on its file path.
                        // Its WorkItems dictionary is edited in place below.
                        folder = FileOperation.Instance.Processor.GetFolderAutoJudge(dictationFolder, dictationRef.FilePath);

                        if (folder == null)
                        {
                            Logging.Error(CLASSNAME, "AssociateDocument", "GetFolderAutoJudge");
                            result = ResultCode.GenericError;
                            goto ASSOCIATE_END;
                        }

                        // Paused so the item and XML edits cause no folder events.
                        // ASSOCIATE_NOTIFY resumes it, including when the item is not found.
                        folder.SuspendWatch();

                        lock (folder.workItemSync)
                        {
                            // Failing to find the dictation leaves the document already moved into
                            // My Document. Only the error is reported.
                            if (!folder.WorkItems.TryGetValue(dictationRef.IDString, out dictationItem) || dictationItem == null)
                            {
                                Logging.Error(CLASSNAME, "AssociateDocument", "Get source folder:" + Logging.Str(sourceFolderName));
                                result = ResultCode.GenericError;
                                goto ASSOCIATE_NOTIFY;
                            }

                            // The in-memory item is updated even when its manage file fails to
                            // load, but it is saved to XML only when the load succeeds.
                            dictationItem.VRWorkDoc = string.Empty;
                            dictationItem.LinkFilePath = documentFile;
                            dictationItem.Overdue = false;

                            DictationXML xml = new DictationXML(dictationRef.IDString);
                            // The manage file is locked across load, edit and save, and unlocked
                            // right after.
                            xml.Lock();
                            if (xml.LoadFromManageFile())
                            {
                                //DNS:口述の属性情報の入力者、口述内容、作成日、遷移日時を、効果的に文書に反映させる
                                if (manageInfo != null)
                                {
                                    //タイピストidを挿入する
                                    dictationItem.TypistID = manageInfo.TypistID;
                                    //タイピスト氏名を挿入する
                                    dictationItem.Transcriptionist = manageInfo.Transcriptionist;
                                    //処理開始時間を挿入する
                                    dictationItem.TranscriptionStartedDate = manageInfo.TranscriptionStartedDate;
                                    //処理完了時間を挿入する
                                    dictationItem.TranscriptionCompletedDate = manageInfo.TranscriptionCompletedDate;
                                    //差し込む
                                    xml.TypistID = dictationItem.TypistID;
                                    // The XML copy gets the same values that were just written to
                                    // the in-memory item, so both sides agree.
                                    xml.Transcriptionist = dictationItem.Transcriptionist;
                                    xml.TranscriptionStartedDate = dictationItem.TranscriptionStartedDate;
                                    xml.TranscriptionCompletedDate = dictationItem.TranscriptionCompletedDate;
                                }

                                xml.LinkFilePath = dictationItem.LinkFilePath;
                                xml.VRWorkDoc = dictationItem.VRWorkDoc;
                                // Validation runs just before the save so that the link path and
                                // VR document are stored with the rest of the XML.
                                xml.ValidateDictationXML("AssociateDocument -2");
                                xml.Save(dictationItem);
                            }
                            xml.Unlock();
                        }

                    ASSOCIATE_NOTIFY:

                        System.Threading.Thread.Sleep(50);  // 処理が速すぎて落ちる環境があるため
                        // Resumed after the short pause, outside the work-item lock, on both the
                        // success and the not-found paths.
                        folder.ResumeWatch();
                    }
                }   // unlock PC Rootフォルダ同期オブジェクトの終了
            }

        // All failures after the argument checks arrive here through the goto jumps or through the
        // missing-dictation branch and get one error notice. The early returns above skip it.
        ASSOCIATE_END:

            if (result == ResultCode.NoError)
            {
                // Folder notices are sent only when every step ran. If any piece is missing, only
                // the list refresh below happens.
                if (pcItem != null && pcFolder != null && dictationItem != null && folder != null)
                {
                    // A replaced target file is announced as a change, and a new one as an
                    // addition, so the My Document listing does not show it twice.
                    if (isSameFilePath)
                    {
                        pcFolder.ChangeItem(pcItem, Folder.EventType.Innner);
                    }
                    else
                    {
                        pcFolder.AddItem(pcItem, Folder.EventType.Innner);
                    }

                    // 音声に対して関連付けをした事を通知
                    folder.ChangeItem(dictationItem, Folder.EventType.Innner);
                }

                // リスト更新
                SyncNotify s = new SyncNotify();
                s.ChangedItemNotice();
            }
            else
            {
                /// エラーメッセージの処理
                NotifySyncCommandError(result, dictationRef);
            }

            return result;
        }

        /// <summary>
        /// 文書ファイルの配下を指示して関連付けを行う
        /// </summary>
        /// <param name="documentFile">ドキュメントファイルパス</param>
        /// <param name="dictationFolder">音声フォルダのFolderReference</param>
        /// <param name="dictationRef">リンクさせる音声のDictationReference</param>
        /// <param name="commandSpec">非同期操作で必要になるCmd仕様</param>
        /// <returns></returns>
        internal ResultCode AssociateDocument(
            string documentFile,
            FolderReference dictationFolder,
            DictationReference dictationRef,
            out CommandSpecification commandSpec
        )
        {
            // Passes false as the fourth argument, so the document is linked without applying
            // received manage-file data.
            return this.AssociateDocument(
                        documentFile,
                        dictationFolder,
                        dictationRef,
                        false,
                        out commandSpec
            );
        }
    }
}
