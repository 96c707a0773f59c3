/*
 * Links a document file to a dictation work item, removes such links (including a
 * voice-recognition work document), edits a document's lock state and opens a document. Each
 * command checks its arguments, confirms the files are reachable, then holds PCFolderRootSync and
 * the affected folder's workItemSync while it updates both the in-memory WorkItemProperties and
 * the DictationXML manage file, suspending the folder watcher around those writes. Failures jump
 * through goto labels to one exit block per method: success raises ChangeItem or AddItem on the
 * folders plus a SyncNotify, failure calls NotifySyncCommandError. OpenDocument has no such exit
 * block and only launches the file.
 */
using System;
using System.IO;
using System.Collections.Concurrent;	//ASYNC API
using System.Windows.Forms; // MessageBox
using System.Collections; // hashtable
using DSS.FileOperationLib.Log;
using System.Text;
using System.Linq;

using DSS.FolderLib;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.GUIResourceLib;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// ファイル関連操作の処理を行うクラス。
    /// </summary>
    internal partial class FileOperationProcessor // operation processor
    {
        #region Specification Methods

        #region Associate Document to Dictation

        //
        //
        // Associate Document to Dictation
        //
        //

        // ドキュメントファイルを口述にリンクさせます。
        internal ResultCode AssociateDocument(
            string documentFile, FolderReference dictationFolder, DictationReference dictationRef, bool receivedDocument, out CommandSpecification commandSpec)
        {
            // commandSpec is assigned before any check so the out parameter is set on every
            // return, including the early error returns below.
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

            // These early returns bypass the L5 exit block, so invalid arguments are logged but
            // never reach NotifySyncCommandError.
            if (documentFile == null || dictationFolder == null || dictationRef == null)
            {
                Logging.Error(CLASSNAME, "AssociateDocument", ((ResultCode)(-99997)).ToString());
                return (ResultCode)(-99997);
            }
            // Virtual folder types are refused, with the transcriptionist tray as the one allowed
            // exception.
            if (this.IsVirtualFolder(dictationFolder.FolderType) && dictationFolder.FolderType != FolderType.TranscriptionistTray)
            {
                Logging.Error(CLASSNAME, "AssociateDocument", ((ResultCode)(-99998)).ToString());
                return (ResultCode)(-99998);
            }
            // TargetPath and PathIs are both null-checked first, so a reference without a resolved
            // path skips the device test instead of throwing.
            if (dictationFolder.TargetPath != null &&
                dictationFolder.TargetPath.PathIs != null && 
                IsDeviceFolder(dictationFolder.TargetPath.PathIs))
            {
                Logging.Error(CLASSNAME, "AssociateDocument", ((ResultCode)(-99998)).ToString() + " : dictation is Device File");
                return (ResultCode)(-99998);
            }

            // Later code reads paths and the VR work document from this WorkItemProperties view of
            // the reference, and it is null-checked before that use.
            WorkItemProperties dictation = dictationRef;
            if (dictation == null)
            {
                Logging.Error(CLASSNAME, "AssociateDocument", ((ResultCode)(-99998)).ToString());
                return (ResultCode)(-99998);
            }

            //check file is exist
            if (!File.Exists(documentFile))
            {
                // A missing document file returns -99986 directly; the same code is used further
                // down when the dictation itself is unreachable.
                Logging.Error(CLASSNAME, "AssociateDocument", ((ResultCode)(-99986)).ToString());
                return (ResultCode)(-99986);
            }
            Logging.Info(CLASSNAME, "AssociateDocument", Logging.Args(documentFile, Logging.Str(dictationFolder.TargetPath), dictationRef.FileName));

            // The document's directory is cut at the last backslash, e.g. C:\Docs\a.doc gives
            // C:\Docs; the path must contain a backslash, since LastIndexOf returns -1 otherwise
            // and Substring(0, -1) throws.
            string targetFolderPath = documentFile.Substring(0, documentFile.LastIndexOf('\\'));

            Folder destFolder = null;
            Folder sourceFolder = null;
            WorkItemProperties destItem = null;
            WorkItemProperties sourceItem = null;
            FileInfo documentFileInfo = null;
            // need_delete records that a same-named file in the MyDocument folder was replaced, so
            // the exit block raises ChangeItem rather than AddItem.
            bool need_delete = false;
            // addNewItem marks the branch where the document was copied into the MyDocument folder
            // instead of being linked in place.
            bool addNewItem = false;

            try
            {
                // FileInfo can throw on a malformed path; that failure returns -99995 without a
                // sync error notice.
                documentFileInfo = new FileInfo(documentFile);
            }
            catch (Exception ex)
            {
                Logging.Error(CLASSNAME, "AssociateDocument", string.Empty, ex);
                return (ResultCode)(-99995);
            }

            // When the document was received, the typist ID, transcriptionist and transcription
            // dates read from its manage information are later copied onto both the document item
            // and the dictation item.
            WorkItemProperties transferred_item_for_synced_folder = null;
            if (receivedDocument)
            {
                MakeNewDocumentPropertyFromManageInfo(documentFileInfo, out transferred_item_for_synced_folder);
            }

            ResultCode result = 0;
            // If the dictation's folder is offline or its file is gone, every update is skipped
            // and L5 reports -99986 through NotifySyncCommandError.
            if (!Folder.IsOnline(dictation.FolderPath) || !File.Exists(dictation.FilePath))
            {
                result = (ResultCode)(-99986);
            }
            else
            {
                // An existing voice-recognition work document is deleted before linking; a failed
                // delete is only logged and the association continues.
                if (!string.IsNullOrWhiteSpace(dictation.VRWorkDoc) && System.IO.File.Exists(dictation.VRWorkDoc))
                {
                    FileInfo fileInfo = null;
                    try
                    {
                        fileInfo = new FileInfo(dictation.VRWorkDoc);
                    }
                    catch (Exception ex)
                    {
                        Logging.Error(CLASSNAME, "AssociateDocument", "音声認識して作成した一時ドキュメントの削除", ex);
                        return (ResultCode)(-99995);
                    }
                    ResultCode resultReplacementDeletion = FileOperationUtilities.DeleteFile(fileInfo);
                    if (resultReplacementDeletion != (ResultCode)0)
                    {
                        Logging.Error(CLASSNAME, "AssociateDocument", "音声認識して作成した一時ドキュメントの削除" + " : " + resultReplacementDeletion.ToString());
                    }
                }

                // The root lock is held for the whole lookup-and-update sequence, and per-folder
                // workItemSync locks are always taken inside it, keeping the lock order root then
                // folder.
                lock (PCFolderRootSync)
                {
                    // A document outside every managed folder is copied into the MyDocument
                    // folder, and the copy, not the original, becomes the linked file.
                    if (!IsContainedInManagementFolder(targetFolderPath))
                    {
                        addNewItem = true;

                        string destFilePath = String.Empty;
                        destFolder = this.GetFolderFromType(FolderType.MyDocument);
                        if (destFolder == null)
                        {
                            Logging.Error(CLASSNAME, "AssociateDocument", ((ResultCode)(-99995)).ToString());
                            result = (ResultCode)(-99995);
                            goto L5;
                        }
                        else
                        {
                            // The destination is the MyDocument target path plus the file name,
                            // e.g. C:\Docs\a.doc with target D:\MyDoc gives D:\MyDoc\a.doc.
                            StringBuilder sb = new StringBuilder(destFolder.TargetPath);
                            sb.Append(@"\");
                            sb.Append(documentFile.Substring(documentFile.LastIndexOf('\\') + 1));
                            destFilePath = sb.ToString();
                            // On a name clash the user is asked; answering No returns 0 with
                            // nothing linked and no SyncNotify, while Yes deletes the existing
                            // file first.
                            if (File.Exists(destFilePath))
                            {
                                if (MessageBox.Show(
                                        string.Format(Glossary.GetString(SR.DocumentNameAlreadyExistInMyDocumentFolder), destFilePath.Substring(destFilePath.LastIndexOf('\\') + 1)), 
                                        Glossary.GetString(SR.FolderOperationWarning), 
                                        MessageBoxButtons.YesNo, 
                                        MessageBoxIcon.Question) == DialogResult.No)
                                {
                                    return (ResultCode)0;
                                }
                                FileInfo destFile = null;
                                try
                                {
                                    destFile = new FileInfo(destFilePath);
                                }
                                catch (Exception ex)
                                {
                                    Logging.Error(CLASSNAME, "AssociateDocument", string.Empty, ex);
                                    return (ResultCode)(-99995);
                                }
                                result = FileOperationUtilities.DeleteFile(destFile);
                                if (result != (ResultCode)0)
                                {
                                    Logging.Error(CLASSNAME, "AssociateDocument", result.ToString());
                                    goto L5;
                                }
                                need_delete = true;
                            }

                            // From here every path passes L0, so ResumeWatch runs whether the copy
                            // succeeds or fails.
                            destFolder.SuspendWatch();

                            result = (ResultCode)0;
                            // The copy and item creation run while the access authority for
                            // destFilePath is held; a goto out of the using block still disposes
                            // it.
                            using (FileAccessAuthority.GetAuthority(destFilePath))
                            {
                                result = FileOperationUtilities.CopyFile(documentFileInfo, destFilePath);
                                if (result != (ResultCode)0)
                                {
                                    Logging.Error(CLASSNAME, "AssociateDocument", result.ToString());
                                    goto L0;
                                }
                                // From this point documentFile and documentFileInfo refer to the
                                // copy, so the dictation's LinkFilePath will point into the
                                // MyDocument folder.
                                documentFile = destFilePath;
                                try
                                {
                                    documentFileInfo = new FileInfo(destFilePath);
                                }
                                catch (Exception ex)
                                {
                                    Logging.Error(CLASSNAME, "AssociateDocument", string.Empty, ex);
                                    result = (ResultCode)(-99995);
                                    goto L0;
                                }

                                // destItem is left null when the property cannot be built, which
                                // is treated as -99995.
                                MakeNewDocumentPropertyFromDictation(documentFileInfo, dictation, string.Empty, DateTime.MinValue, out destItem, true);
                                if (destItem == null)
                                {
                                    Logging.Error(CLASSNAME, "AssociateDocument", "MakeNewDocumentPropertyFromDictation");
                                    result = (ResultCode)(-99995);
                                    goto L0;
                                }
                                // The same 50 ms pause before resuming the watcher is repeated
                                // after each later suspended write in this method.
                                System.Threading.Thread.Sleep(50);
                            }

						L0:
                            destFolder.ResumeWatch();

                            // On success the managed-folder lookup is skipped, since the copied
                            // document's item already exists, and control goes straight to the
                            // dictation update at L3.
                            if (result == (ResultCode)0)
                            {
                                goto L3;
                            }
                            else
                            {
                                goto L5;
                            }
                        }
                    }

                    // 元ファイルフォルダ取得
                    destFolder = GetFolder(targetFolderPath);
                    // For a document already in a managed folder, its folder is found by directory
                    // path; no Folder instance gives -99995.
                    if (destFolder == null)
                    {
                        Logging.Error(CLASSNAME, "AssociateDocument", "Get folder:" + Logging.Str(targetFolderPath));
                        result = (ResultCode)(-99995);
                        goto L5;
                    }

                    destFolder.SuspendWatch();

                    lock (destFolder.workItemSync)
                    {
                        // Items are keyed by the document's full path; an existing item is
                        // overwritten from the dictation, otherwise a new one is built, and either
                        // way the exit block raises ChangeItem for this branch.
                        if (!destFolder.WorkItems.TryGetValue(documentFile, out destItem) || destItem == null)
                        {
                            MakeNewDocumentPropertyFromDictation(documentFileInfo, dictation, string.Empty, DateTime.MinValue, out destItem, true);
                            if (destItem == null)
                            {
                                Logging.Error(CLASSNAME, "AssociateDocument", "MakeNewDocumentPropertyFromDictation");
                                result = (ResultCode)(-99995);
                                goto L2;
                            }
                        }
                        else
                        {
                            OverwriteDocumentFromDictation(destItem, dictation, string.Empty, DateTime.MinValue, true);
                        }
                        // The transferred transcription fields go to the in-memory item always,
                        // but to the manage file only when it loads; Unlock runs after Lock
                        // whether or not the load succeeded.
                        if (destItem != null && transferred_item_for_synced_folder != null)
                        {
                            DictationXML destItemDX = new DictationXML(destItem.FilePath);
                            destItemDX.Lock();
                            if (destItemDX.LoadFromManageFile())
                            {
                                destItem.TypistID = transferred_item_for_synced_folder.TypistID;
                                destItem.Transcriptionist = transferred_item_for_synced_folder.Transcriptionist;
                                destItem.TranscriptionStartedDate = transferred_item_for_synced_folder.TranscriptionStartedDate;
                                destItem.TranscriptionCompletedDate = transferred_item_for_synced_folder.TranscriptionCompletedDate;
                                destItemDX.TypistID = destItem.TypistID;
                                destItemDX.Transcriptionist = destItem.Transcriptionist;
                                destItemDX.TranscriptionStartedDate = destItem.TranscriptionStartedDate;
                                destItemDX.TranscriptionCompletedDate = destItem.TranscriptionCompletedDate;
                                destItemDX.ValidateDictationXML("AssociateDocument -1");
                                destItemDX.Save(destItem);
                            }
                            destItemDX.Unlock();
                        }
                    }

					// Reached on success and on property failure alike, so the watcher resumes
					// before a failure is passed on to L5.
					L2:
                    System.Threading.Thread.Sleep(50);
                    destFolder.ResumeWatch();

                    if (result != (ResultCode)0)
                    {
                        goto L5;
                    }

					// L3 starts the dictation-side update, shared by the copied and the in-place
					// branches.
					L3:
                    //Get Kicked Folder 口述が移動元の操作
                    sourceFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(dictationFolder, dictationRef.FilePath);
                    if (sourceFolder == null)
                    {
                        Logging.Error(CLASSNAME, "AssociateDocument", "GetFolderAutoJudge");
                        result = (ResultCode)(-99995);
                        goto L5;
                    }

                    sourceFolder.SuspendWatch();

                    lock (sourceFolder.workItemSync)
                    {
                        // The dictation item is keyed by IDString; a missing item jumps to L4 so
                        // the suspended watcher is resumed before the error reaches L5.
                        if (!sourceFolder.WorkItems.TryGetValue(dictationRef.IDString, out sourceItem) || sourceItem == null)
                        {
                            Logging.Error(CLASSNAME, "AssociateDocument", "Get source folder:" + Logging.Str(targetFolderPath));
                            result = (ResultCode)(-99995);
                            goto L4;
                        }

                        // documentFile is the copied path in the MyDocument branch and the
                        // original path otherwise.
                        sourceItem.LinkFilePath = documentFile;

                        // remove_vr keeps whether a VR work document existed before it is cleared,
                        // so the recognition flags are reset only in that case.
                        bool remove_vr = false;
                        if (!string.IsNullOrEmpty(sourceItem.VRWorkDoc))
                        {
                            remove_vr = true;
                        }

                        sourceItem.VRWorkDoc = string.Empty;
                        // Linking a document clears the overdue flag on the dictation.
                        sourceItem.Overdue = false; //期限切れ

                        DictationXML sourceItemDX = new DictationXML(dictationRef.IDString);

                        sourceItemDX.Lock();
                        // The in-memory changes above stay even when the manage file fails to
                        // load; only the XML save is skipped then.
                        if (sourceItemDX.LoadFromManageFile())
                        {
                            if (transferred_item_for_synced_folder != null)
                            {
                                sourceItem.TypistID = transferred_item_for_synced_folder.TypistID;
                                sourceItem.Transcriptionist = transferred_item_for_synced_folder.Transcriptionist;
                                sourceItem.TranscriptionStartedDate = transferred_item_for_synced_folder.TranscriptionStartedDate;
                                sourceItem.TranscriptionCompletedDate = transferred_item_for_synced_folder.TranscriptionCompletedDate;
                                sourceItemDX.TypistID = sourceItem.TypistID;
                                sourceItemDX.Transcriptionist = sourceItem.Transcriptionist;
                                sourceItemDX.TranscriptionStartedDate = sourceItem.TranscriptionStartedDate;
                                sourceItemDX.TranscriptionCompletedDate = sourceItem.TranscriptionCompletedDate;
                            }
                            sourceItemDX.LinkFilePath = sourceItem.LinkFilePath;
                            sourceItemDX.VRWorkDoc = sourceItem.VRWorkDoc;
                            if (remove_vr)
                            {
                                sourceItem.VoiceRecognition = false;
                                sourceItem.RecognitionDone = false;
                                sourceItemDX.VoiceRecognition = false;
                                sourceItemDX.RecognitionDone = false;
                            }
                            sourceItemDX.ValidateDictationXML("AssociateDocument -2");
                            sourceItemDX.Save(sourceItem);
                        }
                        sourceItemDX.Unlock();
                    }
					// L4 is reached on success and on a missing dictation item, so ResumeWatch
					// always follows SuspendWatch here.
					L4:
                    System.Threading.Thread.Sleep(50);
                    sourceFolder.ResumeWatch();
                }//lock
            }

			// Single exit for every path that passed the early checks; it chooses between success
			// notifications and a sync error notice.
			L5:
            if (result == (ResultCode)0)
            {
                // Folder notifications need both items and both folders to be set, which the full
                // success path provides.
                if (destItem != null && destFolder != null && sourceItem != null && sourceFolder != null)
                {
                    //destFolderは、特殊IOフォルダがあるので、どちらの場合も通知を行う
                    //リコール移動では、item変化が必要なため、事前に同じアイテムがあったかどうかで判定
                    if (addNewItem) {
                        if (need_delete) {
                            destFolder.ChangeItem(destItem, Folder.EventType.Innner);
                        } else {
                            destFolder.AddItem(destItem, Folder.EventType.Innner);
                        }
                    } else {
                        destFolder.ChangeItem(destItem, Folder.EventType.Innner);
                    }
                    // The dictation's folder is notified so its LinkFilePath, VR and overdue
                    // changes show up.
                    sourceFolder.ChangeItem(sourceItem, Folder.EventType.Innner);
                }
                // A SyncNotify change notice follows every successful association.
                SyncNotify sn = new SyncNotify();
                sn.ChangedItemNotice();
            }
            else
            {
                // Every failure that reaches L5 is reported with the dictation it concerned.
                NotifySyncCommandError(result, dictation);
            }
            return result;
        }


        // 口述からドキュメントファイルのリンクを解除します。
        internal ResultCode RemoveAssociateDocument(
            FolderReference parentFolderRef, DictationReference dictationRef, out CommandSpecification commandSpec)
        {
            // Set first so the out parameter is assigned on every return path.
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

            // Null arguments return -99997 directly, skipping the error notice in the exit block.
            if (parentFolderRef == null || dictationRef == null)
            {
                Logging.Error(CLASSNAME, "RemoveAssociateDocument", ((ResultCode)(-99997)).ToString());
                return (ResultCode)(-99997);
            }
            // Same rule as AssociateDocument: virtual folders are refused except the
            // transcriptionist tray.
            if (this.IsVirtualFolder(parentFolderRef.FolderType) && parentFolderRef.FolderType != FolderType.TranscriptionistTray)
            {
                Logging.Error(CLASSNAME, "RemoveAssociateDocument", ((ResultCode)(-99998)).ToString());
                return (ResultCode)(-99998);
            }
            Logging.Info(CLASSNAME, "RemoveAssociateDocument", Logging.Args(Logging.Str(parentFolderRef.TargetPath), dictationRef.FileName));

            // documentFile receives the dictation's LinkFilePath under the folder lock and is then
            // used to find the document's own folder and item.
            string documentFile = "";

            WorkItemProperties sourceDocumentItem = null;
            WorkItemProperties sourceItem = null;
            Folder sourceDocumentFolder = null;
            Folder sourceFolder = null;
            ResultCode result = 0;

            //online-ness check
            if (!Folder.IsOnline(dictationRef.FolderPath) || !File.Exists(dictationRef.FilePath))
            {
                // An offline folder or missing dictation file skips all updates and is reported
                // from L0.
                result = (ResultCode)(-99986);
            }
            else
            {
                lock (PCFolderRootSync)
                {
                    // Resolves the folder that holds the dictation item, as in AssociateDocument.
                    sourceFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(parentFolderRef, dictationRef.FilePath);
                    if (sourceFolder == null)
                    {
                        Logging.Error(CLASSNAME, "RemoveAssociateDocument", "Get source folder:" + Logging.Str(parentFolderRef.TargetPath));
                        result = (ResultCode)(-99995);
                        goto L0;
                    }

                    lock (sourceFolder.workItemSync)
                    {
                        // The dictation item is keyed by IDString; a missing item gives -99995.
                        if (!sourceFolder.WorkItems.TryGetValue(dictationRef.IDString, out sourceItem) || sourceItem == null)
                        {
                            Logging.Error(CLASSNAME, "RemoveAssociateDocument", "Get item:" + Logging.Str(dictationRef.IDString));
                            result = (ResultCode)(-99995);
                            goto L0;
                        }

                        // A dictation with no linked document gives -99998; unlike the early
                        // returns this goes through L0 and is reported.
                        if (string.IsNullOrWhiteSpace(sourceItem.LinkFilePath))
                        {
                            Logging.Error(CLASSNAME, "RemoveAssociateDocument", ((ResultCode)(-99998)).ToString());
                            result = (ResultCode)(-99998);
                            goto L0;
                        }

                        // The watcher is suspended only after every check has passed, so no
                        // failure path above leaves it suspended.
                        sourceFolder.SuspendWatch();

                        // The link path is kept before being cleared; the in-memory link is
                        // cleared even if the manage file cannot be loaded.
                        documentFile = sourceItem.LinkFilePath;
                        sourceItem.LinkFilePath = "";
                        DictationXML sourceItemDX = new DictationXML(dictationRef.IDString);
                        sourceItemDX.Lock();

                        if (sourceItemDX.LoadFromManageFile())
                        {
                            sourceItemDX.LinkFilePath = "";
                            sourceItemDX.ValidateDictationXML("RemoveAssociateDocument");
                            sourceItemDX.Save(sourceItem);
                        }
                        sourceItemDX.Unlock();

                        sourceFolder.ResumeWatch();

                        if (result != (ResultCode)0)
                        {
                            goto L0;
                        }
                    }//lock (sourceFolder.workItemSync)

                    //Universalフォルダ（未ロカール環境のFolderインスタンスは存在しない）
                    sourceDocumentFolder = this.GetFolder(Path.GetDirectoryName(documentFile));
                    // The linked document's folder is found from the directory of the saved link
                    // path; without a Folder instance the result is -99995.
                    if (sourceDocumentFolder == null)
                    {
                        Logging.Error(CLASSNAME, "RemoveAssociateDocument", "Get source folder:" + documentFile);
                        result = (ResultCode)(-99995);
                        goto L0;
                    }

                    lock (sourceDocumentFolder.workItemSync)
                    {
                        // Document items are keyed by full path; if this lookup fails, the
                        // dictation side has already been unlinked and saved, and only the
                        // document side stays unchanged.
                        if (!sourceDocumentFolder.WorkItems.TryGetValue(documentFile, out sourceDocumentItem) || sourceDocumentItem == null)
                        {
                            Logging.Error(CLASSNAME, "RemoveAssociateDocument", "Get item:" + Logging.Str(documentFile));
                            result = (ResultCode)(-99995);
                            goto L0;
                        }

                        // The document item's link information is removed only after the dictation
                        // side is saved.
                        RemoveDocumentInfoOfDictationLink(sourceDocumentItem, true);
                        // Leaving by goto releases both locks normally before the exit block runs.
                        goto L0;
                    }


                }//lock
            }

			L0:
            if (result == (ResultCode)0)
            {
                // Both folders are notified so the dictation and the document each show the
                // removed link.
                if (sourceDocumentFolder != null && sourceDocumentItem != null && sourceFolder != null && sourceItem != null)
                {
                    sourceDocumentFolder.ChangeItem(sourceDocumentItem, Folder.EventType.Innner);
                    sourceFolder.ChangeItem(sourceItem, Folder.EventType.Innner);
                }
                SyncNotify sn = new SyncNotify();
                sn.ChangedItemNotice();
            }
            else
            {
                // Failures are reported against the dictation reference.
                NotifySyncCommandError(result, dictationRef);
            }
            return result;
        }

		// 口述から音声認識で作成したドキュメントを解除して削除します。
		internal ResultCode RemoveAssociateDocumentSR(
			FolderReference parentFolderRef, DictationReference dictationRef, out CommandSpecification commandSpec)
		{
			// Set first so the out parameter is assigned on every return path.
			commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
			// Null arguments return -99997 without reaching the error notice at L0.
			if (parentFolderRef == null || dictationRef == null)
			{
				Logging.Error(CLASSNAME, "RemoveAssociateDocumentSR", ((ResultCode)(-99997)).ToString());
				return (ResultCode)(-99997);
			}
			// Same virtual-folder rule as the other commands, with the transcriptionist tray
			// allowed.
			if (this.IsVirtualFolder(parentFolderRef.FolderType) && parentFolderRef.FolderType != FolderType.TranscriptionistTray)
			{
				Logging.Error(CLASSNAME, "RemoveAssociateDocumentSR", ((ResultCode)(-99998)).ToString());
				return (ResultCode)(-99998);
			}
			Logging.Info(CLASSNAME, "RemoveAssociateDocumentSR", Logging.Args(Logging.Str(parentFolderRef.TargetPath), dictationRef.FileName));

            // documentFile receives the VR work document path under the folder lock and is deleted
            // once the dictation has been updated.
            string documentFile = "";

            WorkItemProperties sourceItem = null;
			Folder sourceFolder = null;
			ResultCode result = (ResultCode) 0;

			//online-ness check
			if (!Folder.IsOnline(dictationRef.FilePath) || !System.IO.File.Exists(dictationRef.FilePath))
			{
				// If the check fails nothing is changed or deleted, and L0 reports -99986.
				result = (ResultCode)(-99986);
			}
			else
			{
				lock (PCFolderRootSync)
				{
					// Resolves the folder holding the dictation item, as in the other link
					// commands.
					sourceFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(parentFolderRef, dictationRef.FilePath);
					if (sourceFolder == null)
					{
						Logging.Error(CLASSNAME, "RemoveAssociateDocumentSR", "Get source folder:" + Logging.Str(parentFolderRef.TargetPath));
						result = (ResultCode)(-99995);
						goto L0;
					}

					lock (sourceFolder.workItemSync)
					{
						// A missing dictation item gives -99995 and is reported from L0.
						if (!sourceFolder.WorkItems.TryGetValue(dictationRef.IDString, out sourceItem) || sourceItem == null)
						{
							Logging.Error(CLASSNAME, "RemoveAssociateDocumentSR", "Get item:" + Logging.Str(dictationRef.IDString));
							result = (ResultCode)(-99995);
							goto L0;
						}

						// A dictation with no VR work document gives -99998; nothing is changed or
						// deleted.
						if (string.IsNullOrWhiteSpace(sourceItem.VRWorkDoc))
						{
							Logging.Error(CLASSNAME, "RemoveAssociateDocumentSR", ((ResultCode)(-99998)).ToString());
							result = (ResultCode)(-99998);
							goto L0;
						}

						// The watcher is suspended only after every check has passed.
						sourceFolder.SuspendWatch();

                        // The VR path is kept before clearing; the item is reset to
                        // DictationProcess.None and DictationStatus.OutOfSubject in memory whether
                        // or not the manage file loads.
                        documentFile = sourceItem.VRWorkDoc;
                        sourceItem.VRWorkDoc = "";
						sourceItem.DictationProcess = DictationProcess.None;
						sourceItem.DictationStatus = DictationStatus.OutOfSubject;
						DictationXML sourceItemDX = new DictationXML(dictationRef.IDString);
						sourceItemDX.Lock();

						if (sourceItemDX.LoadFromManageFile())
						{
							// In the manage file the VR path and both recognition flags are
							// cleared together.
							sourceItemDX.VRWorkDoc = "";
							sourceItemDX.RecognitionDone = false;
							sourceItemDX.VoiceRecognition = false;
							sourceItemDX.ValidateDictationXML("RemoveAssociateDocumentSR");
							sourceItemDX.Save(sourceItem);
						}
						sourceItemDX.Unlock();

						sourceFolder.ResumeWatch();

						if (result != (ResultCode)0)
						{
							goto L0;
						}
					}//lock (sourceFolder.workItemSync)

                    //認識結果テキストを削除
                    System.IO.FileInfo documentFileInfo = new System.IO.FileInfo(documentFile);
                    // The recognition result file is deleted only after the dictation has been
                    // saved; the delete result is not checked, so a failed delete still ends with
                    // result 0.
                    FileOperationUtilities.DeleteFile(documentFileInfo);
                }//lock
			}

			// Single exit; success raises the dictation folder change and a SyncNotify, failure a
			// sync error notice.
			L0:
			if (result == (ResultCode)0)
			{
                //SRフォルダに認識結果テキスト無いのでフォルダ通知は不要(SRフォルダの操作先となるWAフォルダは再描画されるので情報更新できる)
				if (sourceFolder != null && sourceItem != null)
				{
					// Only the dictation's folder gets ChangeItem here, as the existing note above
					// explains.
					sourceFolder.ChangeItem(sourceItem, Folder.EventType.Innner);
				}
				SyncNotify sn = new SyncNotify();
				sn.ChangedItemNotice();
			}
			else
			{
				NotifySyncCommandError(result, dictationRef);
			}
			return result;
		}


        #endregion

        #region Edit Document

        //
        //
        //  EditDocument: edit document
        //
        //
        // 指定されたドキュメントの属性を編集する
        // 属性は isLocked
        internal ResultCode EditDocument(DocumentReference targetDocumentRef, out CommandSpecification commandSpec)
        {
            // Set first so the out parameter is assigned on every return path.
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
            ResultCode result = 0;

            // A null reference returns -99997 without reaching NotifySyncCommandError.
            if (targetDocumentRef == null)
            {
                Logging.Error(CLASSNAME, "EditDocument", ((ResultCode)(-99997)).ToString());
                return (ResultCode)(-99997);
            }

            DocumentReference item = null;
            WorkItemProperties destItem = null;
            Folder destFolder = null;

            // Unlike the link commands there is no virtual-folder check here; only the folder's
            // online state and the document file's existence are tested.
            if (!Folder.IsOnline(targetDocumentRef.FolderPath) || !System.IO.File.Exists(targetDocumentRef.FilePath))
            {
                result = (ResultCode)(-99986);
            }
            else
            {
                lock (PCFolderRootSync)
                {
                    // A document's IDString is used as its full path: its directory locates the
                    // folder and the whole string keys the item.
                    destFolder = GetFolder(Path.GetDirectoryName(targetDocumentRef.IDString));
                    if (destFolder == null)
                    {
                        Logging.Error(CLASSNAME, "EditDocument", "Get source folder:" + Logging.Str(targetDocumentRef.IDString));
                        result = (ResultCode)(-99995);
                        goto L0;
                    }

                    lock (destFolder.workItemSync)
                    {
                        // A missing document item gives -99995 and is reported from L0.
                        if (!destFolder.WorkItems.TryGetValue(targetDocumentRef.IDString, out destItem) || destItem == null)
                        {
                            Logging.Error(CLASSNAME, "EditDocument", "Get item:" + Logging.Str(targetDocumentRef.IDString));
                            result = (ResultCode)(-99995);
                            goto L0;
                        }

                        // item is a DocumentReference built from the stored item, used to compare
                        // its current IsLocked with the requested value.
                        item = new DocumentReference(destItem);

                        destFolder.SuspendWatch();
                        DictationXML documentItemDX = new DictationXML(targetDocumentRef.IDString);
                        documentItemDX.Lock();
                        // The load result is not checked; validation and Save below run either
                        // way.
                        documentItemDX.LoadFromManageFile();

                        // Only a change in lock state touches the file attribute, the manage file
                        // flag and the operation log; otherwise the manage file is just validated
                        // and saved.
                        if (item.IsLocked != targetDocumentRef.IsLocked)
                        {
                            //Executing lock as attribute of file
                            item.IsLocked = targetDocumentRef.IsLocked;
                            // Only the ReadOnly bit is set or cleared, keeping other attributes,
                            // e.g. Archive|ReadOnly unlocked becomes Archive; any exception is
                            // swallowed and the XML and log are updated anyway.
                            try
                            {
                                FileAttributes atts = System.IO.File.GetAttributes(item.FilePath);
                                if (item.IsLocked)
                                {
                                    atts |= FileAttributes.ReadOnly;
                                }
                                else
                                {
                                    atts &= ~FileAttributes.ReadOnly;
                                }
                                System.IO.File.SetAttributes(item.FilePath, atts);
                            }
                            catch (Exception) { }

                            // The manage file records the requested lock state even if the file
                            // attribute could not be changed.
                            documentItemDX.IsLocked = targetDocumentRef.IsLocked;

                            if (targetDocumentRef.IsLocked)
                            {
                                // Locking and unlocking are written to the operation log as
                                // separate events for the stored item.
                                this.opearionLog.ItemLocked(destItem);
                            }
                            else
                            {
                                this.opearionLog.ItemUnlocked(destItem);
                            }
                        }
                        documentItemDX.ValidateDictationXML("EditDocument");
                        // The requested reference, not the stored item, is passed to Save.
                        documentItemDX.Save(targetDocumentRef);
                        documentItemDX.Unlock();
                        destFolder.ResumeWatch();
                    }

                }
            }

			L0:
            if (result == (ResultCode)0)
            {
                // The folder is notified with the requested reference, carrying the new lock
                // state.
                if (targetDocumentRef != null && destFolder != null)
                {
                    destFolder.ChangeItem(targetDocumentRef, Folder.EventType.Innner);
                }
                SyncNotify sn = new SyncNotify();
                sn.ChangedItemNotice();
            }
            else
            {
                // Failures are reported against the requested document reference.
                NotifySyncCommandError(result, targetDocumentRef);
            }
            return result;
        }

        #endregion

        #region Open Document

        //
        //
        //  OpenDocument: Open document
        //
        //
        // ドキュメントファイルを読み込みます。
        internal ResultCode OpenDocument(FolderReference parentFolderRef, DocumentReference documentRef, out CommandSpecification commandSpec)
        {
            // Set first so the out parameter is assigned on every return path.
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
            // Every failure in this method returns directly; OpenDocument never calls
            // NotifySyncCommandError or SyncNotify.
            if (parentFolderRef == null || documentRef == null)
            {
                Logging.Error(CLASSNAME, "OpenDocument", ((ResultCode)(-99997)).ToString());
                return (ResultCode)(-99997);
            }

            // Virtual folders other than the transcriptionist tray are refused with -99998.
            if (this.IsVirtualFolder(parentFolderRef.FolderType) && parentFolderRef.FolderType != FolderType.TranscriptionistTray)
            {
                Logging.Error(CLASSNAME, "OpenDocument", "Virtual Folder");
                return (ResultCode)(-99998);
            }
            Logging.Info(CLASSNAME, "OpenDocument", Logging.Args(Logging.Str(parentFolderRef.TargetPath), documentRef.FileName));

            Folder folderForItem = null;
            WorkItemProperties destItem = null;
            // The folder and item lookups, the decryption and the launch all run while the root
            // lock and the folder's workItemSync are held.
            lock (PCFolderRootSync)
            {
                // Resolves the folder that holds the document from the folder reference and the
                // document's file path.
                folderForItem = FileOperation.Instance.Processor.GetFolderAutoJudge(parentFolderRef, documentRef.FilePath);
                if (folderForItem == null)
                {
                    Logging.Error(CLASSNAME, "OpenDocument", "Get source folder:" + Logging.Str(parentFolderRef.TargetPath));
                    return (ResultCode)(-99995);
                }

                lock (folderForItem.workItemSync)
                {
                    // The document item is keyed by IDString; a missing item returns -99995.
                    if (!folderForItem.WorkItems.TryGetValue(documentRef.IDString, out destItem) || destItem == null)
                    {
                        Logging.Error(CLASSNAME, "OpenDocument", "Get item:" + Logging.Str(documentRef.IDString));
                        return (ResultCode)(-99995);
                    }

                    // documentFile starts as the stored path; for an encrypted document
                    // DecryptDocument may replace it through the ref parameter.
                    string documentFile = destItem.FilePath;
                    if (destItem.IsEncrypted)
                    {
                        string tempFileName = string.Empty;

                        // Only -99999 from DecryptDocument stops the open; any other result goes
                        // on to open documentFile as it then stands.
                        if (this.DecryptDocument(ref documentFile, ref tempFileName) == (ResultCode)(-99999))
                        {
                            return (ResultCode)(-99999);
                        }
                    }

                    try
                    {
                        // Process.Start with a file path opens it with the program the shell
                        // associates with its extension.
                        System.Diagnostics.Process.Start(documentFile);
                    }
                    catch (Exception ex)
                    {
                        // A launch failure is only logged; the method still returns 0.
                        Logging.Error(CLASSNAME, "OpenDocument", string.Empty, ex);
                    }
                }
            }

            // Opening changes no item, so no folder change or SyncNotify is raised.
            return (ResultCode)(0);
        }




        #endregion
        #endregion
    }
}
