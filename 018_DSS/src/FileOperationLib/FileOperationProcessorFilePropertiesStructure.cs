/*
 * Applies one property edit at a time to a dictation and keeps the value in step across the
 * dictation file's header, the in-memory work item held by its folder, and the dictation XML
 * management file. Most methods follow the same path: check the arguments, refuse a locked
 * dictation, take PCFolderRootSync and then the folder's workItemSync, find the folder and work
 * item, suspend the folder watch, write the header and the XML, resume the watch, and, once both
 * locks are released, report the change through Folder.ChangeItem and SyncNotify. The
 * recording-time and completed-date methods take a shorter path that skips the lock-state check,
 * the header and DeviceFlush.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FolderLib;
using DSS.DssFormat;

namespace DSS.FileOperationLib {
    internal partial class FileOperationProcessor {

        #region 指示コメントを変更する
        /// <summary>
        /// Sets the author ID of one dictation and returns a ResultCode. The header is rewritten
        /// and synced to the instruction comment only when it exists and its current AuthorID
        /// differs. The work item and XML are written in either case, so passing the current ID
        /// still produces a save and a change notice.
        /// </summary>
        internal ResultCode ChangeDictationAuthorID(DictationReference targetDictationRef, string authorId, out CommandSpecification commandSpec) {
            // Assigned before any check so the out parameter is set on every return path,
            // including the early error returns below.
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
            ResultCode result = ResultCode.Success;

            // Only null is rejected; authorId gets no other validation and is stored as given.
            if ((targetDictationRef == null) || (authorId == null)) {
                Log.Logging.Error(CLASSNAME, "ChangeDictationAuthorID", ResultCode.InvalidParameter.ToString());
                return ResultCode.InvalidParameter;
            }

            Log.Logging.Info(CLASSNAME, "ChangeDictationAuthorID", Log.Logging.Args(new object[] { targetDictationRef.FilePath, authorId }));

            WorkItemProperties workItem = null;
            Folder sourceFolder = null;
            // ディレクトリのwatchを一時停止する。
            // 同じフォルダにmp3ファイルを複数ドロップすると、2個目以降でエラーとなるため、
            // PCFolderRootSyncを排他制御する。
            // この時点でsourceFolderは解放されません。理由はok5183100294と同じです。
            if (targetDictationRef.IsLocked) {
                // A locked dictation is refused before any lock is taken or any folder is looked
                // up, so nothing is written and no notice is sent. The result is a warning code,
                // not an error code.
                Log.Logging.Warn(CLASSNAME, "ChangeDictationAuthorID", ResultCode.CannotChangeForFileLockWarning.ToString());
                return ResultCode.CannotChangeForFileLockWarning;
            }

            // The lock order is PCFolderRootSync first, then the folder's workItemSync; other code
            // that takes both in the opposite order could deadlock with these methods. Each goto
            // END leaves both lock blocks, and the lock statements release the locks on the way
            // out, so the code at END runs unlocked.
            lock (this.PCFolderRootSync) {
                // The folder is found from the directory part of IDString; for an IDString of
                // dir\file the lookup key is dir.
                sourceFolder = GetFolder(Path.GetDirectoryName(targetDictationRef.IDString));
                if (sourceFolder == null) {
                    Log.Logging.Error(CLASSNAME, "ChangeDictationAuthorID", "Get source folder:" + Log.Logging.Str(targetDictationRef.IDString));
                    result = ResultCode.SourceFolderDoesNotExistsError;
                    // This exits with a non-Success result, so the code at END skips ChangeItem
                    // and never uses the null sourceFolder.
                    goto END;
                }

                // ADD 2013.12.09 Windows8.1対応 変更時のロック ---Start
                lock (sourceFolder.workItemSync) {
                    // The work item is read under workItemSync so no other thread holding that
                    // lock can swap or remove it during the edit. TryGetValue leaves workItem null
                    // when the key is missing, and the check below turns that into GetItemError
                    // before the watch is ever suspended.
                    sourceFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out workItem);
                    if (workItem == null) {
                        Log.Logging.Error(CLASSNAME, "ChangeDictationAuthorID", "Get item:" + Log.Logging.Str(targetDictationRef.IDString));
                        result = ResultCode.GetItemError;
                        goto END;
                    }
                    // ADD 2013.12.09 Windows8.1対応 変更時のロック ---End
                    sourceFolder.SuspendWatch();

                    // The folder watch is suspended from here on. The catch below handles every
                    // Exception without rethrowing, so execution always reaches ResumeWatch. A
                    // failure partway through leaves any earlier write, such as the header, in
                    // place.
                    try {
                        // The header control may be null, or may report no header; in either case
                        // the header step is skipped but the work item and XML are still updated
                        // below.
                        DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(targetDictationRef.IDString, false);
                        if ((headerControl != null) && (headerControl.HasHeader)) {
                            if (authorId != headerControl.AuthorID) {
                                headerControl.AuthorID = authorId;
                                // Called after the new AuthorID is assigned and before the header
                                // control is disposed, so it runs while the updated header is
                                // still open.
                                SyncHeaderToInstructionComment(targetDictationRef);
                            }
                        }
                        // Dispose is called whenever a control was returned, whether or not it had
                        // a header.
                        if (headerControl != null) {
                            headerControl.Dispose();
                        }

                        // メモリ空間のWorkItemsを更新(認識コメント)
                        if (result == ResultCode.Success) {
                            // result has not changed since it was set to Success, so this block
                            // runs on every path that reaches it in this method.
                            workItem.AuthorID = authorId; // workItemは参照渡し

                            // 有無を言わさず、xmlを破壊する。挙動がわからないので、xml側でgetしないで。
                            DictationXML dictationXml = new DictationXML(targetDictationRef.IDString);
                            // The XML is loaded from its management file rather than rebuilt from
                            // the work item, and only AuthorID is replaced on the loaded object
                            // before Save(workItem) is called.
                            dictationXml.Lock();
                            // Unlock is in finally, so the XML lock is released even if loading,
                            // validating or saving throws; that exception then reaches the outer
                            // catch.
                            try {
                                // If the management file cannot be loaded, nothing is saved, but
                                // result stays Success, so the in-memory change and the
                                // notification still go ahead.
                                if (dictationXml.LoadFromManageFile()) {
                                    dictationXml.AuthorID = workItem.AuthorID;
                                    dictationXml.ValidateDictationXML("ChangeDictationAuthorID");
                                    dictationXml.Save(workItem);
                                }
                            }
                            finally {
                                dictationXml.Unlock();
                            }
                        }
                        // Receives the updated work item after the header and XML steps, while
                        // both locks are still held.
                        DeviceFlush(workItem);
                    }
                    catch (Exception ex) {
                        Log.Logging.Error(CLASSNAME, "ChangeDictationAuthorID", string.Empty, ex);
                        // The exception is logged and mapped to a result code instead of
                        // propagating, so callers see only FileOpsErrorException.
                        result = ResultCode.FileOpsErrorException;
                    }

                    // inner監視を再開する。
                    sourceFolder.ResumeWatch();
                    // Reached after both the normal path and the catch. The goto then leaves both
                    // lock blocks for the shared END code.
                    goto END;
                }
            }
            // Only a Success result leads to ChangeItem. On that path both the folder and the work
            // item were found, so neither is null here.
            END:
            if (result == ResultCode.Success) {
                // The folder is told of the change as an inner event, and a new SyncNotify
                // instance then issues ChangedItemNotice; both run after the locks are released.
                sourceFolder.ChangeItem(workItem, Folder.EventType.Innner);
                SyncNotify sync = new SyncNotify();
                sync.ChangedItemNotice();
            }
            // Possible results are InvalidParameter, CannotChangeForFileLockWarning,
            // SourceFolderDoesNotExistsError, GetItemError, FileOpsErrorException and Success.
            return result;
        }

        /// <summary>
        /// Follows the same flow as ChangeDictationAuthorID, for the work type ID. The header is
        /// changed and synced only when it exists and holds a different WorkTypeID. The work item
        /// and XML are written whenever no exception occurs, and a Success result raises the change
        /// notice.
        /// </summary>
        internal ResultCode ChangeDictationWorkTypeID(DictationReference targetDictationRef, string workTypeId, out CommandSpecification commandSpec) {
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
            ResultCode result = ResultCode.Success;

            if ((targetDictationRef == null) || (workTypeId == null)) {
                Log.Logging.Error(CLASSNAME, "ChangeDictationWorkTypeID", ResultCode.InvalidParameter.ToString());
                return ResultCode.InvalidParameter;
            }

            Log.Logging.Info(CLASSNAME, "ChangeDictationWorkTypeID", Log.Logging.Args(new object[] { targetDictationRef.FilePath, workTypeId }));

            WorkItemProperties workItem = null;
            Folder sourceFolder = null;
            // ディレクトリのwatchを一時停止する。
            // 同じフォルダにmp3ファイルを複数ドロップすると、2個目以降でエラーとなるため、
            // PCFolderRootSyncを排他制御する。
            // この時点でsourceFolderは解放されません。理由はok5183100294と同じです。
            if (targetDictationRef.IsLocked) {
                // Returns before PCFolderRootSync is taken, so a locked item never blocks other
                // callers that are waiting on that lock.
                Log.Logging.Warn(CLASSNAME, "ChangeDictationWorkTypeID", ResultCode.CannotChangeForFileLockWarning.ToString());
                return ResultCode.CannotChangeForFileLockWarning;
            }

            lock (this.PCFolderRootSync) {
                // A path with no directory part makes GetDirectoryName return an empty or null
                // value, and a failed lookup then ends in SourceFolderDoesNotExistsError.
                sourceFolder = GetFolder(Path.GetDirectoryName(targetDictationRef.IDString));
                if (sourceFolder == null) {
                    Log.Logging.Error(CLASSNAME, "ChangeDictationWorkTypeID", "Get source folder:" + Log.Logging.Str(targetDictationRef.IDString));
                    result = ResultCode.SourceFolderDoesNotExistsError;
                    goto END;
                }

                // ADD 2013.12.09 Windows8.1対応 変更時のロック ---Start
                lock (sourceFolder.workItemSync) {
                    // A missing key leaves workItem null, and no header or XML access happens for
                    // it.
                    sourceFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out workItem);
                    if (workItem == null) {
                        Log.Logging.Error(CLASSNAME, "ChangeDictationWorkTypeID", "Get item:" + Log.Logging.Str(targetDictationRef.IDString));
                        result = ResultCode.GetItemError;
                        goto END;
                    }
                    // ADD 2013.12.09 Windows8.1対応 変更時のロック ---End
                    sourceFolder.SuspendWatch();

                    try {
                        DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(targetDictationRef.IDString, false);
                        // The conditions short-circuit from left to right, so HasHeader and
                        // WorkTypeID are read only when a control was returned. The comparison is
                        // an ordinal string inequality, so IDs that differ only in letter case
                        // count as different.
                        if ((headerControl != null) && (headerControl.HasHeader) && (workTypeId != headerControl.WorkTypeID)) {
                            headerControl.WorkTypeID = workTypeId;
                            // This runs only on the changed branch, so an unchanged work type
                            // leaves the instruction comment untouched.
                            SyncHeaderToInstructionComment(targetDictationRef);
                        }
                        if (headerControl != null) {
                            headerControl.Dispose();
                        }

                        // メモリ空間のWorkItemsを更新(認識コメント)
                        if (result == ResultCode.Success) {
                            // Updated even when the header was absent or unchanged, so the work
                            // item always reflects workTypeId after a Success.
                            workItem.WorkTypeID = workTypeId; // workItemは参照渡し

                            // 有無を言わさず、xmlを破壊する。挙動がわからないので、xml側でgetしないで。
                            DictationXML dictationXml = new DictationXML(targetDictationRef.IDString);
                            dictationXml.Lock();
                            try {
                                if (dictationXml.LoadFromManageFile()) {
                                    // Only the WorkTypeID field of the loaded XML is replaced
                                    // before validation and save.
                                    dictationXml.WorkTypeID = workItem.WorkTypeID;
                                    dictationXml.ValidateDictationXML("ChangeDictationWorkTypeID");
                                    dictationXml.Save(workItem);
                                }
                            }
                            finally {
                                dictationXml.Unlock();
                            }
                        }
                        // Runs on every non-throwing path through the try, after the XML step.
                        DeviceFlush(workItem);
                    }
                    catch (Exception ex) {
                        Log.Logging.Error(CLASSNAME, "ChangeDictationWorkTypeID", string.Empty, ex);
                        // Any failure in the header, XML or flush steps maps to this single code,
                        // and the watch is still resumed below.
                        result = ResultCode.FileOpsErrorException;
                    }

                    // inner監視を再開する。
                    sourceFolder.ResumeWatch();
                    goto END;
                }
            }
            END:
            if (result == ResultCode.Success) {
                // The notice uses the same work item instance that was edited above.
                sourceFolder.ChangeItem(workItem, Folder.EventType.Innner);
                SyncNotify sync = new SyncNotify();
                sync.ChangedItemNotice();
            }
            return result;
        }

        /// <summary>
        /// Replaces the whole list of index marks. Unlike the author and work-type methods, the
        /// header value is assigned without comparing it to the old one, and
        /// SyncHeaderToInstructionComment is not called. The work item, XML and DeviceFlush steps
        /// all sit inside the check that a header control was returned.
        /// </summary>
        internal ResultCode ChangeDictationIndexMarks(DictationReference targetDictationRef, int[] indexmarks, out CommandSpecification commandSpec) {
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
            ResultCode result = ResultCode.Success;
            // An empty array passes this check and is stored as an empty set of marks.
            if ((targetDictationRef == null) || (indexmarks == null)) {
                Log.Logging.Error(CLASSNAME, "ChangeDictationIndexMarks", ResultCode.InvalidParameter.ToString());
                return ResultCode.InvalidParameter;
            }

            // The whole array is passed to the log helper as a single argument.
            Log.Logging.Info(CLASSNAME, "ChangeDictationIndexMarks", Log.Logging.Args(new object[] { targetDictationRef.FilePath, indexmarks }));

            WorkItemProperties workItem = null;
            Folder sourceFolder = null;
            // ディレクトリのwatchを一時停止する。
            // 同じフォルダにmp3ファイルを複数ドロップすると、2個目以降でエラーとなるため、
            // PCFolderRootSyncを排他制御する。
            // この時点でsourceFolderは解放されません。理由はok5183100294と同じです。
            if (targetDictationRef.IsLocked) {
                Log.Logging.Warn(CLASSNAME, "ChangeDictationIndexMarks", ResultCode.CannotChangeForFileLockWarning.ToString());
                return ResultCode.CannotChangeForFileLockWarning;
            }

            lock (this.PCFolderRootSync) {
                sourceFolder = GetFolder(Path.GetDirectoryName(targetDictationRef.IDString));
                if (sourceFolder == null) {
                    Log.Logging.Error(CLASSNAME, "ChangeDictationIndexMarks", "Get source folder:" + Log.Logging.Str(targetDictationRef.IDString));
                    result = ResultCode.SourceFolderDoesNotExistsError;
                    goto END;
                }

                // ADD 2013.12.09 Windows8.1対応 変更時のロック ---Start
                lock (sourceFolder.workItemSync) {
                    sourceFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out workItem);
                    if (workItem == null) {
                        Log.Logging.Error(CLASSNAME, "ChangeDictationIndexMarks", "Get item:" + Log.Logging.Str(targetDictationRef.IDString));
                        result = ResultCode.GetItemError;
                        goto END;
                    }
                    // ADD 2013.12.09 Windows8.1対応 変更時のロック ---End
                    sourceFolder.SuspendWatch();

                    try {
                        DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(targetDictationRef.IDString, false);
                        if (headerControl != null) {
                            if (headerControl.HasHeader) {
                                // The caller's array is handed to the header's IndexMarks as it
                                // is, with no sorting or range check here.
                                headerControl.IndexMarks.Items = indexmarks;
                            }
                            headerControl.Dispose();

                            // メモリ空間のWorkItemsを更新(インデックスマーク)
                            if (result == ResultCode.Success) {
                                // The List constructor copies the array, so later edits the caller
                                // makes to indexmarks do not reach the work item. For example, {
                                // 1200, 3400 } becomes a two-element list in the same order.
                                workItem.IndexMark = new List<int>(indexmarks); // workItemは参照渡し

                                // 有無を言わさず、xmlを破壊する。挙動がわからないので、xml側でgetしないで。
                                DictationXML dictationXml = new DictationXML(targetDictationRef.IDString);
                                dictationXml.Lock();
                                try {
                                    if (dictationXml.LoadFromManageFile()) {
                                        // The XML takes its value from the work item after the
                                        // copy has been made, so both hold the same sequence of
                                        // marks.
                                        dictationXml.IndexMark = workItem.IndexMark;
                                        dictationXml.ValidateDictationXML("ChangeDictationIndexMarks");
                                        dictationXml.Save(workItem);
                                    }
                                }
                                finally {
                                    dictationXml.Unlock();
                                }
                            }
                            // Inside the header-control null check, so it is skipped when no
                            // control was returned.
                            DeviceFlush(workItem);
                        }
                    }
                    catch (Exception ex) {
                        Log.Logging.Error(CLASSNAME, "ChangeDictationIndexMarks", string.Empty, ex);
                        // Disposal of the header control happens before the XML step, so an
                        // exception raised there occurs after the header has already been
                        // released.
                        result = ResultCode.FileOpsErrorException;
                    }

                    // inner監視を再開する。
                    sourceFolder.ResumeWatch();
                    goto END;
                }
            }
            END:
            if (result == ResultCode.Success) {
                // Raised after a Success even when the header had no data to change.
                sourceFolder.ChangeItem(workItem, Folder.EventType.Innner);
                SyncNotify sync = new SyncNotify();
                sync.ChangedItemNotice();
            }
            return result;
        }

        /// <summary>
        /// Replaces the verbal comments and follows the same shape as ChangeDictationIndexMarks:
        /// the header is overwritten without comparison and without syncing the instruction
        /// comment, and the work item, XML and flush steps run only when a header control was
        /// returned.
        /// </summary>
        internal ResultCode ChangeDictationVerbalComments(DictationReference targetDictationRef, DssVerbalComment[] verbalComments, out CommandSpecification commandSpec) {
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
            ResultCode result = ResultCode.Success;

            // An empty array is accepted and replaces any existing comments with none.
            if ((targetDictationRef == null) || (verbalComments == null)) {
                Log.Logging.Error(CLASSNAME, "ChangeDictationVerbalComments", ResultCode.InvalidParameter.ToString());
                return ResultCode.InvalidParameter;
            }

            Log.Logging.Info(CLASSNAME, "ChangeDictationVerbalComments", Log.Logging.Args(new object[] { targetDictationRef.FilePath, verbalComments }));

            WorkItemProperties workItem = null;
            Folder sourceFolder = null;
            // ディレクトリのwatchを一時停止する。
            // 同じフォルダにmp3ファイルを複数ドロップすると、2個目以降でエラーとなるため、
            // PCFolderRootSyncを排他制御する。
            // この時点でsourceFolderは解放されません。理由はok5183100294と同じです。
            if (targetDictationRef.IsLocked) {
                Log.Logging.Warn(CLASSNAME, "ChangeDictationVerbalComments", ResultCode.CannotChangeForFileLockWarning.ToString());
                return ResultCode.CannotChangeForFileLockWarning;
            }

            lock (this.PCFolderRootSync) {
                sourceFolder = GetFolder(Path.GetDirectoryName(targetDictationRef.IDString));
                if (sourceFolder == null) {
                    Log.Logging.Error(CLASSNAME, "ChangeDictationVerbalComments", "Get source folder:" + Log.Logging.Str(targetDictationRef.IDString));
                    result = ResultCode.SourceFolderDoesNotExistsError;
                    goto END;
                }

                // ADD 2013.12.09 Windows8.1対応 変更時のロック ---Start
                lock (sourceFolder.workItemSync) {
                    sourceFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out workItem);
                    if (workItem == null) {
                        Log.Logging.Error(CLASSNAME, "ChangeDictationVerbalComments", "Get item:" + Log.Logging.Str(targetDictationRef.IDString));
                        result = ResultCode.GetItemError;
                        goto END;
                    }
                    // ADD 2013.12.09 Windows8.1対応 変更時のロック ---End
                    sourceFolder.SuspendWatch();

                    try {
                        DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(targetDictationRef.IDString, false);
                        if (headerControl != null) {
                            if (headerControl.HasHeader) {
                                // The header receives the caller's array as it is, in the caller's
                                // order.
                                headerControl.VerbalComments.Items = verbalComments;
                            }
                            headerControl.Dispose();

                            // メモリ空間のWorkItemsを更新(発声コメント)
                            if (result == ResultCode.Success) {
                                // The array is copied into a new list here, so resizing or
                                // reassigning entries of the caller's array afterwards does not
                                // change the work item.
                                workItem.VerbalComment = new List<DssVerbalComment>(verbalComments); // workItemは参照渡し

                                // 有無を言わさず、xmlを破壊する。挙動がわからないので、xml側でgetしないで。
                                DictationXML dictationXml = new DictationXML(targetDictationRef.IDString);
                                dictationXml.Lock();
                                try {
                                    if (dictationXml.LoadFromManageFile()) {
                                        // Only the verbal-comment field of the loaded XML is
                                        // replaced before validation and save.
                                        dictationXml.VerbalComment = workItem.VerbalComment;
                                        dictationXml.ValidateDictationXML("ChangeDictationVerbalComments");
                                        dictationXml.Save(workItem);
                                    }
                                }
                                finally {
                                    dictationXml.Unlock();
                                }
                            }
                            // Called after the XML lock has been released, while the folder's
                            // workItemSync is still held.
                            DeviceFlush(workItem);
                        }
                    }
                    catch (Exception ex) {
                        Log.Logging.Error(CLASSNAME, "ChangeDictationVerbalComments", string.Empty, ex);
                        result = ResultCode.FileOpsErrorException;
                    }

                    // inner監視を再開する。
                    sourceFolder.ResumeWatch();
                    goto END;
                }
            }
            END:
            if (result == ResultCode.Success) {
                // Reached only on Success; a FileOpsErrorException from any step above skips the
                // notice.
                sourceFolder.ChangeItem(workItem, Folder.EventType.Innner);
                SyncNotify sync = new SyncNotify();
                sync.ChangedItemNotice();
            }
            return result;
        }

        /// <summary>
        /// Replaces the option items only when they differ from those already in the header. An
        /// identical set returns DontDoItIsNullError, which skips the work item and XML update and
        /// the change notice, though DeviceFlush still runs. When the file has no header, no
        /// comparison is made and the update proceeds as Success.
        /// </summary>
        internal ResultCode ChangeDictationOptionItems(DictationReference targetDictationRef, DssOptionItem[] optionItems, out CommandSpecification commandSpec) {
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
            ResultCode result = ResultCode.Success;

            // An empty array is accepted; against a header that already has items, the length
            // difference below makes it count as a change.
            if ((targetDictationRef == null) || (optionItems == null)) {
                Log.Logging.Error(CLASSNAME, "ChangeDictationOptionItems", ResultCode.InvalidParameter.ToString());
                return ResultCode.InvalidParameter;
            }

            Log.Logging.Info(CLASSNAME, "ChangeDictationOptionItems", Log.Logging.Args(new object[] { targetDictationRef.FilePath, optionItems }));

            WorkItemProperties workItem = null;
            Folder sourceFolder = null;
            // ディレクトリのwatchを一時停止する。
            // 同じフォルダにmp3ファイルを複数ドロップすると、2個目以降でエラーとなるため、
            // PCFolderRootSyncを排他制御する。
            // この時点でsourceFolderは解放されません。理由はok5183100294と同じです。
            if (targetDictationRef.IsLocked) {
                Log.Logging.Warn(CLASSNAME, "ChangeDictationOptionItems", ResultCode.CannotChangeForFileLockWarning.ToString());
                return ResultCode.CannotChangeForFileLockWarning;
            }

            lock (this.PCFolderRootSync) {
                sourceFolder = GetFolder(Path.GetDirectoryName(targetDictationRef.IDString));
                if (sourceFolder == null) {
                    Log.Logging.Error(CLASSNAME, "ChangeDictationOptionItems", "Get source folder:" + Log.Logging.Str(targetDictationRef.IDString));
                    result = ResultCode.SourceFolderDoesNotExistsError;
                    goto END;
                }

                // ADD 2013.12.09 Windows8.1対応 変更時のロック ---Start
                lock (sourceFolder.workItemSync) {
                    sourceFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out workItem);
                    if (workItem == null) {
                        Log.Logging.Error(CLASSNAME, "ChangeDictationOptionItems", "Get item:" + Log.Logging.Str(targetDictationRef.IDString));
                        result = ResultCode.GetItemError;
                        goto END;
                    }
                    // ADD 2013.12.09 Windows8.1対応 変更時のロック ---End
                    sourceFolder.SuspendWatch();

                    try {
                        DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(targetDictationRef.IDString, false);
                        if (headerControl != null) {
                            if (headerControl.HasHeader) {
                                // 同じ物は書き込まない
                                DssOptionItem[] existItems = headerControl.OptionItems;
                                // Items are compared position by position on Name and Id only, and
                                // any other fields are ignored. Example: existing [(A,1),(B,2)]
                                // against new [(B,2),(A,1)] has equal lengths but differs at index
                                // 0, so diff becomes true. Against new [(A,1)], the lengths 2 and
                                // 1 differ and diff is true without running the loop.
                                bool diff = false;
                                if (optionItems.Length == existItems.Length) {
                                    for (int i = 0; i < optionItems.Length; i++) {
                                        // The first mismatch is enough, so the loop breaks instead
                                        // of scanning the remaining items.
                                        if ((optionItems[i].Name != existItems[i].Name) || (optionItems[i].Id != existItems[i].Id)) {
                                            diff = true;
                                            break;
                                        }
                                    }
                                }
                                else {
                                    diff = true;
                                }
                                // if 中身が変わったら
                                if (diff ) {
                                    // SyncHeaderToInstructionComment runs only on this changed
                                    // branch, after the new items are assigned to the header.
                                    headerControl.OptionItems = optionItems;
                                    //2022.07.25 NETUPライセンスの利用制限同期
                                    SyncHeaderToInstructionComment(targetDictationRef);
                                    result = ResultCode.Success;
                                }
                                else {
                                    // No header write happened, and this non-Success code makes
                                    // END skip ChangeItem and the SyncNotify notice. Callers must
                                    // treat this code as "unchanged" rather than as a failed
                                    // write.
                                    result = ResultCode.DontDoItIsNullError;
                                }
                            }
                            headerControl.Dispose();

                            // メモリ空間のWorkItemsを更新(認識コメント)
                            if (result == ResultCode.Success) {
                                // The array is copied into a Queue in array order, so element 0 is
                                // dequeued first.
                                workItem.OptionItemData = new Queue<DssOptionItem>(optionItems); // workItemは参照渡し

                                // 有無を言わさず、xmlを破壊する。挙動がわからないので、xml側でgetしないで。
                                DictationXML dictationXml = new DictationXML(targetDictationRef.IDString);
                                dictationXml.Lock();
                                try {
                                    if (dictationXml.LoadFromManageFile()) {
                                        dictationXml.OptionItemData = workItem.OptionItemData;
                                        dictationXml.ValidateDictationXML("ChangeDictationOptionItems");
                                        dictationXml.Save(workItem);
                                    }
                                }
                                finally {
                                    dictationXml.Unlock();
                                }
                            }
                            // Sits outside the result check, so it also runs when the items were
                            // found unchanged.
                            DeviceFlush(workItem);
                        }
                    }
                    catch (Exception ex) {
                        Log.Logging.Error(CLASSNAME, "ChangeDictationOptionItems", string.Empty, ex);
                        result = ResultCode.FileOpsErrorException;
                    }

                    // inner監視を再開する。
                    sourceFolder.ResumeWatch();
                    goto END;
                }
            }
            END:
            if (result == ResultCode.Success) {
                sourceFolder.ChangeItem(workItem, Folder.EventType.Innner);
                SyncNotify sync = new SyncNotify();
                sync.ChangedItemNotice();
            }
            // Besides the codes shared with the other methods, this can return DontDoItIsNullError
            // when the items are unchanged.
            return result;
        }

        /// <summary>
        /// Sets the free-text notes. Whenever a header exists, it is overwritten and synced with no
        /// comparison against the old text, so identical notes still cause a write and a change
        /// notice. As in the author ID method, the work item and XML update is outside the header
        /// null check.
        /// </summary>
        internal ResultCode ChangeDictationNotes(DictationReference targetDictationRef, string notes, out CommandSpecification commandSpec) {
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
            ResultCode result = ResultCode.Success;

            // Only null is refused; any other string, of any length, is written to all three
            // places.
            if ((targetDictationRef == null) || (notes == null)) {
                Log.Logging.Error(CLASSNAME, "ChangeDictationNotes", ResultCode.InvalidParameter.ToString());
                return ResultCode.InvalidParameter;
            }

            Log.Logging.Info(CLASSNAME, "ChangeDictationNotes", Log.Logging.Args(new object[] { targetDictationRef.FilePath, notes }));

            WorkItemProperties workItem = null;
            Folder sourceFolder = null;
            // ディレクトリのwatchを一時停止する。
            // 同じフォルダにmp3ファイルを複数ドロップすると、2個目以降でエラーとなるため、
            // PCFolderRootSyncを排他制御する。
            // この時点でsourceFolderは解放されません。理由はok5183100294と同じです。
            if (targetDictationRef.IsLocked) {
                Log.Logging.Warn(CLASSNAME, "ChangeDictationNotes", ResultCode.CannotChangeForFileLockWarning.ToString());
                return ResultCode.CannotChangeForFileLockWarning;
            }

            lock (this.PCFolderRootSync) {
                sourceFolder = GetFolder(Path.GetDirectoryName(targetDictationRef.IDString));
                if (sourceFolder == null) {
                    Log.Logging.Error(CLASSNAME, "ChangeDictationNotes", "Get source folder:" + Log.Logging.Str(targetDictationRef.IDString));
                    result = ResultCode.SourceFolderDoesNotExistsError;
                    goto END;
                }

                // ADD 2013.12.09 Windows8.1対応 変更時のロック ---Start
                lock (sourceFolder.workItemSync) {
                    sourceFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out workItem);
                    if (workItem == null) {
                        Log.Logging.Error(CLASSNAME, "ChangeDictationNotes", "Get item:" + Log.Logging.Str(targetDictationRef.IDString));
                        result = ResultCode.GetItemError;
                        goto END;
                    }
                    // ADD 2013.12.09 Windows8.1対応 変更時のロック ---End
                    sourceFolder.SuspendWatch();

                    try {
                        DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(targetDictationRef.IDString, false);
                        if (headerControl != null) {
                            if (headerControl.HasHeader) {
                                // The notes go into the header unchanged, with no trimming or
                                // length limit applied here.
                                headerControl.Notes = notes;
                                // Called while the header control is still open, right after the
                                // notes are assigned.
                                SyncHeaderToInstructionComment(targetDictationRef);
                            }
                            headerControl.Dispose();
                        }

                        // メモリ空間のWorkItemsを更新(認識コメント)
                        if (result == ResultCode.Success) {
                            // Assigned even when no header control was returned, so the work item
                            // and XML can hold notes that the file header lacks.
                            workItem.Notes = notes; // workItemは参照渡し

                            // 有無を言わさず、xmlを破壊する。挙動がわからないので、xml側でgetしないで。
                            DictationXML dictationXml = new DictationXML(targetDictationRef.IDString);
                            dictationXml.Lock();
                            try {
                                if (dictationXml.LoadFromManageFile()) {
                                    dictationXml.Notes = workItem.Notes;
                                    dictationXml.ValidateDictationXML("ChangeDictationNotes");
                                    dictationXml.Save(workItem);
                                }
                            }
                            finally {
                                dictationXml.Unlock();
                            }
                        }
                        // Outside the header check, so the flush runs for files that have no
                        // header as well.
                        DeviceFlush(workItem);
                    }
                    catch (Exception ex) {
                        Log.Logging.Error(CLASSNAME, "ChangeDictationNotes", string.Empty, ex);
                        result = ResultCode.FileOpsErrorException;
                    }

                    // inner監視を再開する。
                    sourceFolder.ResumeWatch();
                    goto END;
                }
            }
            END:
            if (result == ResultCode.Success) {
                sourceFolder.ChangeItem(workItem, Folder.EventType.Innner);
                SyncNotify sync = new SyncNotify();
                sync.ChangedItemNotice();
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Stores a playback position. The only range check uses targetDictationRef.RecordingTime
        /// and runs before any locking: with a RecordingTime of 5000, a position of 5000 is
        /// accepted and 5001 returns OutsidePlaybackTimeError. The header write is not synced to
        /// the instruction comment, and the work item, XML and flush steps run only when a header
        /// control was returned.
        /// </summary>
        internal ResultCode ChangeDictationPlaybackPosition(DictationReference targetDictationRef, int position, out CommandSpecification commandSpec) {
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
            ResultCode result = ResultCode.Success;

            if (targetDictationRef == null) {
                Log.Logging.Error(CLASSNAME, "ChangeDictationPlaybackPosition", ResultCode.InvalidParameter.ToString());
                return ResultCode.InvalidParameter;
            }
            // The bound comes from the reference the caller passed in, not from the work item
            // looked up later.
            if (position > targetDictationRef.RecordingTime) {
                Log.Logging.Error(CLASSNAME, "ChangeDictationPlaybackPosition", ResultCode.OutsidePlaybackTimeError.ToString());
                return ResultCode.OutsidePlaybackTimeError;
            }

            Log.Logging.Info(CLASSNAME, "ChangeDictationPlaybackPosition", Log.Logging.Args(new object[] { targetDictationRef.FilePath, position }));

            WorkItemProperties workItem = null;
            Folder sourceFolder = null;
            // ディレクトリのwatchを一時停止する。
            // 同じフォルダにmp3ファイルを複数ドロップすると、2個目以降でエラーとなるため、
            // PCFolderRootSyncを排他制御する。
            // この時点でsourceFolderは解放されません。理由はok5183100294と同じです。
            if (targetDictationRef.IsLocked) {
                Log.Logging.Warn(CLASSNAME, "ChangeDictationPlaybackPosition", ResultCode.CannotChangeForFileLockWarning.ToString());
                return ResultCode.CannotChangeForFileLockWarning;
            }

            lock (this.PCFolderRootSync) {
                sourceFolder = GetFolder(Path.GetDirectoryName(targetDictationRef.IDString));
                if (sourceFolder == null) {
                    Log.Logging.Error(CLASSNAME, "ChangeDictationPlaybackPosition", "Get source folder:" + Log.Logging.Str(targetDictationRef.IDString));
                    result = ResultCode.SourceFolderDoesNotExistsError;
                    goto END;
                }

                // ADD 2013.12.09 Windows8.1対応 変更時のロック ---Start
                lock (sourceFolder.workItemSync) {
                    sourceFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out workItem);
                    if (workItem == null) {
                        Log.Logging.Error(CLASSNAME, "ChangeDictationPlaybackPosition", "Get item:" + Log.Logging.Str(targetDictationRef.IDString));
                        result = ResultCode.GetItemError;
                        goto END;
                    }
                    // ADD 2013.12.09 Windows8.1対応 変更時のロック ---End
                    sourceFolder.SuspendWatch();

                    try {
                        DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(targetDictationRef.IDString, false);
                        if (headerControl != null) {
                            if (headerControl.HasHeader) {
                                // Assigned only when a header exists, with no comparison against
                                // the old position.
                                headerControl.PlaybackPosition = position;
                            }
                            headerControl.Dispose();

                            // メモリ空間のWorkItemsを更新(認識コメント)
                            if (result == ResultCode.Success) {
                                // Updated only inside the header-control check, unlike the author,
                                // work-type and notes methods.
                                workItem.PlaybackPosition = position; // workItemは参照渡し

                                // 有無を言わさず、xmlを破壊する。挙動がわからないので、xml側でgetしないで。
                                DictationXML dictationXml = new DictationXML(targetDictationRef.IDString);
                                dictationXml.Lock();
                                try {
                                    if (dictationXml.LoadFromManageFile()) {
                                        dictationXml.PlaybackPosition = workItem.PlaybackPosition;
                                        dictationXml.ValidateDictationXML("ChangeDictationPlaybackPosition");
                                        dictationXml.Save(workItem);
                                    }
                                }
                                finally {
                                    dictationXml.Unlock();
                                }
                            }
                            // Inside the header-control check, so it is skipped when no control
                            // was returned.
                            DeviceFlush(workItem);
                        }
                    }
                    catch (Exception ex) {
                        Log.Logging.Error(CLASSNAME, "ChangeDictationPlaybackPosition", string.Empty, ex);
                        result = ResultCode.FileOpsErrorException;
                    }

                    // inner監視を再開する。
                    sourceFolder.ResumeWatch();
                    goto END;
                }
            }
            END:
            if (result == ResultCode.Success) {
                sourceFolder.ChangeItem(workItem, Folder.EventType.Innner);
                SyncNotify sync = new SyncNotify();
                sync.ChangedItemNotice();
            }
            return result;
        }

        /// <summary>
        /// Updates the recording time in the work item and the XML only. There is no lock-state
        /// check, no range check, no header access and no DeviceFlush, so the method goes ahead
        /// regardless of targetDictationRef.IsLocked. A Success still raises the folder change and
        /// the SyncNotify notice.
        /// </summary>
        internal ResultCode ChangeDictationRecordingTime(DictationReference targetDictationRef, int recordingTime, out CommandSpecification commandSpec) {
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
            ResultCode result = ResultCode.Success;

            if (targetDictationRef == null) {
                Log.Logging.Error(CLASSNAME, "ChangeDictationRecordingTime", ResultCode.InvalidParameter.ToString());
                return ResultCode.InvalidParameter;
            }

            Log.Logging.Info(CLASSNAME, "ChangeDictationRecordingTime", Log.Logging.Args(new object[] { targetDictationRef.FilePath, recordingTime}));

            WorkItemProperties workItem = null;
            Folder sourceFolder = null;
            // ディレクトリのwatchを一時停止する。
            // 同じフォルダにmp3ファイルを複数ドロップすると、2個目以降でエラーとなるため、
            // PCFolderRootSyncを排他制御する。
            // この時点でsourceFolderは解放されません。理由はok5183100294と同じです。
            lock (this.PCFolderRootSync) {
                // With no IsLocked check above, the first lock taken here is the first point at
                // which this method can wait on other callers.
                sourceFolder = GetFolder(Path.GetDirectoryName(targetDictationRef.IDString));
                if (sourceFolder == null) {
                    Log.Logging.Error(CLASSNAME, "ChangeDictationRecordingTime", "Get source folder:" + Log.Logging.Str(targetDictationRef.IDString));
                    result = ResultCode.SourceFolderDoesNotExistsError;
                    goto END;
                }

                // ADD 2013.12.09 Windows8.1対応 変更時のロック ---Start
                lock (sourceFolder.workItemSync) {
                    sourceFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out workItem);
                    if (workItem == null) {
                        Log.Logging.Error(CLASSNAME, "ChangeDictationRecordingTime", "Get item:" + Log.Logging.Str(targetDictationRef.IDString));
                        result = ResultCode.GetItemError;
                        goto END;
                    }
                    // ADD 2013.12.09 Windows8.1対応 変更時のロック ---End
                    sourceFolder.SuspendWatch();

                    try {
                        // メモリ空間のWorkItemsを更新(認識コメント)
                        if (result == ResultCode.Success) {
                            // Any int is accepted, including zero or a negative value, because
                            // nothing above checks the range.
                            workItem.RecordingTime = recordingTime; // workItemは参照渡し

                            // 有無を言わさず、xmlを破壊する。挙動がわからないので、xml側でgetしないで。
                            DictationXML dictationXml = new DictationXML(targetDictationRef.IDString);
                            dictationXml.Lock();
                            try {
                                if (dictationXml.LoadFromManageFile()) {
                                    // Only RecordingTime on the loaded XML is replaced; the header
                                    // keeps whatever value it held before.
                                    dictationXml.RecordingTime = workItem.RecordingTime;
                                    dictationXml.ValidateDictationXML("ChangeDictationRecordingTime");
                                    dictationXml.Save(workItem);
                                }
                            }
                            finally {
                                dictationXml.Unlock();
                            }
                        }
                    }
                    catch (Exception ex) {
                        Log.Logging.Error(CLASSNAME, "ChangeDictationRecordingTime", string.Empty, ex);
                        // Only the XML step can throw here, since this method makes no header or
                        // flush call.
                        result = ResultCode.FileOpsErrorException;
                    }

                    // inner監視を再開する。
                    sourceFolder.ResumeWatch();
                    goto END;
                }
            }
            END:
            if (result == ResultCode.Success) {
                // The notice is raised even though the file header itself was not changed.
                sourceFolder.ChangeItem(workItem, Folder.EventType.Innner);
                SyncNotify sync = new SyncNotify();
                sync.ChangedItemNotice();
            }
            return result;
        }

        /// <summary>
        /// Takes the same shorter path as ChangeDictationRecordingTime, for the completion date: no
        /// lock-state check, no header access and no DeviceFlush. DateTime is a value type, so only
        /// the reference is checked for null, and default(DateTime) would pass through and be
        /// stored.
        /// </summary>
        internal ResultCode ChangeDictationCompletedDate(DictationReference targetDictationRef, DateTime completedDate, out CommandSpecification commandSpec) {
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
            ResultCode result = ResultCode.Success;

            if (targetDictationRef == null) {
                Log.Logging.Error(CLASSNAME, "ChangeDictationCompletedDate", ResultCode.InvalidParameter.ToString());
                return ResultCode.InvalidParameter;
            }

            Log.Logging.Info(CLASSNAME, "ChangeDictationCompletedDate", Log.Logging.Args(new object[] { targetDictationRef.FilePath, completedDate }));

            WorkItemProperties workItem = null;
            Folder sourceFolder = null;
            // ディレクトリのwatchを一時停止する。
            // 同じフォルダにmp3ファイルを複数ドロップすると、2個目以降でエラーとなるため、
            // PCFolderRootSyncを排他制御する。
            // この時点でsourceFolderは解放されません。理由はok5183100294と同じです。
            lock (this.PCFolderRootSync) {
                sourceFolder = GetFolder(Path.GetDirectoryName(targetDictationRef.IDString));
                if (sourceFolder == null) {
                    Log.Logging.Error(CLASSNAME, "ChangeDictationCompletedDate", "Get source folder:" + Log.Logging.Str(targetDictationRef.IDString));
                    result = ResultCode.SourceFolderDoesNotExistsError;
                    goto END;
                }

                // ADD 2013.12.09 Windows8.1対応 変更時のロック ---Start
                lock (sourceFolder.workItemSync) {
                    sourceFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out workItem);
                    if (workItem == null) {
                        Log.Logging.Error(CLASSNAME, "ChangeDictationCompletedDate", "Get item:" + Log.Logging.Str(targetDictationRef.IDString));
                        result = ResultCode.GetItemError;
                        goto END;
                    }
                    // ADD 2013.12.09 Windows8.1対応 変更時のロック ---End
                    sourceFolder.SuspendWatch();

                    try {
                        // メモリ空間のWorkItemsを更新(認識コメント)
                        if (result == ResultCode.Success) {
                            // The value is stored exactly as passed; its Kind is not converted
                            // here.
                            workItem.CompletedDate = completedDate; // workItemは参照渡し

                            // 有無を言わさず、xmlを破壊する。挙動がわからないので、xml側でgetしないで。
                            DictationXML dictationXml = new DictationXML(targetDictationRef.IDString);
                            dictationXml.Lock();
                            try {
                                if (dictationXml.LoadFromManageFile()) {
                                    // Only CompletedDate on the loaded XML is replaced before
                                    // validation and save.
                                    dictationXml.CompletedDate = workItem.CompletedDate;
                                    dictationXml.ValidateDictationXML("ChangeDictationCompletedDate");
                                    dictationXml.Save(workItem);
                                }
                            }
                            finally {
                                dictationXml.Unlock();
                            }
                        }
                    }
                    catch (Exception ex) {
                        Log.Logging.Error(CLASSNAME, "ChangeDictationCompletedDate", string.Empty, ex);
                        // A failed load returns false rather than throwing, so it does not end up
                        // here and still leads to Success.
                        result = ResultCode.FileOpsErrorException;
                    }

                    // inner監視を再開する。
                    sourceFolder.ResumeWatch();
                    goto END;
                }
            }
            END:
            if (result == ResultCode.Success) {
                // The folder receives the updated work item, and the notice follows, once both
                // locks have been released.
                sourceFolder.ChangeItem(workItem, Folder.EventType.Innner);
                SyncNotify sync = new SyncNotify();
                sync.ChangedItemNotice();
            }
            return result;
        }
    }
}
