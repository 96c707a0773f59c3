/*
 * Exposes the file, folder, device, voice-recognition, transfer and recording operations of the
 * DSS libraries through one process-wide object whose members mostly forward to a
 * FileOperationProcessor. Initialize must run first. It builds the single instance, starts the DSS
 * header library, and creates and initializes the processor only for the player system; the
 * forwarding members then reach that processor through the static Instance. Many operations stamp
 * the request with DateTime.Now and return a CommandSpecification through an out parameter. Most
 * events come in sets of three: an IsEnable check, an Invoke method that marshals the call onto
 * the thread that created a hidden control, and a mediator that raises the event. Terminate
 * releases the processor, the control and the header library in that order.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using DSS.DictationLib;
using DSS.PlayerLib;
using DSS.UtilityLib;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.DeviceOperation;
using DSS.TransferOperationLib;

using DSS.DssFormat;
using DSS.WorkflowLib;
using DSS.FileOperationLib.Log;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// Singleton facade. The private constructor is reached only from Initialize, and nearly every
    /// instance member forwards through Processor, which reads the static instance's processor. Any
    /// code path therefore works on the one instance that Initialize published, whichever reference
    /// the caller holds.
    /// </summary>
    public class FileOperation
    {
        /// <summary>
        /// Source tag passed as the first argument of every Logging call in this class, so log
        /// lines from here can be told apart by class.
        /// </summary>
        private const string className = "FileOperation";
        /// <summary>
        /// The marker file, at the root of the module's work folders, that tells a change to the security
        /// mode; a wireless download run after the change removes it.
        /// </summary>
        internal const string CHANGE_TO_SECURITY_MODE_INFO_FILE = "ChangeToSecurityMode.info";
        /// <summary>
        /// Assigned only inside Initialize, and only when the system type is PLAYER_SYSTEM. For any
        /// other system type it stays null, so members that reach it through Processor have no
        /// processor to forward to.
        /// </summary>
        private FileOperationProcessor myProcessor;
        /// <summary>
        /// Set once by Initialize, right after the object is built and before the processor exists.
        /// While it is non-null, a further Initialize call returns ERR_COMMON_MULTI_INITIALIZE.
        /// Terminate does not clear it, so Initialize cannot run again in the same process after
        /// Terminate.
        /// </summary>
        private static FileOperation myInstance = null;
        /// <summary>
        /// Hidden WinForms control whose handle is created in the constructor. Its owning thread is
        /// the thread that called Initialize, and every *Invoke method below marshals event calls
        /// onto that thread through it. After Terminate disposes it, the IsEnable checks report
        /// false and no event is raised.
        /// </summary>
        private readonly System.Windows.Forms.Control invokeControl;
        /// <summary>
        /// Built once during type initialization for FolderType.DeviceManager, independent of
        /// Initialize. Every caller of DeviceManagerFolder gets this same object, so a change made
        /// through one caller is seen by all.
        /// </summary>
        private static readonly FolderReference folderReference = new FolderReference(FolderType.DeviceManager);        
        /// <summary>
        /// Signature of the CloseMP3 event. It has no sender or arguments, unlike the other events
        /// of this class.
        /// </summary>
        public delegate void CloseMP3InFileOperation();
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private FileOperation()
        {
            // Created here, not lazily, so the control exists before Initialize publishes the
            // instance and before any worker thread can raise an event.
            invokeControl = new Control();
            // Forces the window handle to exist now, on the thread running Initialize.
            // Control.Invoke throws InvalidOperationException on a control without a handle. The
            // empty catch blocks around each Invoke would swallow that exception, and every event
            // would be lost without any sign.
            InvokeControl.CreateControl();
        }

        /// <summary>
        /// FileOperationLibのインスタンス 読み取り専用プロパティ
        /// (FileOperationLibインスタンスのシングルトンを保証する)
        /// </summary>
        public static FileOperation Instance
        {
            // Stays null until Initialize has built the object. It is then set even if the
            // processor is never created or its Initialize returns false, so a non-null Instance
            // alone does not prove that Processor is usable.
            get { return FileOperation.myInstance; }
        }

        /// <summary>
        /// Raised by fireCloseMP3Event. It is the only event here that does not go through
        /// InvokeControl.
        /// </summary>
        public event CloseMP3InFileOperation CloseMP3;

        public void fireCloseMP3Event()
        {
            // The handlers run synchronously on whichever thread calls fireCloseMP3Event, with no
            // marshaling to the UI thread. A handler that touches controls must marshal the call
            // itself. With no subscribers the call does nothing.
            if (CloseMP3 != null)
            {
                CloseMP3();
            }
        }
        /// <summary>
        /// FileOperationLibのインスタンス 読み取り専用プロパティ
        /// </summary>
        internal FileOperationProcessor Processor
        {
            // Reads the processor of the static Instance, not of this object. With no instance
            // this getter throws NullReferenceException instead of returning null. The Processor
            // == null checks below therefore only cover the case where the instance exists but no
            // processor was created.
            get { return FileOperation.Instance.myProcessor; }
        }

        internal Control InvokeControl
        {
            // Exposes the marshaling control to the processor side of the library, which is
            // internal to this assembly. The constructor and Terminate use it too.
            get { return this.invokeControl; }
        }

        //////////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        #region IFileOpe Members

        public static FolderReference DeviceManagerFolder
        {
            // Static, so it works before Initialize. It returns the shared DeviceManager reference
            // built at type initialization.
            get { return folderReference; }
        }

        public TranscriptionDuration TranscriptionDurationCounter
        {
            // Forwarded from the processor and can be null. StartTranscription checks for null
            // before it starts the counter; other callers must do the same.
            get { return Processor.TranscriptionDurationCounter; }
        }
        /// <summary>
        /// ディクテーションの削除(WorkItemList)
        /// スレッドは生成しない
        /// </summary>
        /// <param name="parentFolder"></param>
        /// <param name="dictationList"></param>
        /// <param name="keyStatus"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode DeleteDictation(
            FolderReference parentFolder,
            List<DictationReference> dictationList, bool keyStatus,
            out CommandSpecification commandSpec)
        {
            // Dictation and document deletion share the DeleteItems overload that takes keyStatus.
            // DateTime.Now stamps the request with the moment of this call, and the processor
            // supplies commandSpec.
            return Processor.DeleteItems(
                parentFolder, dictationList, keyStatus, DateTime.Now, out commandSpec);
        }

        public ResultCode DeleteDocument(
            FolderReference parentFolder,
            List<DocumentReference> documentionList, bool keyStatus,
            out CommandSpecification commandSpec)
        {
            // Same processor path as the dictation overload above, with document references and
            // the same keyStatus and timestamp handling.
            return Processor.DeleteItems(
                parentFolder, documentionList, keyStatus, DateTime.Now, out commandSpec);
        }

        public ResultCode DeleteAdaptationLog(
            FolderReference parentFolder,
            List<LogReference> logList,
            out CommandSpecification commandSpec)
        {
            // Adaptation logs use the DeleteItems overload without keyStatus. The request is still
            // stamped with the current time.
            return Processor.DeleteItems(
                parentFolder, logList, DateTime.Now, out commandSpec);
        }

        /// <summary>
        /// サブフォルダの削除（OL0005-I08からはフォルダからの削除以外の機能にもなっている）
        /// </summary>
        /// <param name="targetFolder"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode DeleteFolder(FolderReference targetFolder, out CommandSpecification commandSpec)
        {
            // Passes false in the third position, as do AddFolder, RenameFolder, NewFolder and
            // both branches of RemoveFolder. Every public folder-changing wrapper here sends the
            // same value for that flag.
            return Processor.DeleteFolder(targetFolder, false, out commandSpec);
        }

        /// <summary>
        /// フォルダー追加
        /// </summary>
        /// <param name="appName"></param>
        /// <param name="parentFolder"></param>
        /// <returns></returns>
        public ResultCode AddFolder(FolderReference parentFolder, string folderPath, out CommandSpecification commandSpec)
        {
            // Takes a full folder path as well as the parent, and forwards both with the same
            // false flag as the other folder wrappers.
            return Processor.AddFolder(parentFolder, folderPath, false, out commandSpec);
        }

        public ResultCode RenameFolder(FolderReference targetFolder, out CommandSpecification commandSpec)
        {
            // The new name is not a parameter here; it comes from the targetFolder reference the
            // caller has already updated.
            return Processor.RenameFolder(targetFolder, false, out commandSpec);
        }
        /// <summary>
        /// サブフォルダのパス変更
        /// </summary>
        /// <param name="targetFolder"></param>
        /// <returns></returns>
        public ResultCode ChangeFolderPath(FolderReference targetFolder, bool shiftFiles, out CommandSpecification commandSpec)
        {
            // Routed to the processor's progress-reporting variant. shiftFiles is passed unchanged
            // and controls whether existing files follow the folder to its new path.
            return Processor.ChangeFolderPathWithProgress(targetFolder, shiftFiles, out commandSpec);
        }
        public void MoveFileOnPathChange(bool isMove)
        {
            // Forwards only the flag. Any effect on a path change already in progress happens
            // inside the processor.
            Processor.MoveFileOnPathChange(isMove);
        }
        /// <summary>
        /// カスタムフォルダの削除
        /// </summary>
        /// <param name="targetFolder"></param>
        /// <returns></returns>
        public ResultCode RemoveFolder(FolderReference targetFolder, out CommandSpecification commandSpec)
        {
            // Assigned first so that the out parameter has a value on the parameter-error and
            // unsupported-type returns, where no command is created.
            commandSpec = null;

            // A null folder is logged and rejected with ERR_COMMON_PRM before its FolderType is
            // read.
            if (targetFolder == null)
            {
                Log.Logging.Error(className, "RemoveFolder", ResultCode.ERR_COMMON_PRM.ToString());
                return ResultCode.ERR_COMMON_PRM;
            }

            // Dispatch on folder type. Custom folders go to the processor's RemoveFolder,
            // sub-folders go to the same DeleteFolder path the DeleteFolder wrapper uses, and any
            // other type gets an error. For example, a SubFolder reference reaches
            // Processor.DeleteFolder with false.
            if (targetFolder.FolderType == FolderType.CustomFolder)     // カスタムフォルダの場合
            {
                return Processor.RemoveFolder(targetFolder, false, out commandSpec);
            }
            else if (targetFolder.FolderType == FolderType.SubFolder)   // サブフォルダの場合
            {
                return Processor.DeleteFolder(targetFolder, false, out commandSpec);
            }
            else
            {
                // Types such as DeviceManager or TranscriptionistTray end here. commandSpec stays
                // null and no processor call is made.
                return ResultCode.ERR_COMMON_FILE_NO_FUNCTION_FOR_FOLDERTYPE;
            }
        }


        /// <summary>
        /// フォルダの作成
        /// </summary>
        /// <param name="parentFolder"></param>
        /// <param name="folderName"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode NewFolder(FolderReference parentFolder, string folderName, string folderPath, out CommandSpecification commandSpec)
        {
            // Unlike AddFolder, this takes both a display name and a path and hands both to the
            // processor.
            return Processor.NewFolder(parentFolder, folderName, folderPath, false, out commandSpec);
        }

        /// <summary>
        /// オプションの変更によるフォルダー作成削除
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResultCode SubFolderCommandFromOption(SubFolderCommandRequest request)
        {
            // The request object carries the create or delete instructions produced by an option
            // change. No commandSpec comes back to the caller.
            return Processor.SubFolderCommandFromOption(request);
        }

        /// <summary>
        /// オプションの変更によるフォルダー作成削除
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResultCode ApplyOptionSetting()
        {
            // Takes no arguments. It applies whatever option state the processor holds, and the
            // result code is the only output.
            return Processor.ApplyOptionSetting();
        }

        public ResultCode ImportFile(List<string> srcFileList, FolderReference destFolder, bool deleteOption, out CommandSpecification commandSpec)
        {
            // The processor's ImportItems takes the destination first and the source list second,
            // the reverse of this wrapper's parameter order. deleteOption is passed unchanged.
            return Processor.ImportItems(destFolder, srcFileList, deleteOption, DateTime.Now, out commandSpec);
        }

        public ResultCode ImportFileFromVideoConferenceRecording(List<string> srcFileList, FolderReference destFolder, bool deleteOption, JobData? jobData, OptionManagement.AudioFormat audioFormat, out CommandSpecification commandSpec, DateTime startTime, DateTime finishedTime)
        {
            // DateTime.Now is the time the request is made, separate from startTime and
            // finishedTime, which describe the recording. The literal true and the nullable
            // jobData go to the processor as given. jobData may be null when the recording carries
            // none.
            return Processor.ImportItemsFromVideoConferenceRecording(destFolder, srcFileList, deleteOption, DateTime.Now, true, jobData, audioFormat, out commandSpec, startTime, finishedTime);
        }
        /// <summary>
        /// ディクテーションのエクスポート
        /// </summary>
        /// <param name="appName"></param>
        /// <param name="srcFolder"></param>
        /// <param name="srcDictationList"></param>
        /// <param name="destFolder"></param>
        /// <param name="isDelete"></param>
        /// <param name="deleteOption"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode ExportFile(
            FolderReference srcFolder,
            List<DictationReference> srcDictationList,
            string destFolderPath,
            bool isDelete,
            CommandParams.DeleteKinds deleteOption,
            out CommandSpecification commandSpec)
        {
            // ExportItems takes a dictation list and a document list side by side. This overload
            // fills the dictation slot, passes null for documents, and passes the caller's
            // deleteOption through.
            return Processor.ExportItems(
                AsyncCommand.ExportDictationFile, srcFolder, srcDictationList, null,
                destFolderPath, isDelete, deleteOption, DateTime.Now, out commandSpec);
        }
        public ResultCode ExportFile(
            FolderReference srcFolder,
            List<DocumentReference> srcDocumentList,
            string destFolderPath,
            bool isDelete,
            out CommandSpecification commandSpec)
        {
            // Document overload. The dictation slot is null, and the delete kind is fixed to
            // Deletecompletely, so a caller exporting documents with isDelete set cannot choose
            // another delete kind.
            return Processor.ExportItems(
                AsyncCommand.ExportDictationFile, srcFolder, null, srcDocumentList,
                destFolderPath, isDelete, CommandParams.DeleteKinds.Deletecompletely, DateTime.Now, out commandSpec);
        }
        /// <summary>
        /// 適応化デーぅを別フォルダにエクスポートする
        /// </summary>
        /// <param name="srcDictation"></param>
        /// <param name="destFolderPath"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode ExportAdaptationData(WorkItemProperties srcDictation, String destFolderPath, out CommandSpecification commandSpec)
        {
            // Exports one work item's adaptation data under the ExportAdaptationData command.
            // Unlike the list exports, no timestamp is passed.
            return Processor.ExportAdaptationData(
                                                  AsyncCommand.ExportAdaptationData, srcDictation,
                                                  destFolderPath, out commandSpec);
        }
        /// <summary>
        /// OL0012-E01-018
        /// 適応化データを認識処理キューに移動する
        /// </summary>
        /// <param name="targetDictation"></param>
        /// <param name="AcousticTreatRuleDetail"></param>
        /// <returns></returns>
        public ResultCode TransferAdaptationData(
            WorkItemProperties targetItem,
            OptionManagement.CfgWfAdaptationRuleDetail cfgWfAdaptationRuleDetail)
        {
            // Returns only a result code, with no CommandSpecification. The adaptation rule detail
            // from the workflow options is passed to the processor as-is.
            return Processor.TransferAdaptationData(targetItem, cfgWfAdaptationRuleDetail);
        }

        ///<summary>
        ///書類の関連付け
        ///</summary>
        ///<param name="targetFolder"></param>
        ///<param name="documentFile"></param>
        public ResultCode AssociateDocument(string documentFile,
                                             FolderReference dictationFolder,
                                             DictationReference dictation,
                                             out CommandSpecification commandSpec)
        {

            // Links one document file to one dictation in the given folder. The processor decides
            // whether a link already in place is replaced or rejected.
            return Processor.AssociateDocument(documentFile,
                                                dictationFolder,
                                                dictation,
                                                out commandSpec);
        }



        /// <summary>
        /// ディクテーションの関連付けを解除する。
        /// </summary>
        /// <param name="parentFolder">親フォルダ</param>
        /// <param name="dictation">音声（ディクテーション）</param>
        /// <param name="command">コマンド</param>
        /// <returns></returns>
        public ResultCode RemoveAssociateDocument(FolderReference parentFolder, DictationReference dictation, out CommandSpecification commandSpec)
        {
            // Standard removal of a document association. The SR variant below goes to a separate
            // processor method.
            return Processor.RemoveAssociateDocument(parentFolder, dictation, out commandSpec);
        }

        public ResultCode RemoveAssociateDocumentSR(FolderReference parentFolder, DictationReference dictation, out CommandSpecification commandSpec)
        {
            // Separate processor entry for removing an association made through speech
            // recognition. It takes the same arguments as the standard removal above.
            return Processor.RemoveAssociateDocumentSR(parentFolder, dictation, out commandSpec);
        }

        public ResultCode OpenDocument(FolderReference parentFolder, DictationReference dictation, out CommandSpecification commandSpec)
        {
            // Opens the document linked to a dictation. The overload below opens a document
            // reference directly.
            return Processor.OpenDocument(parentFolder, dictation, out commandSpec);
        }
        public ResultCode OpenDocument(FolderReference parentFolder, DocumentReference document, out CommandSpecification commandSpec)
        {
            // Same processor name, with the document overload chosen by the argument type.
            return Processor.OpenDocument(parentFolder, document, out commandSpec);
        }

        /// <summary>
        /// トランスクリプトの開始
        /// </summary>
        /// <param name="dictation"></param>
        /// <param name="commandSpec"></param>
        /// <param name="docPassword"></param>
        /// <returns></returns>
        public ResultCode StartTranscription(
            DictationReference targetDictation, out CommandSpecification commandSpec,
            ref string docPassword)
        {
            // The result is kept so the duration counter can be started before returning.
            ResultCode rtn = Processor.StartTranscription(targetDictation, out commandSpec, ref docPassword);
            // The counter is started whenever it exists, whatever rtn is. A failed start still
            // starts the transcription timer.
            if (Processor.TranscriptionDurationCounter != null)
            {
                Processor.TranscriptionDurationCounter.Start();
            }

            // Returns the processor's result unchanged. Starting the counter never changes it.
            return rtn;
        }

        public ResultCode StartTranscription(
            DictationReference targetDictation, out CommandSpecification commandSpec,
            ref string docPassword, bool update, bool textCorrection)
        {
            // This overload forwards update and textCorrection but never touches
            // TranscriptionDurationCounter. Callers that need timing must start it themselves.
            return Processor.StartTranscription(targetDictation, out commandSpec, ref docPassword, update, textCorrection);
        }

        /// <summary>
        /// トランスクリプトの終了
        /// </summary>
        /// <param name="targetDictation"></param>
        /// <param name="status"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode EndTranscription(
            DictationReference targetDictation, DictationStatus status, string dictationPassword,
            out CommandSpecification commandSpec)
        {
            // Plain end of transcription. The DNS variant below chooses between two processor
            // methods based on the status.
            return Processor.EndTranscription(targetDictation, status, dictationPassword, out commandSpec);
        }

        public ResultCode EndTranscription_ForDNS(
            ref DictationReference targetDictation, DictationStatus status,
            string dictationPassword, out WorkItemProperties adaptationDataItem,
            out CommandSpecification commandSpec, DateTime tarnscriptionFinishTime)
        {
            // Set first so the out parameter has a value on the non-finished path, which never
            // produces adaptation data.
            adaptationDataItem = null;
            // Only TranscriptionFinished reaches the variant that can return an adaptation data
            // item and uses tarnscriptionFinishTime. For example, status TranscriptionFinished
            // takes this branch, while any other status ignores the finish time and leaves
            // adaptationDataItem null.
            if (status == DictationStatus.TranscriptionFinished)
            {
                return Processor.EndTranscription_ForDNS_ForFinished(ref targetDictation, status, dictationPassword, out adaptationDataItem, out commandSpec, tarnscriptionFinishTime);
            }
            // targetDictation is passed by ref in both branches, so the caller's reference may be
            // replaced by the processor.
            return Processor.EndTranscription_ForDNS(ref targetDictation, status, dictationPassword, out commandSpec);
        }
      
        /// <summary>
        /// リードオンリーモードでトランスクリプトの開始
        /// </summary>
        /// <param name="targetDictation"></param>
        /// <param name="commandSpec"></param>
        /// <param name="docPassword"></param>
        /// <returns></returns>
        public ResultCode StartCorrection_ReadOnlyMode(DictationReference targetDictation, out CommandSpecification commandSpec, ref string docPassword, bool update)
        {
            // Read-only counterpart of StartTranscription. It does not start the duration counter,
            // and update is forwarded.
            return Processor.StartCorrection_ReadOnlyMode(targetDictation, out commandSpec, ref docPassword, update);
        }

        /// <summary>
        /// ペースト操作
        /// </summary>
        /// <param name="targetFile"></param>
        /// <param name="targetFolder"></param>
        /// <param name="srcFileList"></param>
        /// <param name="action"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode PasteFile(
            FolderReference targetFolder,
            List<string> srcFileList,
            CopyEffect effect,
            out CommandSpecification commandSpec)
        {
            // Paste and drop both end in CopyItems and differ only in the AsyncCommand name. The
            // processor can therefore track and report the two operations as separate commands.
            return Processor.CopyItems(
                AsyncCommand.PasteFile, targetFolder, srcFileList,
                effect, DateTime.Now, out commandSpec);
        }

        /// <summary>
        /// ドロップ操作
        /// </summary>
        /// <param name="destFolder"></param>
        /// <param name="srcFileList"></param>
        /// <param name="action"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode FileDrop(
            FolderReference destFolder,
            List<string> srcFileList,
            CopyEffect effect,
            out CommandSpecification commandSpec)
        {
            // Same as PasteFile except for the FileDrop command name, which selects the
            // UpdateProgressFileDrop route for progress.
            return Processor.CopyItems(
                AsyncCommand.FileDrop, destFolder, srcFileList,
                effect, DateTime.Now, out commandSpec);
        }

        /// <summary>
        /// アップロード操作
        /// </summary>
        /// <param name="srcFolder"></param>
        /// <param name="dictationList"></param>
        /// <param name="destFolder"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode UploadToDevice(
            FolderReference srcFolder,
            List<DictationReference> dictationList,
            FolderReference destFolder,
            out CommandSpecification commandSpec)
        {
            // Only dictations go to the device. The document slot is null and no copy effect is
            // requested.
            return Processor.UploadItems(
                srcFolder, dictationList, null, destFolder,
                CopyEffect.EFFECT_NONE, DateTime.Now, out commandSpec);
        }

        public ResultCode DownloadFromDevice(
            List<FolderReference> srcFolderList,
            List<FolderReference> destFolderList,
            bool enaglesDataLossPrevention,
            out CommandSpecification commandSpec)
        {
            // Whole-folder download. The item list is null, so the processor takes all contents of
            // srcFolderList. The same false and true flags are passed here and in
            // DownloadFilesFromDevice.
            return Processor.DownloadItems(
                AsyncCommand.DownloadFromDevice, srcFolderList, destFolderList, null,
                CopyEffect.EFFECT_NONE, false, true, DateTime.Now, enaglesDataLossPrevention, out commandSpec);
        }

        public ResultCode DownloadFilesFromDevice(
            FolderReference srcFolder,
            List<DictationReference> dictationList,
            FolderReference destFolder,
            bool enaglesDataLossPrevention,
            out CommandSpecification commandSpec)
        {
            // Single folders are wrapped into one-element lists because DownloadItems works on
            // lists. A null folder stays a null list, not an empty one.
            List<FolderReference> srcFolderList = null;
            List<FolderReference> destFolderList = null;
            if (srcFolder != null)
            {
                srcFolderList = new List<FolderReference>();
                srcFolderList.Add(srcFolder);
            }
            if (destFolder != null)
            {
                destFolderList = new List<FolderReference>();
                destFolderList.Add(destFolder);
            }

            // Unlike DownloadFromDevice, this passes the selected dictations, so only those files
            // are downloaded.
            return Processor.DownloadItems(
                AsyncCommand.DownloadFilesFromDevice, srcFolderList, destFolderList, dictationList,
                CopyEffect.EFFECT_NONE, false, true, DateTime.Now, enaglesDataLossPrevention, out commandSpec);
        }

        /// <summary>
        /// 編集開始処理
        /// </summary>
        /// <param name="targetDictation"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode EditDictation(DictationReference targetDictation, out CommandSpecification commandSpec, bool calledFromChangeStatus)
        {
            // Short overload that always forwards calledFromEditJobData as false.
            return Processor.EditDictation(targetDictation, out commandSpec, calledFromChangeStatus, false);
        }

        /// <summary>
        /// 編集開始処理
        /// </summary>
        /// <param name="targetDictation"></param>
        /// <param name="commandSpec"></param>
        ///  <param name="calledFromEditJobData"></param>
        /// <returns></returns>
        public ResultCode EditDictation(DictationReference targetDictation, out CommandSpecification commandSpec, bool calledFromChangeStatus, bool calledFromEditJobData)
        {
            // Full overload. Both origin flags go to the processor unchanged.
            return Processor.EditDictation(targetDictation, out commandSpec, calledFromChangeStatus, calledFromEditJobData);
        }

        /// <summary>
        /// プロパティの編集
        /// </summary>
        /// <param name="targetDocument"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode EditDocument(DocumentReference targetDocument, out CommandSpecification commandSpec)
        {
            // Edits a document's properties. The processor builds the command specification.
            return Processor.EditDocument(targetDocument, out commandSpec);
        }

        /// <summary>
        /// ファイル名の変更
        /// </summary>
        /// <param name="targetDocument"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode ChangeFileName(DictationReference targetDictation, out CommandSpecification commandSpec)
        {
            // Dictation and document renames use same-named processor overloads, selected by the
            // reference type.
            return Processor.ChangeFileName(targetDictation, out commandSpec);
        }

        public ResultCode ChangeFileName(DocumentReference targetDocument, out CommandSpecification commandSpec)
        {
            // Document counterpart of the rename above.
            return Processor.ChangeFileName(targetDocument, out commandSpec);
        }

        public ResultCode DoEncryptFile(
            FolderReference targetFolder,
            List<DictationReference> dictationList,
            out CommandSpecification commandSpec)
        {
            // Encryption takes dictation and document lists side by side. This overload fills the
            // dictation slot and uses the DoEncryptDictationFile command.
            return Processor.EncryptItems(
                AsyncCommand.DoEncryptDictationFile, targetFolder, dictationList, null, DateTime.Now, out commandSpec);
        }
        public ResultCode DoEncryptFile(
            FolderReference targetFolder,
            List<DocumentReference> documentList,
            out CommandSpecification commandSpec)
        {
            // Document overload. It uses the DoEncryptDocumentFile command and leaves the
            // dictation slot null.
            return Processor.EncryptItems(
                AsyncCommand.DoEncryptDocumentFile, targetFolder, null, documentList, DateTime.Now, out commandSpec);
        }

        public ResultCode DoDecryptFile(
            FolderReference targetFolder,
            List<DictationReference> dictationList,
            out CommandSpecification commandSpec)
        {
            // Decryption mirrors encryption: the dictation list goes in the first slot under
            // DoDecryptDictationFile.
            return Processor.DecryptItems(
                AsyncCommand.DoDecryptDictationFile, targetFolder, dictationList, null, DateTime.Now, out commandSpec);
        }
        public ResultCode DoDecryptFile(
            FolderReference targetFolder,
            List<DocumentReference> documentList,
            out CommandSpecification commandSpec)
        {
            // Document decryption under DoDecryptDocumentFile, with the dictation slot null.
            return Processor.DecryptItems(
                AsyncCommand.DoDecryptDocumentFile, targetFolder, null, documentList, DateTime.Now, out commandSpec);
        }

        /// <summary>
        /// 録音ファイルの結合
        /// </summary>
        /// <param name="dictationList"></param>
        /// <param name="fileName"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode JoinDictation(
            FolderReference parentFolder,
            List<DictationReference> dictationList,
            string fileName,
            OptionManagement.AudioFormat audioFormat,
            out CommandSpecification commandSpec)
        {
            // All listed dictations from parentFolder are combined into one new file named
            // fileName, in the requested audio format.
            return Processor.JoinItems(parentFolder, dictationList, fileName, audioFormat, DateTime.Now, out commandSpec);
        }

        /// <summary>
        /// 録音ファイルの分割
        /// </summary>
        /// <param name="parentFolder"></param>
        /// <param name="targetDictation"></param>
        /// <param name="fileNames"></param>
        /// <param name="splitPosition"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode SplitDictation(
            FolderReference parentFolder,
            DictationReference targetDictation,
            Queue<string> fileNames,
            int splitPosition,
            OptionManagement.AudioFormat audioFormat,
            out CommandSpecification commandSpec)
        {
            // fileNames is a queue, so the processor can take names in order for the parts it
            // creates. splitPosition is the cut point inside the one target dictation.
            return Processor.SplitItems(
                parentFolder, targetDictation, fileNames, splitPosition, audioFormat, DateTime.Now, out commandSpec);
        }

        /// <summary>
        /// リストアボタンの有効/無効
        /// </summary>
        /// <param name="dictation"></param>
        /// <returns></returns>
        public bool IsEnabledRestore(WorkItemProperties dictation)
        {
            // Decides whether the restore command is offered for this item. Restore and
            // RestoreForDocuments perform the restore itself.
            return Processor.IsEnabledRestore(dictation);
        }

        /// <summary>
        /// 削除データリストアのデータリストア
        /// </summary>
        /// <param name="appName"></param>
        /// <param name="parentFolder"></param>
        /// <param name="dictationList"></param>
        /// <returns></returns>
        public ResultCode Restore(FolderReference parentFolder, List<DictationReference> dictationList, out CommandSpecification commandSpec)
        {
            // Dictation restore. Documents go through RestoreItemsForDocuments below.
            return Processor.RestoreItems(parentFolder, dictationList, DateTime.Now, out commandSpec);
        }

        public ResultCode RestoreForDocuments(FolderReference parentFolder, List<DocumentReference> documentList, out CommandSpecification commandSpec)
        {
            // Separate processor path for documents, with the same timestamp convention.
            return Processor.RestoreItemsForDocuments(parentFolder, documentList, DateTime.Now, out commandSpec);
        }

        /// <summary>
        /// バックグラウンド音声認識処理開始
        /// </summary>
        /// <param name="appName"></param>
        /// <param name="parentFolder"></param>
        /// <param name="dictationList"></param>
        /// <returns></returns>
        public ResultCode StartBackgroundVR(List<VoiceRecognitionItem> dictationList, out CommandSpecification commandSpec)
        {
            // Queues the listed items for background recognition. The request is stamped with the
            // current time.
            return Processor.BackgroundVRItems(dictationList, DateTime.Now, out commandSpec);
        }


        public ResultCode StartAcoAdaptation(List<AdaptationItem> dictationList, out CommandSpecification commandSpec)
        {
            // Unlike StartVocAdaptation, this does not check for background recognition running
            // before forwarding.
            return Processor.AcoAdaptationItems(dictationList, DateTime.Now, out commandSpec);
        }

        public ResultCode StartVocAdaptation(List<AdaptationItem> dictationList, out CommandSpecification commandSpec)
        {
            // Set before the guard so the out parameter has a value when the request is refused.
            commandSpec = null;
            // Vocabulary adaptation is refused while background recognition runs. The caller gets
            // ERR_VR_BACKGROUNDVR_RUNNING and no command.
            if (Processor.IsBackgroundVRRunning() == true)
            {
                return ResultCode.ERR_VR_BACKGROUNDVR_RUNNING;
            }

            return Processor.VocAdaptationItems(dictationList, DateTime.Now, out commandSpec);
        }

        public ResultCode StartVocExtention(List<vocAdaptWord> wordList, out CommandSpecification commandSpec)
        {
            // Word-list extension forwarded with the current time. No running-state check is made
            // here.
            return Processor.VocExtentionItems(wordList, DateTime.Now, out commandSpec);
        }

        /// <summary>
        /// バックグラウンド音声認識キャンセル
        /// </summary>
        /// <param name="szAppName"></param>
        /// <returns></returns>
        public ResultCode StopBackgroundVR()
        {
            // Cancels background recognition. NotifyVRManagerCleanUpFinish is the matching
            // completion call.
            return Processor.StopBackgroundVRItems();
        }

        public ResultCode NotifyVRManagerCleanUpFinish()
        {
            // Completion partner of StopBackgroundVR.
            return Processor.NotifyVRManagerCleanUpFinish();
        }

        public ResultCode StopAcousticAdaptation()
        {
            // Acoustic adaptation stop. NotifyVRManagerCleanUpFinishForAcoAdaptation is its
            // completion partner.
            return Processor.StopAcousticcAdaptItems();
        }

        public ResultCode NotifyVRManagerCleanUpFinishForAcoAdaptation()
        {
            // Completion partner of StopAcousticAdaptation.
            return Processor.NotifyVRManagerCleanUpFinishForAcoAdaptation();
        }

        public ResultCode StopVocabularyAdaptation()
        {
            // Vocabulary adaptation stop. NotifyVRManagerCleanUpFinishForVocAdaptation is its
            // completion partner.
            return Processor.StopVocAdaptItems();
        }

        public ResultCode NotifyVRManagerCleanUpFinishForVocAdaptation()
        {
            // Completion partner of StopVocabularyAdaptation.
            return Processor.NotifyVRManagerCleanUpFinishForVocAdaptation();
        }

        public ResultCode StopVocabularyExtention()
        {
            // Vocabulary extension has a stop call but no cleanup-finished notification in this
            // class.
            return Processor.StopVocExtensionItems();
        }


        public bool IsBackgroundVRRunning()
        {
            // The same check StartVocAdaptation uses as its guard.
            return Processor.IsBackgroundVRRunning();
        }

        public bool IsVocAdaptRunning()
        {
            // Running state of vocabulary adaptation, reported by the processor.
            return Processor.IsVocAdaptRunning();
        }

        public bool IsAcoAdaptRunning()
        {
            // Running state of acoustic adaptation, reported by the processor.
            return Processor.IsAcoAdaptRunning();
        }

        /// <summary>
        /// BackgroundVRListを新しく作り直す
        /// </summary>
        /// <param name="dictationList"></param>
        /// <returns></returns>
        public ResultCode UpdateBackgroundVRList(List<VoiceRecognitionItem> dictationList)
        {
            // Replaces the processor's recognition list with the given one rather than appending
            // to it.
            return Processor.UpdateVRItems(dictationList);
        }

        //デフォルトの一覧以外は、第二引数にファイルパスで渡す
        public ResultCode RecoveryDictation(out CommandSpecification commandSpec, List<string> otherFunctionRecoveryFilesList)
        {
            // A null or empty second argument leaves recovery to the default file list. The out
            // command comes from the processor.
            return Processor.RecoveryDictation(out commandSpec, otherFunctionRecoveryFilesList);
        }

        /// <summary>
        /// 音声ファイルの変換
        /// </summary>
        /// <param name="srcFile"></param>
        /// <param name="tagetFolder"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode ConvertDictation(
            FolderReference parentFolder, string tagetPath,
            List<DictationReference> dictationList,
            OptionManagement.AudioFormat audioFormat,
            bool isDelete,
            CommandParams.DeleteKinds deleteOption,
            out CommandSpecification commandSpec)
        {
            // Converts the listed dictations into audioFormat under tagetPath. isDelete and
            // deleteOption decide what happens to the originals.
            return Processor.ConvertItems(parentFolder, tagetPath, dictationList, audioFormat, isDelete, deleteOption, DateTime.Now, out commandSpec);
        }


        /// <summary>
        /// E-mailを送信予約する
        /// </summary>
        /// <param name="parentFolder"></param>
        /// <param name="dictationList"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode ReservationOfEMail(FolderReference parentFolder, List<DictationReference> dictationList, string profileName, out CommandSpecification commandSpec)
        {
            // The outbox is chosen by folder type: DictationEmail here, DictationFTP in the FTP
            // overloads. Dictations and documents use separate processor methods.
            return Processor.ReservationDictation(parentFolder, dictationList, FolderType.DictationEmail, out commandSpec);
        }

        /// <summary>
        /// Documentを、E-mailを送信予約する
        /// </summary>
        /// <param name="parentFolder"></param>
        /// <param name="documentList"></param>
        /// <param name="profileName"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode ReservationOfEMail(FolderReference parentFolder, List<DocumentReference> documentList, string profileName, out CommandSpecification commandSpec)
        {
            // Document e-mail reservation, sent to the same DictationEmail outbox type as
            // dictations.
            return Processor.ReservationDocument(parentFolder, documentList, FolderType.DictationEmail, out commandSpec);
        }

        /// <summary>
        /// パケット送信を送信予約する
        /// </summary>
        /// <param name="parentFolder"></param>
        /// <param name="dictationList"></param>
        /// <param name="profileName"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode ReservationOfFTP(FolderReference parentFolder, List<DictationReference> dictationList, out CommandSpecification commandSpec)
        {
            // Dictation FTP reservation, using the DictationFTP folder type.
            return Processor.ReservationDictation(parentFolder, dictationList, FolderType.DictationFTP, out commandSpec);
        }

        /// <summary>
        /// Documentを、パケット送信を送信予約する
        /// </summary>
        /// <param name="parentFolder"></param>
        /// <param name="dictationList"></param>
        /// <param name="profileName"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode ReservationOfFTP(FolderReference parentFolder, List<DocumentReference> documentList, out CommandSpecification commandSpec)
        {
            // Document FTP reservation. It goes to the same FTP outbox type as the dictation
            // overload.
            return Processor.ReservationDocument(parentFolder, documentList, FolderType.DictationFTP, out commandSpec);
        }


        public void NotifyChangeCompleted(List<ChangedFile> changedFileList, ChangeCompletedEventArgs.CommandType command)
        {
            // An empty list returns before reaching the processor, so no change notification goes
            // out for zero files.
            if (changedFileList.Count <= 0)
            {
                return;
            }

            // The command type tells the processor which kind of change the listed files went
            // through.
            Processor.NotifyChangeCompleted(changedFileList, command);
        }

        /// <summary>
        /// プライオリティの変更（指定値）
        /// </summary>
        /// <param name="targetDictationRef"></param>
        /// <param name="priorityLevel"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode ChangeDictationPriorityLevel(DictationReference targetDictationRef, int priorityLevel, out CommandSpecification commandSpec)
        {
            // Sets the priority to an explicit level. ChangeDictationPriority below takes the DSS
            // priority status type instead.
            return Processor.ChangeDictationPriorityLevel(targetDictationRef, priorityLevel, out commandSpec);
        }

        public ResultCode ChangeDictationPriority(DictationReference targetDictationRef, DssPriorityStatus priority, out CommandSpecification commandSpec)
        {
            // Status-based priority change, a separate processor path from the level-based one
            // above.
            return Processor.ChangeDictationPriority(targetDictationRef, priority, out commandSpec);
        }

        public ResultCode ChangeDictationProcessStatus(DictationReference targetDictationRef, DictationProcess process, DictationStatus status, out CommandSpecification commandSpec)
        {
            // Changes process and status together in a single processor call.
            return Processor.ChangeDictationProcessStatus(targetDictationRef, process, status, out commandSpec);
        }

        public ResultCode ChangeDictationProcessStatus_ForDNS(DictationReference targetDictationRef, DictationProcess process, DictationStatus status, out CommandSpecification commandSpec)
        {
            // DNS variant with the same arguments, routed to its own processor method.
            return Processor.ChangeDictationProcessStatus_ForDNS(targetDictationRef, process, status, out commandSpec);
        }
        public ResultCode ChangeDictationAuthorID(DictationReference targetDictationRef, string authorId, out CommandSpecification commandSpec)
        {
            // The author ID string is passed as given. Any validation happens in the processor.
            return Processor.ChangeDictationAuthorID(targetDictationRef, authorId, out commandSpec);
        }

        public ResultCode ChangeDictationWorkTypeID(DictationReference targetDictationRef, string workTypeId, out CommandSpecification commandSpec)
        {
            // The work type ID string is passed as given.
            return Processor.ChangeDictationWorkTypeID(targetDictationRef, workTypeId, out commandSpec);
        }

        public ResultCode ChangeDictationIndexMarks(DictationReference targetDictationRef, int[] indexmarks, out CommandSpecification commandSpec)
        {
            // The whole index-mark array is passed to the processor, not a single added or removed
            // mark.
            return Processor.ChangeDictationIndexMarks(targetDictationRef, indexmarks, out commandSpec);
        }

        public ResultCode ChangeDictationVerbalComments(DictationReference targetDictationRef, DssVerbalComment[] verbalComments, out CommandSpecification commandSpec)
        {
            // The whole verbal-comment array is passed in one call.
            return Processor.ChangeDictationVerbalComments(targetDictationRef, verbalComments, out commandSpec);
        }

        public ResultCode ChangeDictationOptionItems(DictationReference targetDictationRef, DssOptionItem[] optionItems, out CommandSpecification commandSpec)
        {
            // The whole option-item array is passed in one call.
            return Processor.ChangeDictationOptionItems(targetDictationRef, optionItems, out commandSpec);
        }

        public ResultCode ChangeDictationNotes(DictationReference targetDictationRef, string notes, out CommandSpecification commandSpec)
        {
            // The notes text is passed unchanged.
            return Processor.ChangeDictationNotes(targetDictationRef, notes, out commandSpec);
        }

        public ResultCode ChangeDictationPlaybackPosition(DictationReference targetDictationRef, int position, out CommandSpecification commandSpec)
        {
            // Stores a playback position on the dictation. The value is passed as an int,
            // unchanged.
            return Processor.ChangeDictationPlaybackPosition(targetDictationRef, position, out commandSpec);
        }

        public ResultCode ChangeDictationVoiceRecognition(DictationReference targetDictationRef, bool value, out CommandSpecification commandSpec)
        {
            // Turns the voice recognition flag on the dictation on or off.
            return Processor.ChangeDictationVoiceRecognition(targetDictationRef, value, out commandSpec);
        }

        /// <summary>
        /// フォルダ属性の更新
        /// </summary>
        /// <param name="targetFolder"></param>
        /// <returns></returns>
        public ResultCode UpdateFolderAttributes(FolderReference targetFolder)
        {
            // Writes the folder's attributes and returns only the result code, with no command.
            return Processor.UpdateFolderAttributes(targetFolder);
        }
        
        #endregion IFileOpe メンバ


        //////////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        #region ユーティリティ
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="moduleType"></param>
        /// <param name="optionManager"></param>
        /// <param name="isShowMainWindow"></param>
        /// <returns></returns>
        public static ResultCode Initialize(ModuleType moduleType, SystemType systemType, OptionManagement.OptionManager optionManager, bool isShowMainWindow, out FileOperation fileopeInstance)
        {
            // Logs the requested module and system types on entry, before any state changes.
            Log.Logging.Info(className, "Initialize", Log.Logging.Args(moduleType, systemType));
            // Starts as the not-initialized error and changes to SUCCESS only when the processor's
            // own Initialize returns true.
            ResultCode rtn = ResultCode.ERR_COMMON_NOT_INITIALIZE_FILEOPELIB;
            fileopeInstance = null;

            // A second call is rejected with the out instance null, so callers must keep the
            // reference from the first call or read Instance.
            if (FileOperation.myInstance != null)
            {
                Log.Logging.Warn(className, "Initialize", "Initialized");
                return ResultCode.ERR_COMMON_MULTI_INITIALIZE;
            }
            // インスタンスを生成
            fileopeInstance = new FileOperation();

            // ヘッダコントロールの初期化
            if (DssHeaderControl.DssHeaderInitialize() != DssHeaderResult.SUCCESS)
            {
                // A header library start-up failure is only logged. Initialization goes on and can
                // still return SUCCESS.
                Log.Logging.Error(className, "Initialize", "DssHeaderInitialize Error");
            }

            // VPN sessions also start the VPN header library. Terminate finalizes it under the
            // same condition.
            if (RemoteSession.IsVpnMode)
            {
                // Like the plain header start-up above, a failure here is logged and does not stop
                // initialization.
                if (DssHeaderControl.DssHeaderInitialize_VPN() != DssHeaderResult.SUCCESS)
                {
                    Log.Logging.Error(className, "Initialize", "DssHeaderInitialize_VPN Error");
                }
            }
            if (fileopeInstance != null)
            {
                // The instance is published before the processor is built, because the next lines
                // reach the processor through FileOperation.Instance.Processor, which dereferences
                // this field.
                FileOperation.myInstance = fileopeInstance;
                // Only the player system gets a processor. Any other system type returns
                // ERR_COMMON_NOT_INITIALIZE_FILEOPELIB, yet Instance stays set and later
                // Initialize calls are rejected as repeats.
                if (systemType == SystemType.PLAYER_SYSTEM)
                {
                    FileOperation.Instance.myProcessor =
                                                        new FileOperationProcessor(optionManager, moduleType, systemType);
                    // isShowMainWindow is passed on. A false return leaves the processor assigned
                    // but the result code still the not-initialized error.
                    if (FileOperation.Instance.Processor.Initialize(
                        isShowMainWindow) == true)
                    {
                        rtn = ResultCode.SUCCESS;
                    }
                }             
            }

            // Logs the final result for every path that gets past the repeat check.
            Log.Logging.Info(className, "Initialize", rtn.ToString());

            // The caller learns of failure only from this code. fileopeInstance is non-null even
            // on failure.
            return rtn;
        }

        public uint ConvertFolderTypes(FolderType targetFolderType)
        {
            // Reads the processor through the static instance, like Processor, and returns the
            // numeric form the processor gives for the folder type.
            return FileOperation.Instance.myProcessor.ConvertFolderTypes(targetFolderType);
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        public void Terminate()
        {
            // Safe to call when Initialize never ran. The next check returns early and logs that
            // there was no instance.
            Log.Logging.Info(className, "Terminate", "Start...");

            if (FileOperation.Instance == null)
            {
                Log.Logging.Info(className, "Terminate", "Complete (Instance is null)");
                return;
            }

            // A non-player system never created a processor, so the processor terminate step is
            // skipped.
            if (FileOperation.Instance.Processor != null)
            {
                FileOperation.Instance.Processor.Terminate();
            }

            // Disposed after the processor has terminated. Events the processor raises while
            // shutting down can still reach handlers; after this point every IsEnable check fails.
            FileOperation.Instance.InvokeControl.Dispose();

            // Mirrors the header start-up in Initialize.
            DssHeaderControl.DssHeaderFinalize();

            // VPN teardown matches the VPN start-up condition in Initialize.
            if (RemoteSession.IsVpnMode)
            {
                DssHeaderControl.DssHeaderFinalize_VPN();
            }
            // myInstance is left set, so Instance stays non-null after Terminate and a new
            // Initialize would report a repeat.
            Log.Logging.Info(className, "Terminate", "Complete");
        }

        /// <summary>
        /// 全フォルダ情報を取得
        /// </summary>
        /// <returns></returns>
        public ResultCode GetAllFolders(out List<FolderReference> folderList)
        {
            // Null until the processor fills it, so the uninitialized return hands back null.
            folderList = null;

            if (FileOperation.Instance == null)
            {
                // Logged and returned with the list still null.
                Log.Logging.Error(className, "GetAllFolders", ResultCode.ERR_COMMON_NOT_INITIALIZE_FILEOPELIB.ToString());
                return ResultCode.ERR_COMMON_NOT_INITIALIZE_FILEOPELIB;
            }

            // パソコンフォルダのみを取得する
            FileOperation.Instance.Processor.GetAllPCFolderReferences(
                out folderList);

            // Returns SUCCESS whatever the processor did, so callers should also check folderList
            // for null.
            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// 全フォルダ情報を取得
        /// </summary>
        /// <returns></returns>
        public ResultCode GetFolder(out FolderReference folder, FolderType folderType)
        {
            // Null until the processor fills it.
            folder = null;

            if (FileOperation.Instance == null)
            {
                Log.Logging.Error(className, "GetFolder", ResultCode.ERR_COMMON_NOT_INITIALIZE_FILEOPELIB.ToString());
                return ResultCode.ERR_COMMON_NOT_INITIALIZE_FILEOPELIB;
            }

            // パソコンフォルダのみを取得する
            FileOperation.Instance.Processor.GetPCFolderReference(out folder, folderType, false);

            // As in GetAllFolders, success is reported regardless of whether a folder was found,
            // and folder may still be null.
            return ResultCode.SUCCESS;
        }


        /// <summary>
        /// フォルダ内のディクテーション一覧を取得する。
        /// </summary>
        /// <param name="targetFolder">対象フォルダ</param>
        /// <returns>ディクテーション一覧</returns>
        public ResultCode GetAllDictations(FolderReference targetFolder, OptionManagement.UsrWcMainWindowListView filterSetting, out List<DictationReference> dictationList)
        {
            // Null until the processor fills it, so error returns hand back null.
            dictationList = null;

            if (FileOperation.Instance == null)
            {
                Log.Logging.Error(className, "GetAllDictations", ResultCode.ERR_COMMON_NOT_INITIALIZE_FILEOPELIB.ToString());
                return ResultCode.ERR_COMMON_NOT_INITIALIZE_FILEOPELIB;
            }

            // The processor's result code is returned as-is. A null filterSetting is accepted
            // here, and RefreshFolder relies on that.
            return FileOperation.Instance.Processor.GetDictationReferenceList(
                targetFolder, filterSetting, out dictationList);
        }

        /// <summary>
        /// フォルダ内の書類一覧を取得する。
        /// </summary>
        /// <param name="targetFolder">対象フォルダ</param>
        /// <returns>書類一覧</returns>
        public ResultCode GetAllDocuments(FolderReference targetFolder, OptionManagement.UsrWcMainWindowListView filterSetting, out List<DocumentReference> documentList)
        {
            //Documentが存在するFolder
            //["パソコン内フォルダ", "ユーザ設定フォルダ", "ルートフォルダ","裁定者",
            //"校正者", "スキャナ整理フォルダ", "スキャナ完了フォルダ",
            //"スキャナ取り込みフォルダ",
            //"完了フォルダ",
            //"カスタムフォルダ",
            //"ソートフォルダ下のカスタムフォルダ",
            //"サブフォルダ"]

            documentList = null;

            // Checked before reaching the processor's document cache.
            if (FileOperation.Instance == null)
            {
                Log.Logging.Error(className, "GetAllDocuments", ResultCode.ERR_COMMON_NOT_INITIALIZE_FILEOPELIB.ToString());
                return ResultCode.ERR_COMMON_NOT_INITIALIZE_FILEOPELIB;
            }

            // Read from the processor's document cache, not from disk, so the list reflects the
            // last refresh.
            return FileOperation.Instance.Processor.GetDocumentReferenceFromCache(
                targetFolder, filterSetting, out documentList);
        }


        public ResultCode GetAllLogs(FolderReference targetFolder, OptionManagement.UsrWcMainWindowListView filterSetting, out List<LogReference> logList)
        {
            logList = null;

            // Checked before reaching the processor's log cache.
            if (FileOperation.Instance == null)
            {
                Log.Logging.Error(className, "GetAllLogs", ResultCode.ERR_COMMON_NOT_INITIALIZE_FILEOPELIB.ToString());
                return ResultCode.ERR_COMMON_NOT_INITIALIZE_FILEOPELIB;
            }

            // Like documents, logs come from the processor's cache.
            return FileOperation.Instance.Processor.GetLogReferenceFromCache(
                targetFolder, filterSetting, out logList);
        }

        /// <summary>
        /// データベースから最新の情報を取得して更新
        /// フォルダ内の全てのディクテーション、デバイスフォルダ内のディクテーション、サブタイプを更新(2回目以降はdb検索のみ。ディクテーション、デバイスフォルダ内のディクテーションはOptionにより処理分岐)
        /// </summary>
        /// <param name="targetFolder"></param>
        /// <returns></returns>
        public ResultCode RefreshFolder(FolderReference targetFolder)
        {
            // Convenience overload with no cancellation callback.
            return RefreshFolder(targetFolder, null);
        }
        public ResultCode RefreshFolder(FolderReference targetFolder, ProcessCanceler cancelFunc)
        {
            // Checked before any cursor change, so an early return leaves the cursor untouched.
            if (FileOperation.Instance == null)
            {
                Log.Logging.Error(className, "RefreshFolder", ResultCode.ERR_COMMON_NOT_INITIALIZE_FILEOPELIB.ToString());
                return ResultCode.ERR_COMMON_NOT_INITIALIZE_FILEOPELIB;
            }

            // A null folder is rejected with ERR_COMMON_PRM, without logging and before the cursor
            // changes.
            if (targetFolder == null)
            {
                return ResultCode.ERR_COMMON_PRM;
            }

            // Starts as SUCCESS and is replaced only by a refresh result. If an exception occurs
            // before a refresh call returns, the method still reports SUCCESS.
            ResultCode ret = ResultCode.SUCCESS;

            // The current cursor is saved so that it can be restored after the refresh, including
            // when an exception is caught.
            Cursor curCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // 確定ボックスへの移動失敗チェックと、リトライ処理
                if (targetFolder.FolderType == FolderType.TranscriptionistTray)
                {
                    // In the transcription tray, dictations come from several folders, so each
                    // distinct source folder path gets a status-change move retry.
                    // GetAllDictations is called with a null filter so no dictation is filtered
                    // out.
                    List<DictationReference> dictRefList = new List<DictationReference>();
                    if (GetAllDictations(targetFolder, null, out dictRefList) == ResultCode.SUCCESS &&
                        dictRefList != null)
                    {
                        // Tracks folder paths already handled. With dictations in folders A, A and
                        // B, the move runs twice, once for A and once for B.
                        List<string> dones = new List<string>();
                        foreach (DictationReference dictRef in dictRefList)
                        {
                            if (!dones.Contains(dictRef.FolderPath))
                            {
                                FileOperation.Instance.Processor.MoveDictationArrayOnStatusChanged(dictRef.FolderPath, null, true);
                                dones.Add(dictRef.FolderPath);
                            }
                        }
                    }
                }
                else
                {
                    // Any other folder needs a single move retry, keyed by the folder's IDString.
                    FileOperation.Instance.Processor.MoveDictationArrayOnStatusChanged(targetFolder.IDString, null, true);
                }
                // The tray has its own refresh routine, which takes no folder. Other folders are
                // refreshed by reference.
                if (targetFolder.FolderType == FolderType.TranscriptionistTray)
                {
                    ret = FileOperation.Instance.Processor.RefreshFolderOnTranscriptionTray(cancelFunc);
                }
                else
                {
                    ret = FileOperation.Instance.Processor.RefreshFolder(targetFolder, cancelFunc);
                }
                
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the cursor is restored and ret is
                // returned.
                Log.Logging.Error(className, "RefreshFolder",string.Empty, ex);
            }

            // Restored on every path that got past the argument checks.
            Cursor.Current = curCursor;

            return ret;
        }

        /// <summary>
        /// 自動更新が有効ならタイマーを開始する
        /// (主にメインウインドウへの表示が完了した後に呼びだすためのものであり、通常は呼ぶ必要なし)
        /// </summary>
        public void StartAutoRefresh()
        {
            // Turns the auto refresh timer on. The second argument is forwarded to the processor
            // unchanged.
            Processor.UpdateAutoRefreshTimer(true, 3);
        }

        /// <summary>
        /// ファイルパスからディクテーション情報を取得
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="dictationReference"></param>
        /// <returns></returns>
        public static ResultCode GetDictationFromPath(string filePath, out DictationReference dictationReference)
        {
            //DSS800-I14
            return GetDictationFromPath(filePath, out dictationReference, DSSLicenseIDCheck.MinozaOnly);
        }

        public static ResultCode GetDictationFromPath(string filePath, out DictationReference dictationReference, DSSLicenseIDCheck licenseIDCheck)
        {
            // Set first so the out parameter has a value on the early return.
            dictationReference = null;

            if (FileOperation.Instance != null)
            {
                Log.Logging.Error(className, "GetDictationFromPath", ResultCode.ERR_COMMON_NOT_INITIALIZE_FILEOPELIB.ToString());
                return ResultCode.ERR_COMMON_NOT_INITIALIZE_FILEOPELIB;
            }

            // この処理なしだと一度呼び出して閉じると復活する
            DssHeaderControl.DssHeaderInitialize();

            // Uses the static processor method, which does not need a processor instance. The
            // license check mode chosen by the caller is passed through.
            ResultCode ret = FileOperationProcessor.GetDictationFromPath(filePath, out dictationReference, licenseIDCheck);

            // この処理がないとInvalidChecksumで復活しないことあり
            DssHeaderControl.DssHeaderFinalize();

            // The processor's result is returned after the header library is finalized.
            return ret;
        }
        #endregion ユーティリティとユーティリティ
        #region 各Window画面が使う関数

        /// <summary>
        /// 編集開始時、編集可能なDictationを取得する（コピーを渡す）
        /// </summary>
        /// <param name="targetDictation"></param>
        /// <param name="editableDictation"></param>
        /// <param name="defaultSaveFolder"></param>
        /// <param name="voiceRecognition">WsListにAddするかどうか</param>
        /// <returns></returns>
        public ResultCode GetEditableDictation(DictationReference targetDictation,
                                                out DictationReference editableDictation,
                                                out FolderReference defaultSaveFolder,
                                                bool voiceRecognition)
        {
            // voiceRecognition is forwarded. The processor returns an editable copy and the
            // default save folder through the out parameters.
            return Processor.GetEditableDictation(targetDictation, out editableDictation, out defaultSaveFolder, voiceRecognition);
        }

        /// <summary>
        /// 録音中ファイルの編集
        /// </summary>
        /// <param name="targetFolder">保存先フォルダ</param>
        /// <param name="fileName">ファイル名</param>
        /// <returns>編集中ファイル（無い場合はnull）</returns>
        public ResultCode GetEditableDictationForCapture(FolderReference targetFolder, string fileName,
            out DictationReference editableDictation)
        {
            // Looks up the file being recorded by folder and name. If there is none,
            // editableDictation comes back null.
            return Processor.GetEditableDictationForCapture(targetFolder, fileName, out editableDictation);
        }
        /// <summary>
        /// 編集終了時に呼び出す処理
        /// </summary>
        /// <param name="targetDictationRef"></param>
        /// <param name="status"></param>
        /// <param name="saveFolderRef"></param>
        /// <param name="saveFileName"></param>
        /// <param name="newDictation"></param>
        /// <param name="originalStatus"></param>
        /// <param name="autoSend"></param>
        /// <returns></returns>
        public ResultCode EndEditDictation(DictationReference targetDictationRef,
                                            DictationStatus status, FolderReference saveFolderRef,
                                            string saveFileName, bool newDictation,
                                            DictationStatus originalStatus,
                                            bool autoSend)
        {
            // All save details go to the processor in one call: status, destination, name, whether
            // the dictation is new, its original status, and auto-send.
            return Processor.EndEditDictation(
                targetDictationRef, status, saveFolderRef, saveFileName, newDictation, originalStatus, autoSend);
        }

        public ResultCode EndEditDictation_ForDNS(ref DictationReference targetDictationRef, DictationReference originalDictationRef,
                                            DictationStatus status, FolderReference saveFolderRef,
                                            string saveFileName, bool newDictation, bool isTextCorrected, bool autoSend, DateTime tarnscriptionFinishTime)
        {
            // DNS variant. targetDictationRef is passed by ref and may be replaced, and the
            // original reference and finish time are passed as well.
            return Processor.EndEditDictation_ForDNS(ref targetDictationRef, originalDictationRef, status, saveFolderRef, saveFileName, newDictation, isTextCorrected, autoSend, tarnscriptionFinishTime);
        }

        /// <summary>
        /// トランスクリプトの必要なディクテーション数を返却
        /// </summary>
        /// <param name="targetFolder">対象フォルダ</param>
        /// <returns>ディクテーションの数</returns>
        public int GetDictationCountOfNeedToTranscribe(FolderReference targetFolder)
        {
            // With no instance the count is 0, the same value as a folder with nothing to
            // transcribe.
            if (FileOperation.Instance == null)
            {
                Log.Logging.Error(className, "GetDictationCountOfProcessStatus", ResultCode.ERR_COMMON_NOT_INITIALIZE_FILEOPELIB.ToString());
                return 0;
            }

            // Counting is done by the processor for the given folder.
            return FileOperation.Instance.Processor.GetDictationCountOfNeedToTranscribe(targetFolder);
        }

        /// <summary>
        /// 適応化の必要なディクテーション数を返却
        /// </summary>
        /// <param name="targetFolder">対象フォルダ</param>
        /// <returns>ディクテーションの数</returns>
        public int GetDictationCountForAdaptation(FolderReference targetFolder)
        {
            // Same rule as the transcription count: no instance gives 0.
            if (FileOperation.Instance == null)
            {
                Log.Logging.Error(className, "GetDictationCountForAdaptation", ResultCode.ERR_COMMON_NOT_INITIALIZE_FILEOPELIB.ToString());
                return 0;
            }

            // Counts the items in the folder that need adaptation.
            return FileOperation.Instance.Processor.GetDictationCountForAdaptation(targetFolder);
        }
        /// <summary>
        /// 適応化の必要なディクテーション数を返却
        /// </summary>
        /// <param name="targetFolder">対象フォルダ</param>
        /// <returns>ディクテーションの数</returns>
        public int GetDictationCountForAdaptationWaitingList(FolderReference targetFolder)
        {
            // Logs through the current method's metadata instead of a fixed name, then returns 0.
            if (FileOperation.Instance == null)
            {
                Log.Logging.Error(MethodBase.GetCurrentMethod(), ResultCode.ERR_COMMON_NOT_INITIALIZE_FILEOPELIB.ToString());
                return 0;
            }

            // Counts the items in the adaptation waiting list for the folder.
            return FileOperation.Instance.Processor.GetDictationCountForAdaptationWaitingList(targetFolder);
        }

        /// <summary>
        /// OL0005_J04-006 ワークフロー場合、JobRequest（ユーザパスワード）から取得
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public ResultCode GetDefaultDecryptPassword(DictationReference dictation, out string password)
        {
            // The dictation is cast to WorkItemProperties to select the processor overload that
            // returns a single password. The document overload below does the same.
            return FileOperation.Instance.Processor.GetDefaultDecryptPassword((WorkItemProperties)dictation, out password);
        }      
        /// <summary>
        /// OL0005_J04-006 ワークフロー場合、JobRequest（ユーザパスワード）から取得
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public ResultCode GetDefaultDecryptPassword(WorkItemProperties workItem, out List<string> passwordList)
        {
            // List overload. It returns every candidate password for the work item, not just one.
            return FileOperation.Instance.Processor.GetDefaultDecryptPassword(
                workItem, out passwordList);
        }

        /// <summary>
        /// OL0005_J04-006 ワークフロー場合、JobRequest（ユーザパスワード）から取得
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public ResultCode GetDefaultDecryptPassword(DocumentReference document, out string password)
        {
            // Document counterpart of the single-password lookup, using the same cast.
            return FileOperation.Instance.Processor.GetDefaultDecryptPassword((WorkItemProperties)document, out password);
        }

        public bool IsEndProcess()
        {
            // With no processor there is nothing left to finish, so the answer is true.
            if (Processor == null)
            {
                return true;
            }

            // Otherwise the processor reports whether its work has ended.
            return Processor.IsEndProcess();
        }

        /// <summary>
        /// 録音中中断時にインコンプリートファイルを削除する。
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public ResultCode DeleteDictationFileForDNS(string filePath)
        {
            // Reaches the processor through the static instance. Same action as the internal
            // DeleteDictationFile.
            return FileOperation.Instance.Processor.DeleteDictationFile(filePath);
        }

		/// <summary>
		/// 録音開始前に、録音先にファイルを保存可能か判定する
		/// ファイルが存在するがアクセスできない場合はNGを返す
		/// </summary>
		/// <param name="filePath">録音予定のファイルパス</param>
		/// <returns>アクセスできればtrue</returns>
		public bool ReadyForMakeDictationFileForDNS(string filePath)
        {
            // Public DNS entry for the same readiness check as the internal
            // ReadyForMakeDictationFile.
            return FileOperation.Instance.Processor.ReadyForMakeDictationFile(filePath);
        }
        /// <summary>
        /// 録音終了後に、DSSへの登録のためのメソッドを呼び出す。
        /// この関数は処理終了を待たずに応答を返す
        /// </summary>
        /// <param name="newFilePath"></param>
        /// <returns></returns>
        public bool AfterMakeDictationFileForDNS(string newFilePath, bool success, out DictationReference newDictationRef)
        {
            // success tells the processor whether the recording finished normally. The new
            // dictation reference comes back through the out parameter.
            return FileOperation.Instance.Processor.AfterMakeDictationFile(newFilePath, success, out newDictationRef);
        }
        /// <summary>
        /// 録音一時停止時に、ディクテーションファイルを更新する。
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public ResultCode UpdateDictationFileAfterRecordingForDNS(string filePath,
                            out DictationReference newDictationRef)
        {
            // Public DNS entry for UpdateDictationFileAfterRecording.
            return FileOperation.Instance.Processor.UpdateDictationFileAfterRecording(filePath,
                            out newDictationRef);
        }

        
        /// <summary>
        /// 映像会議録画ID
        /// 指示コメント関連付けの解除。
        /// </summary>
        /// <returns></returns>
        public ResultCode RemoveAssociateInstructionCommentForDNS(DictationReference dictation)
        {
            // Public DNS entry for the internal method of the same purpose, with the same
            // processor call.
            return FileOperation.Instance.Processor.RemoveAssociateInstructionComment(dictation);
        }

        public ResultCode LinkDocumentToDictationForDNS(ref string filepath, WorkItemProperties dictationItem, string saveFolder, bool isFinished)
        {

            // filepath is passed by ref, so the processor may change the path the caller holds.
            // isFinished is forwarded.
            return Processor.LinkDocumentToDictationForDNS(ref filepath, dictationItem, saveFolder, isFinished);

        }

        
        public static ResultCode GetDictationFromPathForDNS(string filePath, out DictationReference dictationReference)
        {
            // DSS800-I14
            // DNSの場合ライセンスIDチェックしない（チェックで出ない場合、
            // 書き込み失敗で落ちる可能性回避）
            ResultCode ret = FileOperationProcessor.GetDictationFromPath(filePath, out dictationReference, DSSLicenseIDCheck.None);
            // 見つからない場合、経路が不正の可能性を考慮
            if (dictationReference == null)
            {
                // Folder取得（※NULLが帰ってきたら現状リターンで抜ける………）
                Folder folder = FileOperation.Instance.Processor.GetFolderAutoJudge(null, filePath);
                // When no managed folder matches the path, the result of the first lookup is
                // returned with dictationReference still null.
                if (folder == null)
                {
                    return ret;
                }
                // ファイル名
                string fileName = Path.GetFileName(filePath); // ファイル名
                // 正式な経路でファイル取得
                ret = FileOperationProcessor.GetDictationFromPath(Path2.Combine(folder.EffectivePath, fileName), out dictationReference, DSSLicenseIDCheck.None);
            }
            // ret holds either the first lookup's result or, after a retry, the result of looking
            // up the same file name under the folder's effective path. For example, a file name
            // a.dss under an effective path P is retried as P joined with a.dss.
            return ret;
        }

        /// <summary>
        /// The dictation of a file that the Express program opens, wherever it lies, while the
        /// engine runs; only the company's dictations are opened (as GetDictationFromPath does).
        /// </summary>
        public static ResultCode GetDictationFromPathForExpress(string filePath, out DictationReference dictationReference)
        {
            // Static and does not need Initialize. Unlike GetDictationFromPath, it does not start
            // and finalize the header library around the lookup.
            return FileOperationProcessor.GetDictationFromPath(filePath, out dictationReference, DSSLicenseIDCheck.MinozaOnly);
        }

        public void SetFolderGeneralDataForDNS(FolderReference folderRef)
        {
            // Passes true as the second flag to the processor.
            FileOperation.Instance.Processor.SetFolderGeneralData(folderRef, true);
        }

        public ResultCode DeleteDocument(string filePath)
        {
            // Deletes a document by file path, not by reference.
            return Processor.DeleteDocumentFile(filePath);
        }

        #endregion

        //////////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        //DNSで使用

        /// <summary>
        ///  完了フォルダへの移動
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="targetItem"></param>
        /// <param name="destFolderPath"></param>
        /// <param name="isEndTranscription"></param>
        public ResultCode MoveDictationOnFinishedForDNS(string folderPath, WorkItemProperties targetItem, out string destFolderPath, bool isEndTranscription)
        {
            // Empty until the move succeeds, so callers get "" on failure.
            destFolderPath = "";

            // isEndTranscription is passed to the move.
            ResultCode ret = Processor.MoveDictationOnFinished(folderPath, targetItem, isEndTranscription);
            if (ret == ResultCode.SUCCESS)
            {
                // Only after a successful move is the finished folder looked up for the work item.
                Processor.GetFinishedFolder(targetItem, out destFolderPath);
            }
            return ret;
        }



        //////////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        #region デバイス操作関連
        /// <summary>
        /// デバイスの接続を通知する
        /// </summary>
        /// <param name="connectedDevice">接続デバイスオブジェクト</param>
        /// <param name="downloadEnable">対象デバイスがダウンロード可能な状態か</param>
        /// <param name="media">デバイスから取得したメディア情報</param>
        /// <returns></returns>
        public ResultCode ConnectedToDevice(Device connectedDevice, bool downloadEnable, uint evnttype, out MediaSetting media)
        {
            // Passes false as the third flag. GetDeviceFolderProperty and GetDeviceActiveMedia
            // pass true in the same position. The media information the processor reads comes back
            // through media.
            return Processor.ConnectedToDevice(connectedDevice, downloadEnable, false, out media);
        }

        /// <summary>
        /// デバイスの切断を通知する
        /// </summary>
        /// <param name="disconnectedDevice">切断デバイスオブジェクト</param>
        /// <returns></returns>
        public ResultCode DisconnectedToDevice(Device disconnectedDevice)
        {
            // Tells the processor that the device is gone.
            return Processor.DisconnectedToDevice(disconnectedDevice);
        }

        /// <summary>
        /// デバイスフォルダ情報（フォルダ表示用）を更新する
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <returns></returns>
        public ResultCode GetDeviceFolderProperty(Device targetDevice)
        {
            // The media result of this refresh is not needed and is discarded.
            MediaSetting media;
            // Goes through the same connect routine as ConnectedToDevice, but with download
            // disabled and the third flag true.
            return Processor.ConnectedToDevice(targetDevice, false, true, out media);
        }

        /// <summary>
        /// デバイスのメディア情報を取得する。
        /// 接続できない場合や、取得に失敗した場合はデバイスルートを設定する
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <returns></returns>
        public ResultCode GetDeviceActiveMedia(Device targetDevice)
        {
            // If the active media cannot be set, ERR_DEVICE_ACCESS is returned and the connect
            // refresh below is skipped.
            if (Processor.SetActiveMedia(targetDevice) != ResultCode.SUCCESS)
            {
                return ResultCode.ERR_DEVICE_ACCESS;
            }

            MediaSetting media;
            // Same folder refresh as GetDeviceFolderProperty, run only after the active media has
            // been set.
            return Processor.ConnectedToDevice(targetDevice, false, true, out media);
        }

        /// <summary>
        /// デバイスに対して自動ダウンロードを実施する。
        /// ※自動ダウンロード処理完了の通知は非同期で行なわれる。
        /// </summary>
        /// <param name="device">ダウンロード対象のデバイス</param>
        /// <returns>同期処理の結果</returns>
        public ResultCode ExecuteAutoDownload(Device device)
        {
            // Returns the result of the synchronous part. Completion of the download is reported
            // later.
            return Processor.ExecuteAutoDownload(device);
        }

        /// <summary>
        /// デバイスを対象としたパスかを確認する。
        /// </summary>
        /// <param name="path">ファイルパスまたはフォルダパス</param>
        /// <returns>true：デバイスのパス、false：パソコンのパス</returns>
        public static bool IsDeviceFolder(string path)
        {
            // Static, so it can be called before Initialize. Without an instance every path is
            // treated as a PC path.
            if (Instance == null)
            {
                Log.Logging.Warn(className, "IsDeviceFolder", "インスタンスがありません。 falseを返します。");
                return false;
            }
            // Without a processor the answer is again false, with a warning logged.
            if (Instance.Processor == null)
            {
                Log.Logging.Warn(className, "IsDeviceFolder", "Processorがありません。 falseを返します。");
                return false;
            }

            // The processor decides from the path alone.
            return Instance.Processor.IsDeviceFolder(path);
        }
        #endregion

        //////////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        #region コンテキストメニュー関連
        /// <summary>
        /// データのドロップ可否状態を取得
        /// </summary>
        /// <param name="targetItem"></param>
        /// <returns></returns>
        public bool IsAvailableDropFiles(FolderReference dropTargetFolder, List<string> dropItems)
        {
            // Uses EFFECT_MOVE as the default effect for the check.
            return IsAvailableDropFiles(dropTargetFolder, dropItems, CopyEffect.EFFECT_MOVE);
        }

        public bool IsAvailableDropFiles(FolderReference targetFolder, List<string> items, CopyEffect effect)
        {
            List<string> availableItems;
            // The processor writes the droppable subset of items into availableItems.
            Processor.GetAvailableDropFiles(targetFolder, items, effect , out availableItems);
            // True as soon as one item can be dropped. For example, three items of which one is
            // acceptable give true.
            return availableItems.Count > 0;
        }

        /// <summary>
        /// フォルダのファイル種類を取得する
        /// </summary>
        /// <param name="folderType"></param>
        /// <returns></returns>
        public FoldersTargetFile GetFoldersTargetFileTypePublic(FolderType folderType)
        {
            // Reports which kinds of file the folder type holds.
            return Processor.GetFoldersTargetFileType(folderType);
        }

        /// <summary>
        /// OL0006_I01-002、ListViewでDragDropするとき
        /// Shiftキーの押下状態でドロップ効果を返却する
        /// </summary>
        /// <param name="srcPath"></param>
        /// <param name="destPath"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        public DragDropEffects GetDropEffects(string srcPath, string destPath, uint option)
        {
            // option is forwarded as given. The processor chooses the drop effect from it and the
            // two paths.
            return Processor.GetDropEffects(srcPath, destPath, option);
        }
        #endregion
        //////////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        #region Filtering
        public bool IsDictationFiltering(FolderReference folder, DictationReference dictation, OptionManagement.UsrWcMainWindowListView filterSetting)
        {
            // A null folder, dictation or filter setting answers false without asking the
            // processor.
            if (folder == null || dictation == null || filterSetting == null)
            {
                return false;
            }
            // All four filtering checks end in the same processor method. The reference type only
            // decides which null check runs here.
            return Processor.IsWorkItemFiltering(folder, dictation, filterSetting);
        }

        public bool IsDocumentFiltering(FolderReference folder, DocumentReference document, OptionManagement.UsrWcMainWindowListView filterSetting)
        {
            // Same null guard for documents.
            if (folder == null || document == null || filterSetting == null)
            {
                return false;
            }
            return Processor.IsWorkItemFiltering(folder, document, filterSetting);
        }
        public bool IsLogFiltering(FolderReference folder, LogReference log, OptionManagement.UsrWcMainWindowListView filterSetting)
        {
            // Same null guard for logs.
            if (folder == null || log == null || filterSetting == null)
            {
                return false;
            }
            return Processor.IsWorkItemFiltering(folder, log, filterSetting);
        }
        public bool IsWorkItemFiltering(FolderReference folder, WorkItemProperties workItem, OptionManagement.UsrWcMainWindowListView filterSetting)
        {
            // Generic form for any work item, with the same null guard.
            if (folder == null || workItem == null || filterSetting == null)
            {
                return false;
            }
            return Processor.IsWorkItemFiltering(folder, workItem, filterSetting);
        }

        #endregion
        //////////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        #region 動作状態取得
        /// <summary>
        /// WCSへのファイルアップロードが実行中か
        /// </summary>
        /// <returns></returns>
        public bool IsUploadingToServer()
        {
            // Reports whether the processor is running the RestorationNetwokStatus command.
            return Processor.IsWorking(AsyncCommand.RestorationNetwokStatus);
        }

        /// <summary>
        /// 指定したコマンドが実行中か
        /// </summary>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public bool IsProcessorWorking(CommandSpecification commandSpec)
        {
            // Only the command name is used, so any running command with that name counts, not
            // just this specification's own run.
            return Processor.IsWorking(commandSpec.CommandName);
        }

        /// <summary>
        /// WCSからのファイルダウンロードが実行中か
        /// </summary>
        /// <returns></returns>
        public bool IsDownloading
        {
            // True if any of the four download commands is running: automatic, selected files,
            // whole device, or WCS download.
            get { return Processor.IsWorking(AsyncCommand.AutoDownloadFromDevice) || Processor.IsWorking(AsyncCommand.DownloadFilesFromDevice) || Processor.IsWorking(AsyncCommand.DownloadFromDevice) || Processor.IsWorking(AsyncCommand.WCSDownload); }
        }
            

        #endregion

        #region  フォルダアクセスチェック
        /// <summary>
        /// フォルダの存在チェック
        /// </summary>
        /// <param name="targetFolder"></param>
        /// <returns></returns>
        public ResultCode FolderAccessCheck(FolderReference targetFolder)
        {
            // Checks that the folder exists. The processor's result code is returned.
            return Processor.FolderAccessCheck(targetFolder);
        }

        /// <summary>
        /// ディクテーションの所属フォルダタイプとオフライン状態の取得
        /// </summary>
        /// <param name="dictation"></param>
        /// <param name="folderType"></param>
        /// <param name="isOnline"></param>
        /// <returns></returns>
        public ResultCode GetFolderStatus(DictationReference dictation, out FolderType folderType, out bool isNetwork, out bool isOnline)
        {
            // Three answers come back through out parameters: the folder type, whether the folder
            // is on the network, and whether it is online.
            return Processor.GetFolderStatus(dictation, out folderType, out isNetwork, out isOnline);
        }


        /// <summary>
        /// DSS上での管理対象フォルダに該当するものを取得する
        /// </summary>
        /// <param name="folderRef"></param>
        /// <param name="folderType"></param>
        /// <returns></returns>
        public ResultCode GetFolderReferenceFromOption(out FolderReference folderRef, uint folderType)
        {
            // folderType is the numeric folder type from the options, not the FolderType enum.
            return Processor.CreateFolderReference(out folderRef, folderType);
        }

        /// <summary>
        /// パスよりフォルダリファレンスを作成
        /// </summary>
        /// <param name="folderRef"></param>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        public ResultCode GetFolderReferenceFromPath(out FolderReference folderRef, string folderPath, bool subFolder)
        {
            // Null on every error return.
            folderRef = null;

            // Reported with ERR_COMMON_FILE_OPERATION_INSTANCE, the same code used below when the
            // sub-folder lookup finds nothing.
            if (Processor == null)
            {
                return ResultCode.ERR_COMMON_FILE_OPERATION_INSTANCE;
            }

            ResultCode ret = Processor.CreateFolderReference(out folderRef, folderPath);

            // For sub-folders, the reference built from the path is replaced by the processor's PC
            // folder reference. A null result turns success into
            // ERR_COMMON_FILE_OPERATION_INSTANCE.
            if (ret == ResultCode.SUCCESS && subFolder)
            {
                Processor.GetPCFolderReference(out folderRef, folderRef, subFolder);
                ret = (folderRef == null) ? ResultCode.ERR_COMMON_FILE_OPERATION_INSTANCE : ResultCode.SUCCESS;
            }
            return ret;
        }

        /// <summary>
        /// フォルダリファレンスからオプションのフォルダタイプを取得する
        /// </summary>
        /// <param name="folderType"></param>
        /// <param name="folderRef"></param>
        /// <returns></returns>
        public ResultCode GetOptionFolderType(out uint folderType, FolderReference folderRef)
        {
            // Reverse of GetFolderReferenceFromOption: from a reference to the numeric option
            // folder type.
            return Processor.GetOptionFolderType(out folderType, folderRef);
        }


        /// <summary>
        /// フォルダのDBから最新のデータベースから取得する
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        public ResultCode GetLatestFolder(ref FolderReference folder)
        {
            // Rejected before the processor check, so a null folder gives ERR_COMMON_PRM even when
            // no processor exists.
            if (folder == null)
            {
                return ResultCode.ERR_COMMON_PRM;
            }

            if (Processor == null)
            {
                return ResultCode.ERR_COMMON_FILE_OPERATION_INSTANCE;
            }

            // Stays an error unless a fresh reference is found.
            ResultCode ret = ResultCode.ERR_COMMON_FILE_OPERATION_INSTANCE;

            FolderReference refolder = null;
            // true as the third argument asks for a fresh copy of the given folder.
            Processor.GetPCFolderReference(out refolder, folder, true);

            // The caller's reference is replaced only when the lookup found one. Otherwise it is
            // left as passed in.
            if (refolder != null)
            {
                folder = refolder;
                ret = ResultCode.SUCCESS;
            }

            return ret;
        }
        /// <summary>
        /// ディクテーションのDBから最新情報を取得する
        /// </summary>
        /// <param name="dictation"></param>
        /// <returns></returns>
        public ResultCode GetLatestDictation(ref DictationReference dictation)
        {
            // Checked before the ref argument is forwarded, so the caller's reference is untouched
            // on this path.
            if (Processor == null)
            {
                return ResultCode.ERR_COMMON_FILE_OPERATION_INSTANCE;
            }
            // The processor may replace the reference with a fresh one.
            return Processor.GetLatestDictation(ref dictation);
        }

        /// <summary>
        /// フルパスから仮想パスを取得する
        /// </summary>
        /// <param name="fullPath"></param>
        /// <param name="virtualPath"></param>
        /// <returns></returns>
        public ResultCode GetVirtualPathFromFullPath(string fullPath, out string virtualPath)
        {
            // Empty, not null, on the no-processor path.
            virtualPath = String.Empty;

            if (Processor == null)
            {
                return ResultCode.ERR_COMMON_FILE_OPERATION_INSTANCE;
            }

            // Converts a full path to the processor's virtual path form.
            return Processor.GetVirtualPathFromFullPath(fullPath, out virtualPath);
        }

        /// <summary>
        /// コマンドの実行が可能か判定する
        /// </summary>
        /// <param name="targetWorkItem"></param>
        /// <param name="targetFolder"></param>
        /// <param name="command"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public ResultCode CommandCheck(WorkItemProperties targetWorkItem, FolderReference targetFolder, MainCommand command, ModuleType type)
        {
            // Runs the static validator with update set to true. It needs no processor and works
            // before Initialize.
            return ValidateExecuteCommand.ValidateCommnad(targetWorkItem, targetFolder, command, type, true);
        }

        public bool StatusCheckForTranscribe(DictationReference targetDictationRef, FolderReference targetFolderReference, MainCommand command, ModuleType type)
        {
            // Static status check before transcription. It needs no processor.
            return ValidateExecuteCommand.StatusCheckForTranscribe(
                targetDictationRef, targetFolderReference, command, type);
        }
       
        /// <summary>
        /// コマンドの実行が可能か判定する
        /// </summary>
        /// <param name="targetWorkItem"></param>
        /// <param name="targetFolder"></param>
        /// <param name="command"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public ResultCode ValidateCommnad2(WorkItemProperties targetWorkItem, FolderReference targetFolder, MainCommand command, ModuleType type)
        {
            // Defaults update to true, matching CommandCheck.
            return ValidateCommnad2(targetWorkItem, targetFolder, command, type, true);
        }

        public ResultCode ValidateCommnad2(WorkItemProperties targetWorkItem, FolderReference targetFolder, MainCommand command, ModuleType type, bool update)
        {
            // Unlike CommandCheck, this path needs the processor, so without one it returns
            // ERR_COMMON_FILE_OPERATION_INSTANCE.
            if (Processor == null)
            {
                return ResultCode.ERR_COMMON_FILE_OPERATION_INSTANCE;
            }
            // The processor's own validation, with update passed as given.
            return Processor.ValidateCommnad(targetWorkItem, targetFolder, command, type, update);
        }

        public bool isShowDialogOfUnacceptableStatus(WorkItemProperties targetWorkItem, FolderReference targetFolder, MainCommand command, ModuleType type)
        {
            // Static check of whether a dialog about an unacceptable status is to be shown.
            return ValidateExecuteCommand.IsShowDialogOfUnacceptableStatus(targetWorkItem, targetFolder, command, type);
        }

        public bool isShowDialogOfOtersTranscription(WorkItemProperties targetWorkItem, FolderReference targetFolder, MainCommand command, ModuleType type)
        {
            // Static check of whether a dialog about a transcription held by someone else is to be
            // shown.
            return ValidateExecuteCommand.IsShowDialogOfOthersTranscription(targetWorkItem, targetFolder, command, type);
        }
       

        public bool IsShowDialogOfOtherDictation(DictationReference targetDictation)
        {
            // Static check of whether a dialog about another user's dictation is to be shown.
            return ValidateExecuteCommand.IsShowDialogOfOthreDictation(targetDictation);
        }

        #endregion

        public bool IsEMailOutBoxUseProfile(string profileName)
        {
            //暗号プロファイルの確認
            List<SendItem> sendItems = new List<SendItem>();
            // The list created above is replaced by the out argument. The result code is not
            // checked, so the loop relies on the processor returning a list.
            FileOperation.Instance.Processor.GetSendItems(SendReceiveMethod.EMail, out sendItems);
            
            // A profile counts as in use as soon as one e-mail send item names it.
            bool isUse = false;
            foreach (SendItem sendItem in sendItems)
            {
                // Exact, case-sensitive string equality, so "Profile" and "profile" count as
                // different.
                if (profileName == sendItem.SendTargetInfo.EMail.Profile)
                {
                    isUse = true;
                    break;
                }
            }
            return isUse;
        }

        public bool IsFTPOutBoxUseProfile(string profileName)
        {
            //暗号プロファイルの確認
            List<SendItem> sendItems = new List<SendItem>();
            // As in the e-mail check, the processor's list replaces the one created above.
            FileOperation.Instance.Processor.GetSendItems(SendReceiveMethod.FTP, out sendItems);

            bool isUse = false;
            foreach (SendItem sendItem in sendItems)
            {
                // Each FTP send item can hold several profiles, so the search runs over all of
                // them.
                foreach (FTPProfile profile in sendItem.SendTargetInfo.FTP.Profiles)
                {
                    if (profileName == profile.Name)
                    {
                        // This break leaves only the inner loop. The flag check below ends the
                        // outer loop.
                        isUse = true;
                        break;
                    }
                }
                // Stops scanning send items once a match is found.
                if (isUse)
                {
                    break;
                }
            }
            return isUse;
        }

        public bool IsExistLockSettingForSubfolder(OptionManagement.CfgFdFolder cfgFdFolder)
        {
            // Reports whether the sub-folder configuration has any lock setting.
            return FolderDesignFacade.IsExistLockSettingForSubfolder(cfgFdFolder);
        }

        public bool IsDiffLockSettingForSubfolder(OptionManagement.CfgFdFolder cfgLhs, OptionManagement.CfgFdFolder cfgRhs)
        {
            // Compares the lock settings of the two folder configurations.
            return FolderDesignFacade.IsDiffLockSettingForSubfolder(cfgLhs, cfgRhs);
        }

        public void CopyLockSettingForSubfolder(OptionManagement.CfgFdFolder srcCfgFdFolder, ref OptionManagement.CfgFdFolder destCfgFdFolder, bool bEnabledLockOnly)
        {
            // destCfgFdFolder is passed by ref and receives the copied settings. bEnabledLockOnly
            // narrows the copy to enabled locks.
            FolderDesignFacade.CopyLockSettingForSubfolder(srcCfgFdFolder, ref destCfgFdFolder, bEnabledLockOnly);
        }

        /// <summary>
        /// WCSダウンロード可能なデバイスかを判定する。DS-9500以降
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool IsTargetDeviceForWCSDownload(Device device, out AdvancedWirelessDownloadEx wdSettings)
        {
            // Set at once so the out parameter has a value on every false return.
            wdSettings = new AdvancedWirelessDownloadEx();

            DeviceInfo info;
            // A device whose information cannot be read is not eligible.
            if (device.GetDeviceInformation(out info) != DeviceOperation.ResultCode.Success)
            {
                return false;
            }
            // Both the product string and the minimum version must match. string.Compare is used
            // case-sensitively against the literal, so only an exact product name passes.
            if (string.Compare(info.product, "DS-9500") == 0 && info.version >= 0x10005) // 1.05以降
            {
                // The wireless download settings come from the device's system information. If
                // they cannot be read, the device is not eligible.
                if (device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedWirelessDownloadEx(out wdSettings) == DeviceOperation.ResultCode.Success)
                {
                    // All three must hold: wireless download switched on, a non-empty host name,
                    // and a non-zero port.
                    if (wdSettings.advancedWirelessDownload.wirelessDownloadSetting == OnOffSetting.On &&
                            string.IsNullOrEmpty(wdSettings.advancedWirelessDownload.hostName) == false &&
                            wdSettings.advancedWirelessDownload.port != 0) // 0 は40200
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 知音適応化処理終了待ち
        /// </summary>
        public ManualResetEvent WaitTillDownloadFinishedMsg { get; set; }

        /// <summary>
        /// Public handle that other modules set and wait on. This class never creates or signals
        /// it.
        /// </summary>
        public ManualResetEvent WaitForAdaptationExport { get; set; }

        /// <summary>
        /// Another wait handle that outside modules own.
        /// </summary>
        public ManualResetEvent WaitForAdaptationDataAddToWaitingList { get; set; }

        /// <summary>
        /// Plain flag with no locking. Readers on other threads can see a stale value.
        /// </summary>
        public bool IsAdaptationDataMoving { get; set; }

        /// <summary>
        /// Public state flag, set and cleared outside this class.
        /// </summary>
        public bool IsAddToRecognitionProcessing { get; set; }

        /// <summary>
        /// Public state flag, set and cleared outside this class.
        /// </summary>
        public bool IsAddDictationpropertyProcessing { get; set; }

        /// <summary>
        /// Only EndAdaptationDataMoving sets it, and only to true. Nothing in this class sets it
        /// back to false.
        /// </summary>
        public bool IsAbortAdaptationDataMoving { get; private set; }

        /// <summary>
        /// Set to true only by EndAddtoRecognitionQueuing. It is never reset here.
        /// </summary>
        public bool IsAbortAddToRecognitionQueue { get; private set; }

        /// <summary>
        /// Set to true only by EndAddDictationPropertyProcess. It is never reset here.
        /// </summary>
        public bool IsAbortAddDictationProperty { get; private set; }
        
        #region イベント定義
        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event FolderStatusChangedEventHandler PCFolderAdded;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event FolderStatusChangedEventHandler PCFolderDeleted;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event FolderStatusChangedEventHandler PCFolderChanged;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event DeviceFolderStatusChangedEventHandler DeviceFolderAdded;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event DeviceFolderStatusChangedEventHandler DeviceFolderDeleted;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event DeviceStatusChangedEventHandler DeviceChangeMedia;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event DeviceFolderStatusChangedEventHandler DeviceFolderChanged;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event ItemStatusChangedEventHandler ItemAdded;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event ItemStatusChangedEventHandler ItemDeleted;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event ItemStatusChangedEventHandler ItemChanged;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event ItemProgressChangedEventHandler ItemProgressChanged;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event VocAdaptFinisheEventHandler VocAdaptFinished;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event VocAdaptProgressEventHandler VocAdaptProgress;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event AsyncCommandStartedEventHandler AsyncCommandStarted;

        /// <summary>
        /// Raised through DownloadCommandCompletedInvoke on the control's thread.
        /// </summary>
        public event DownloadCommandCompletedEventHandler DownloadCommandCompleted;

        /// <summary>
        /// Raised through ChangeCompletedInvoke.
        /// </summary>
        public event ChangeCompletedEventHandler ChangeCompleted;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event AsyncCommandCompletedEventHandler AsyncCommandConmpleted;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event SyncCommandErrorEventHandler SyncCommandError;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event RequestEditJobDataEventHandler RequestEditJobData;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event RequestDownloadSelectionEventHandler RequestDownloadSelection;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event UpdateProgressEventHandler UpdateProgressDeleteDictation;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event UpdateProgressEventHandler UpdateProgressDeleteFolder;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event UpdateProgressEventHandler UpdateProgressImportFile;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event UpdateProgressEventHandler UpdateProgressExportDictationFile;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event UpdateProgressEventHandler UpdateProgressExportDocumentFile;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event UpdateProgressEventHandler UpdateProgressPasteFile;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event UpdateProgressEventHandler UpdateProgressFileDrop;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event UpdateProgressEventHandler UpdateProgressUploadToDevice;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event UpdateProgressEventHandler UpdateProgressDownloadFromDevice;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event UpdateProgressEventHandler UpdateProgressDownloadFilesFromDevice;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event UpdateProgressEventHandler UpdateProgressEncryptDictationFile;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event UpdateProgressEventHandler UpdateProgressEncryptDocumentFile;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event UpdateProgressEventHandler UpdateProgressDecryptDictationFile;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event UpdateProgressEventHandler UpdateProgressDecryptDocumentFile;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event UpdateProgressEventHandler UpdateProgressJoinDictation;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event UpdateProgressEventHandler UpdateProgressSplitDictation;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event UpdateProgressEventHandler UpdateProgressConvertDictation;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event UpdateProgressEventHandler UpdateProgressStartDNS;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event UpdateProgressEventHandler UpdateProgressUploadToServer;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event RefreshFolderEventHandler ManualRefreshFolderNotice;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event RefreshFolderEventHandler AutoRefreshFolderNotice;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event EditJobDataShowEventHandler EditJobDataShow;

        /// <summary>
        /// EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        public event ChangeFolderAttributeEventHandler ChangeBackgroundSRAttribute;

        /// <summary>
        /// Raised through AdaptationDataRedirectRequestInvoke, whose return type is void.
        /// </summary>
        public event AdaptationDataRedirectRequestEventHandler AdaptationDataRedirectRequest;

        /// <summary>
        /// Raised through AddToRecognitionQueueRequestInvoke, whose return type is also void.
        /// </summary>
        public event AddToRecognitionQueueRequestEventHandler AddToRecognitionQueueRequest;
        
        #endregion

        //////////////////////////////////////////////////////////////////////////
        ///////////////////////////以下はすべてイベント////////////////////////////
        #region イベントの呼び出し処理
        
        #region PCFolderAdded
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnablePCFolderAddedEvent()
        {
            // The check used by every marshaled event: the control must exist and not be disposed,
            // and at least one handler must be subscribed. After Terminate the disposed control
            // makes it false.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.PCFolderAdded != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal bool PCFolderAddedInvoke(FolderStatusChangedEventArgs param)
        {
            // Returns false with no handler or a disposed control, so callers can tell that nobody
            // was notified.
            if (this.IsEnablePCFolderAddedEvent() == false)
            {
                return false;
            }

            try
            {
                // Control.Invoke blocks the calling thread until the handlers have run on the
                // control's thread.
                this.InvokeControl.Invoke(
                    new FolderStatusChangedEventHandler(PCFolderAddedInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            // True means a dispatch was attempted. An exception from the handlers or from Invoke
            // is swallowed and still yields true.
            return true;
        }

        /// <summary>
        /// 呼び出しを分離するためのメンバ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal void PCFolderAddedInvokeMediator(object sender, FolderStatusChangedEventArgs param)
        {
            // Runs on the control's thread. It raises the event directly, which is why Invoke
            // needs a named method.
            PCFolderAdded(sender, param);
        }
        #endregion

        #region PCFolderDeleted
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnablePCFolderDeletedEvent()
        {
            // Same check for folder deletion.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.PCFolderDeleted != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal bool PCFolderDeletedInvoke(FolderStatusChangedEventArgs param)
        {
            // Returns false without dispatching when the check fails.
            if (this.IsEnablePCFolderDeletedEvent() == false)
            {
                return false;
            }

            try
            {
                // Synchronous call into the UI thread. The worker waits for the handlers to
                // finish.
                this.InvokeControl.Invoke(
                    new FolderStatusChangedEventHandler(PCFolderDeletedInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            // Also true when the handlers threw, because the catch above discards the exception.
            return true;
        }

        /// <summary>
        /// 呼び出しを分離するためのメンバ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal void PCFolderDeletedInvokeMediator(object sender, FolderStatusChangedEventArgs param)
        {
            // Raises PCFolderDeleted on the control's thread.
            PCFolderDeleted(sender, param);
        }
        #endregion

        #region イベント PCFolderChanged
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnablePCFolderChangedEvent()
        {
            // Same check for folder changes.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.PCFolderChanged != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 認識キュー追加要求イベントハンドラが有効かどうか
        /// </summary>
        /// <returns></returns>
        internal bool isEnableAddtoRecognitionQueueEvent()
        {
            // Same three-part check for the recognition queue request.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                        this.AddToRecognitionQueueRequest != null)
            {
                return true;
            }
            return false;
        }

        internal bool IsEnableChangeBKSRAttributeEvent()
        {
            // Same three-part check for the background SR attribute change.
            if (this.InvokeControl != null &&
                  this.InvokeControl.IsDisposed == false &&
                        this.ChangeBackgroundSRAttribute != null)
            {
                return true;
            }
            return false;
        }

     
        internal void AddToRecognitionQueueRequestInvoke(AddToRecognitionQueueRequestEventArgs param)
        {
            // Void, unlike most Invoke methods, so the caller cannot tell whether anyone was
            // notified.
            if (isEnableAddtoRecognitionQueueEvent() == false)
            {
                return;
            }

            try
            {
                // Uses the field instead of the InvokeControl property. Both are the same control.
                this.invokeControl.Invoke(
                    new AddToRecognitionQueueRequestEventHandler(AddToRecognitionQueueInvokeMediator),
                            new object[] { this, param });
            }
            catch (Exception)
            { }            
        }

        internal void ChangeBKSRAttributeInvoke(ChangeFolderAttributeEventArgs param)
        {
            // Returns without dispatching when no handler is attached or the control is disposed.
            if (IsEnableChangeBKSRAttributeEvent() == false)
            {
                return;
            }

            try
            {
                // Errors from the handlers are swallowed as in the other Invoke methods.
                this.InvokeControl.Invoke(
                    new ChangeFolderAttributeEventHandler(ChangeBKSRAttributeInvokeMediator),
                                        new object[] { this, param });
            }
            catch (Exception)
            { }        
        }
        ///<summary>
        ///バックグラウンド音声認識状態属性変更通知の呼び出し処理
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        void ChangeBKSRAttributeInvokeMediator(object sender, ChangeFolderAttributeEventArgs e)
        {
            // Raises ChangeBackgroundSRAttribute on the control's thread.
            ChangeBackgroundSRAttribute(sender, e);
        }

        ///<summary>
        ///認識キュー追加要求呼び出し処理Mediator
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        void AddToRecognitionQueueInvokeMediator(object sender, AddToRecognitionQueueRequestEventArgs e)
        {
            // Raises AddToRecognitionQueueRequest on the control's thread.
            AddToRecognitionQueueRequest(sender, e);
        }
        
        /// <summary>
        /// EnableAdaptationDataRedirectRequestEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableAdaptationDataRedirectRequestEvent()
        {
            // Same check for the adaptation data redirect request.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.AdaptationDataRedirectRequest != null)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// AdaptationDataRedirectRequestInvoke
        /// </summary>
        /// <param name="param"></param>
        internal void AdaptationDataRedirectRequestInvoke(AdaptationDataRedirectRequestEventArgs param)
        {
            // Void like the recognition queue request, so a skipped dispatch is not reported.
            if (this.IsEnableAdaptationDataRedirectRequestEvent() == false)
            {
                return;
            }

            try
            {
                // The worker blocks until the handlers return.
                this.InvokeControl.Invoke(
                    new AdaptationDataRedirectRequestEventHandler(AdaptationDataRedirectRequestInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// AdaptationDataRedirectRequestInvokeMediator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AdaptationDataRedirectRequestInvokeMediator(object sender, AdaptationDataRedirectRequestEventArgs e)
        {
            // Raises AdaptationDataRedirectRequest on the control's thread.
            this.AdaptationDataRedirectRequest(sender, e);
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal bool PCFolderChangedInvoke(FolderStatusChangedEventArgs param)
        {
            // Returns false when no handler is attached or the control is disposed.
            if (this.IsEnablePCFolderChangedEvent() == false)
            {
                return false;
            }

            try
            {
                // Marshals PCFolderChanged synchronously onto the control's thread.
                this.InvokeControl.Invoke(
                    new FolderStatusChangedEventHandler(PCFolderChangedInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// 呼び出しを分離するためのメンバ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal void PCFolderChangedInvokeMediator(object sender, FolderStatusChangedEventArgs param)
        {
            // Raises PCFolderChanged on the control's thread.
            PCFolderChanged(sender, param);
        }
        #endregion

        #region DeviceFoderAdded
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableDeviceFolderAddedEvent()
        {
            // Same check for device folder addition.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.DeviceFolderAdded != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal bool DeviceFolderAddedInvoke(DeviceFolderStatusChangedEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableDeviceFolderAddedEvent() == false)
            {
                return false;
            }

            try
            {
                // Device folder events use DeviceFolderStatusChangedEventHandler, not the PC
                // folder handler type.
                this.InvokeControl.Invoke(
                    new DeviceFolderStatusChangedEventHandler(DeviceFolderAddedInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// 呼び出しを分離するためのメンバ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal void DeviceFolderAddedInvokeMediator(object sender, DeviceFolderStatusChangedEventArgs param)
        {
            // Raises DeviceFolderAdded on the control's thread.
            DeviceFolderAdded(sender, param);
        }
        #endregion

        #region DeviceFolderDeleted
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableDeviceFolderDeletedEvent()
        {
            // Same check for device folder deletion.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.DeviceFolderDeleted != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal bool DeviceFolderDeletedInvoke(DeviceFolderStatusChangedEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableDeviceFolderDeletedEvent() == false)
            {
                return false;
            }

            try
            {
                // The worker waits for the device folder handlers.
                this.InvokeControl.Invoke(
                    new DeviceFolderStatusChangedEventHandler(DeviceFolderDeletedInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// 呼び出しを分離するためのメンバ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal void DeviceFolderDeletedInvokeMediator(object sender, DeviceFolderStatusChangedEventArgs param)
        {
            // Raises DeviceFolderDeleted on the control's thread.
            DeviceFolderDeleted(sender, param);
        }
        #endregion

        #region DeviceFolderChanged
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableDeviceFolderChangedEvent()
        {
            // Same check for device folder changes.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.DeviceFolderChanged != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal bool DeviceFolderChangedInvoke(DeviceFolderStatusChangedEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableDeviceFolderChangedEvent() == false)
            {
                return false;
            }

            try
            {
                // Marshals the change onto the control's thread.
                this.InvokeControl.Invoke(
                    new DeviceFolderStatusChangedEventHandler(DeviceFolderChangedInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// 呼び出しを分離するためのメンバ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal void DeviceFolderChangedInvokeMediator(object sender, DeviceFolderStatusChangedEventArgs param)
        {
            // Raises DeviceFolderChanged on the control's thread.
            DeviceFolderChanged(sender, param);
        }
        #endregion

        #region DeviceChangeMedia
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableDeviceChangeMediaEvent()
        {
            // Same check for media changes on a device.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.DeviceChangeMedia != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal bool DeviceChangeMediaInvoke(DeviceStatusChangeEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableDeviceChangeMediaEvent() == false)
            {
                return false;
            }

            try
            {
                // Media changes use DeviceStatusChangedEventHandler with
                // DeviceStatusChangeEventArgs.
                this.InvokeControl.Invoke(
                    new DeviceStatusChangedEventHandler(DeviceChangeMediaInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// 呼び出しを分離するためのメンバ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal void DeviceChangeMediaInvokeMediator(object sender, DeviceStatusChangeEventArgs param)
        {
            // Raises DeviceChangeMedia on the control's thread.
            DeviceChangeMedia(sender, param);
        }
        #endregion

        #region ItemAdded
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableItemAddedEvent()
        {
            // Same check for item addition.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.ItemAdded != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 進行状況
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableItemProgressChangedEvent()
        {
            // Same check for item progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.ItemProgressChanged != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ボキャブラリ適応化終了 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableVocAdaptFinishedEvent()
        {
            // Same check for the end of vocabulary adaptation.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.VocAdaptFinished != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ボキャブラリ適応化進行状況
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableVocAdaptProgressEvent()
        {
            // Same check for vocabulary adaptation progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.VocAdaptProgress != null)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal bool ItemAddedInvoke(ItemStatusChangedEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableItemAddedEvent() == false)
            {
                return false;
            }

            try
            {
                // The worker adding items waits until every ItemAdded handler has run.
                this.InvokeControl.Invoke(
                    new ItemStatusChangedEventHandler(ItemAddedInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal bool ItemProgressChangedInvoke(ItemProgressChangedEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableItemProgressChangedEvent() == false)
            {
                return false;
            }

            try
            {
                // Each progress update makes the worker wait for the UI, so slow handlers slow the
                // operation that reports progress.
                this.InvokeControl.Invoke(
                    new ItemProgressChangedEventHandler(ItemProgressInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }


        public void EndAddDictationPropertyProcess()
        {
            // Logged before the flag is set, so the log shows when the abort was requested.
            Log.Logging.Info(className, MethodBase.GetCurrentMethod().Name, "AbortAddDictationProperty");
            // One-way switch. Calling it again has no further effect.
            IsAbortAddDictationProperty = true;            
        }
        public void EndAddtoRecognitionQueuing()
        {
            Log.Logging.Info(className, MethodBase.GetCurrentMethod().Name, "AbortAddToRecognitionQueue");
            // One-way switch, like the property abort above.
            IsAbortAddToRecognitionQueue = true;
        }
        public void EndAdaptationDataMoving()
        {
            Log.Logging.Info(className, MethodBase.GetCurrentMethod().Name, "AbortAdaptationDataMoving");
            // One-way switch, like the other two abort requests.
            IsAbortAdaptationDataMoving = true;
        }

      
        /// <summary>
        /// イベントハンドラを呼び出す /
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        internal bool VocAdaptFinishInvoke(ItemProgressChangedEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableVocAdaptFinishedEvent() == false)
            {
                return false;
            }

            try
            {
                // Vocabulary adaptation end reuses ItemProgressChangedEventArgs as its argument
                // type.
                this.InvokeControl.Invoke(
                    new VocAdaptFinisheEventHandler(VocAdaptFinishedInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }


        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal bool VocAdaptProgressInvoke(ItemProgressChangedEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableVocAdaptProgressEvent() == false)
            {
                return false;
            }

            try
            {
                // The worker waits until the progress handlers have run.
                this.InvokeControl.Invoke(
                    new VocAdaptProgressEventHandler(VocAdaptProgressInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// 呼び出しを分離するためのメンバ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal void ItemProgressInvokeMediator(object sender, ItemProgressChangedEventArgs param)
        {
            // Raises ItemProgressChanged on the control's thread.
            ItemProgressChanged(sender, param);
        }

        internal void VocAdaptFinishedInvokeMediator(object sender, ItemProgressChangedEventArgs param)
        {
            // Raises VocAdaptFinished on the control's thread.
            VocAdaptFinished(sender, param);
        }

        /// <summary>
        /// 呼び出しを分離するためのメンバ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal void VocAdaptProgressInvokeMediator(object sender, ItemProgressChangedEventArgs param)
        {
            // Raises VocAdaptProgress on the control's thread.
            VocAdaptProgress(sender, param);
        }

        /// <summary>
        /// 呼び出しを分離するためのメンバ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal void ItemAddedInvokeMediator(object sender, ItemStatusChangedEventArgs param)
        {
            // Raises ItemAdded on the control's thread.
            ItemAdded(sender, param);
        }
        #endregion

        #region ItemDeleted
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableItemDeletedEvent()
        {
            // Same check for item deletion.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.ItemDeleted != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal bool ItemDeletedInvoke(ItemStatusChangedEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableItemDeletedEvent() == false)
            {
                return false;
            }

            try
            {
                // The worker waits until the deletion handlers have run.
                this.InvokeControl.Invoke(
                    new ItemStatusChangedEventHandler(ItemDeletedInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// 呼び出しを分離するためのメンバ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal void ItemDeletedInvokeMediator(object sender, ItemStatusChangedEventArgs param)
        {
            // Raises ItemDeleted on the control's thread.
            ItemDeleted(sender, param);
        }
        #endregion

        #region ItemChanged
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableItemChangedEvent()
        {
            // Same check for item changes.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.ItemChanged != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal bool ItemChangedInvoke(ItemStatusChangedEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableItemChangedEvent() == false)
            {
                return false;
            }

            try
            {
                // The worker waits until the change handlers have run.
                this.InvokeControl.Invoke(
                    new ItemStatusChangedEventHandler(ItemChangedInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// 呼び出しを分離するためのメンバ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal void ItemChangedInvokeMediator(object sender, ItemStatusChangedEventArgs param)
        {
            // Raises ItemChanged on the control's thread.
            ItemChanged(sender, param);
        }
        #endregion

        #region AsyncCommandStarted
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableAsyncCommandStartedEvent()
        {
            // Same check for the start of an asynchronous command.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.AsyncCommandStarted != null)
            {
                return true;
            }

            return false;
        }

        internal bool IsEnableDownloadCommandCompletedEvent()
        {
            // Same check for download completion.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.DownloadCommandCompleted != null)
            {
                return true;
            }

            return false;
        }

        internal bool IsEnableChangeCompletedEvent()
        {
            // Same check for change completion.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.ChangeCompleted != null)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal bool AsyncCommandStartedInvoke(AsyncCommandStartedEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableAsyncCommandStartedEvent() == false)
            {
                return false;
            }

            try
            {
                // Handlers see the start before the caller goes on, because Invoke is synchronous.
                this.InvokeControl.Invoke(
                    new AsyncCommandStartedEventHandler(AsyncCommandStartedInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        internal bool DownloadCommandCompletedInvoke(DownloadCommandCompleteEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableDownloadCommandCompletedEvent() == false)
            {
                return false;
            }

            try
            {
                // Download completion uses DownloadCommandCompleteEventArgs.
                this.InvokeControl.Invoke(
                    new DownloadCommandCompletedEventHandler(DownloadCommandCompletedInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }
        internal bool ChangeCompletedInvoke(ChangeCompletedEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableChangeCompletedEvent() == false)
            {
                return false;
            }

            try
            {
                // The worker waits until the change-completed handlers have run.
                this.InvokeControl.Invoke(
                    new ChangeCompletedEventHandler(ChangeCompletedInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// 呼び出しを分離するためのメンバ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal void AsyncCommandStartedInvokeMediator(object sender, AsyncCommandStartedEventArgs param)
        {
            // Raises AsyncCommandStarted on the control's thread.
            AsyncCommandStarted(sender, param);
        }

        internal void DownloadCommandCompletedInvokeMediator(object sender, DownloadCommandCompleteEventArgs param)
        {
            // Raises DownloadCommandCompleted on the control's thread.
            DownloadCommandCompleted(sender, param);
        }

        internal void ChangeCompletedInvokeMediator(object sender, ChangeCompletedEventArgs param)
        {
            // Raises ChangeCompleted on the control's thread.
            ChangeCompleted(sender, param);
        }
  

        #endregion

        #region AsyncCommandConmpleted
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableAsyncCommandConmpletedEvent()
        {
            // Same check for asynchronous command completion.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.AsyncCommandConmpleted != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal bool AsyncCommandConmpletedInvoke(AsyncCommandCompletedEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableAsyncCommandConmpletedEvent() == false)
            {
                return false;
            }

            try
            {
                // Completion is delivered on the control's thread while the finishing worker
                // waits.
                this.InvokeControl.Invoke(
                    new AsyncCommandCompletedEventHandler(AsyncCommandConmpletedInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// 呼び出しを分離するためのメンバ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal void AsyncCommandConmpletedInvokeMediator(object sender, AsyncCommandCompletedEventArgs param)
        {
            // Raises AsyncCommandConmpleted on the control's thread.
            AsyncCommandConmpleted(sender, param);
        }
        #endregion

        #region SyncCommandError
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableSyncCommandErrorEvent()
        {
            // Same check for synchronous command errors.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.SyncCommandError != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal bool SyncCommandErrorInvoke(SyncCommandErrorEventArgs param)
        {
            // Returns false without dispatching, so the error reaches no handler.
            if (this.IsEnableSyncCommandErrorEvent() == false)
            {
                return false;
            }

            try
            {
                // The error handlers run before the reporting thread goes on.
                this.InvokeControl.Invoke(
                    new SyncCommandErrorEventHandler(SyncCommandErrorInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// 呼び出しを分離するためのメンバ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal void SyncCommandErrorInvokeMediator(object sender, SyncCommandErrorEventArgs param)
        {
            // Raises SyncCommandError on the control's thread.
            SyncCommandError(sender, param);
        }
        #endregion

        #region RequestEditJobData
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableRequestEditJobDataEvent()
        {
            // Same check for job data edit requests.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.RequestEditJobData != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal bool RequestEditJobDataInvoke(RequestEditJobDataEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableRequestEditJobDataEvent() == false)
            {
                return false;
            }

            try
            {
                // The requesting worker waits until the UI handlers return.
                this.InvokeControl.Invoke(
                    new RequestEditJobDataEventHandler(RequestEditJobDataInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// 呼び出しを分離するためのメンバ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal void RequestEditJobDataInvokeMediator(object sender, RequestEditJobDataEventArgs param)
        {
            // Raises RequestEditJobData on the control's thread.
            RequestEditJobData(sender, param);
        }
        #endregion

        #region RequestDownloadSelection
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableRequestDownloadSelectionEvent()
        {
            // Same check for download selection requests.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.RequestDownloadSelection != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal bool RequestDownloadSelectionInvoke(RequestDownloadSelectionEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableRequestDownloadSelectionEvent() == false)
            {
                return false;
            }

            try
            {
                // The worker waits until the selection handlers have run.
                this.InvokeControl.Invoke(
                    new RequestDownloadSelectionEventHandler(RequestDownloadSelectionInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// 呼び出しを分離するためのメンバ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal void RequestDownloadSelectionInvokeMediator(object sender, RequestDownloadSelectionEventArgs param)
        {
            // Raises RequestDownloadSelection on the control's thread.
            RequestDownloadSelection(sender, param);
        }
        #endregion

        #region UpdateProgressDeleteDictation
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableUpdateProgressDeleteDictationEvent()
        {
            // Same check for dictation deletion progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.UpdateProgressDeleteDictation != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 進行状況ダイアログの表示
        /// </summary>
        /// <param name="param"></param>
        internal bool UpdateProgressDeleteDictationInvoke(UpdateProgressEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableUpdateProgressDeleteDictationEvent() == false)
            {
                return false;
            }

            try
            {
                // Each progress report blocks the deleting thread until the UI handlers finish.
                this.InvokeControl.Invoke(
                    new UpdateProgressEventHandler(UpdateProgressDeleteDictationInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void UpdateProgressDeleteDictationInvokeMediator(object sender,
            UpdateProgressEventArgs param)
        {
            // Raises UpdateProgressDeleteDictation on the control's thread.
            UpdateProgressDeleteDictation(sender, param);
        }
        #endregion

        #region UpdateProgressDeleteDocument
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableUpdateProgressDeleteFolderEvent()
        {
            // Same check for folder deletion progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.UpdateProgressDeleteFolder != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 進行状況ダイアログの表示
        /// </summary>
        /// <param name="param"></param>
        internal bool UpdateProgressDeleteFolderInvoke(UpdateProgressEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableUpdateProgressDeleteFolderEvent() == false)
            {
                return false;
            }

            try
            {
                // Marshals folder deletion progress onto the control's thread.
                this.InvokeControl.Invoke(
                    new UpdateProgressEventHandler(UpdateProgressDeleteFolderInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void UpdateProgressDeleteFolderInvokeMediator(object sender,
            UpdateProgressEventArgs param)
        {
            // Raises UpdateProgressDeleteFolder on the control's thread.
            UpdateProgressDeleteFolder(sender, param);
        }
        #endregion

        #region UpdateProgressImportFile
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableUpdateProgressImportFileEvent()
        {
            // Same check for import progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.UpdateProgressImportFile != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 進行状況ダイアログの表示
        /// </summary>
        /// <param name="param"></param>
        internal bool UpdateProgressImportFileInvoke(UpdateProgressEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableUpdateProgressImportFileEvent() == false)
            {
                return false;
            }

            try
            {
                // Marshals import progress onto the control's thread.
                this.InvokeControl.Invoke(
                    new UpdateProgressEventHandler(UpdateProgressImportFileInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void UpdateProgressImportFileInvokeMediator(object sender, UpdateProgressEventArgs param)
        {
            // Raises UpdateProgressImportFile on the control's thread.
            UpdateProgressImportFile(sender, param);
        }
        #endregion

        #region UpdateProgressExportDictationFile
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableUpdateProgressExportDictationFileEvent()
        {
            // Same check for dictation export progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.UpdateProgressExportDictationFile != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 進行状況ダイアログの表示
        /// </summary>
        /// <param name="param"></param>
        internal bool UpdateProgressExportDictationFileInvoke(
            UpdateProgressEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableUpdateProgressExportDictationFileEvent() == false)
            {
                return false;
            }

            try
            {
                // Marshals dictation export progress onto the control's thread.
                this.InvokeControl.Invoke(
                    new UpdateProgressEventHandler(UpdateProgressExportDictationFileInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void UpdateProgressExportDictationFileInvokeMediator(object sender,
            UpdateProgressEventArgs param)
        {
            // Raises UpdateProgressExportDictationFile on the control's thread.
            UpdateProgressExportDictationFile(sender, param);
        }
        #endregion

        #region UpdateProgressExportDocumentFile
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableUpdateProgressExportDocumentFileEvent()
        {
            // Same check for document export progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.UpdateProgressExportDocumentFile != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 進行状況ダイアログの表示
        /// </summary>
        /// <param name="param"></param>
        internal bool UpdateProgressExportDocumentFileInvoke(UpdateProgressEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableUpdateProgressExportDocumentFileEvent() == false)
            {
                return false;
            }

            try
            {
                // Marshals document export progress onto the control's thread.
                this.InvokeControl.Invoke(
                    new UpdateProgressEventHandler(UpdateProgressExportDocumentFileInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void UpdateProgressExportDocumentFileInvokeMediator(object sender, UpdateProgressEventArgs param)
        {
            // Raises UpdateProgressExportDocumentFile on the control's thread.
            UpdateProgressExportDocumentFile(sender, param);
        }
        #endregion

        #region UpdateProgressPasteFile
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableUpdateProgressPasteFileEvent()
        {
            // Same check for paste progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.UpdateProgressPasteFile != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 進行状況ダイアログの表示
        /// </summary>
        /// <param name="param"></param>
        internal bool UpdateProgressPasteFileInvoke(UpdateProgressEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableUpdateProgressPasteFileEvent() == false)
            {
                return false;
            }

            try
            {
                // Paste progress has its own event, separate from drop progress, though both
                // operations use CopyItems.
                this.InvokeControl.Invoke(
                    new UpdateProgressEventHandler(UpdateProgressPasteFileInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void UpdateProgressPasteFileInvokeMediator(object sender,
            UpdateProgressEventArgs param)
        {
            // Raises UpdateProgressPasteFile on the control's thread.
            UpdateProgressPasteFile(sender, param);
        }
        #endregion

        #region UpdateProgressFileDrop
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableUpdateProgressFileDropEvent()
        {
            // Same check for drop progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.UpdateProgressFileDrop != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 進行状況ダイアログの表示
        /// </summary>
        /// <param name="param"></param>
        internal bool UpdateProgressFileDropInvoke(UpdateProgressEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableUpdateProgressFileDropEvent() == false)
            {
                return false;
            }

            try
            {
                // Marshals drop progress onto the control's thread.
                this.InvokeControl.Invoke(
                    new UpdateProgressEventHandler(UpdateProgressFileDropInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void UpdateProgressFileDropInvokeMediator(object sender,
            UpdateProgressEventArgs param)
        {
            // Raises UpdateProgressFileDrop on the control's thread.
            UpdateProgressFileDrop(sender, param);
        }
        #endregion

        #region UpdateProgressUploadToDevice
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableUpdateProgressUploadToDeviceEvent()
        {
            // Same check for device upload progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.UpdateProgressUploadToDevice != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 進行状況ダイアログの表示
        /// </summary>
        /// <param name="param"></param>
        internal bool UpdateProgressUploadToDeviceInvoke(UpdateProgressEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableUpdateProgressUploadToDeviceEvent() == false)
            {
                return false;
            }

            try
            {
                // Marshals upload progress onto the control's thread.
                this.InvokeControl.Invoke(
                    new UpdateProgressEventHandler(UpdateProgressUploadToDeviceInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void UpdateProgressUploadToDeviceInvokeMediator(object sender,
            UpdateProgressEventArgs param)
        {
            // Raises UpdateProgressUploadToDevice on the control's thread.
            UpdateProgressUploadToDevice(sender, param);
        }
        #endregion

        #region UpdateProgressDownloadFromDevice
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableUpdateProgressDownloadFromDeviceEvent()
        {
            // Same check for whole-device download progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.UpdateProgressDownloadFromDevice != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 進行状況ダイアログの表示
        /// </summary>
        /// <param name="param"></param>
        internal bool UpdateProgressDownloadFromDeviceInvoke(UpdateProgressEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableUpdateProgressDownloadFromDeviceEvent() == false)
            {
                return false;
            }

            try
            {
                // Marshals download progress onto the control's thread.
                this.InvokeControl.Invoke(
                    new UpdateProgressEventHandler(UpdateProgressDownloadFromDeviceInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void UpdateProgressDownloadFromDeviceInvokeMediator(object sender,
            UpdateProgressEventArgs param)
        {
            // Raises UpdateProgressDownloadFromDevice on the control's thread.
            UpdateProgressDownloadFromDevice(sender, param);
        }
        #endregion

        #region UpdateProgressDownloadFilesFromDevice
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableUpdateProgressDownloadFilesFromDeviceEvent()
        {
            // Same check for selected-file download progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.UpdateProgressDownloadFilesFromDevice != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 進行状況ダイアログの表示
        /// </summary>
        /// <param name="param"></param>
        internal bool UpdateProgressDownloadFilesFromDeviceInvoke(UpdateProgressEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableUpdateProgressDownloadFilesFromDeviceEvent() == false)
            {
                return false;
            }

            try
            {
                // Marshals selected-file download progress onto the control's thread.
                this.InvokeControl.Invoke(
                    new UpdateProgressEventHandler(UpdateProgressDownloadFilesFromDeviceInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void UpdateProgressDownloadFilesFromDeviceInvokeMediator(object sender,
            UpdateProgressEventArgs param)
        {
            // Raises UpdateProgressDownloadFilesFromDevice on the control's thread.
            UpdateProgressDownloadFilesFromDevice(sender, param);
        }
        #endregion

        #region UpdateProgressEncryptDictationFile
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableUpdateProgressEncryptDictationFileEvent()
        {
            // Same check for dictation encryption progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.UpdateProgressEncryptDictationFile != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 進行状況ダイアログの表示
        /// </summary>
        /// <param name="param"></param>
        internal bool UpdateProgressEncryptDictationFileInvoke(UpdateProgressEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableUpdateProgressEncryptDictationFileEvent() == false)
            {
                return false;
            }

            try
            {
                // Marshals dictation encryption progress onto the control's thread.
                this.InvokeControl.Invoke(
                    new UpdateProgressEventHandler(UpdateProgressEncryptDictationFileInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void UpdateProgressEncryptDictationFileInvokeMediator(object sender,
            UpdateProgressEventArgs param)
        {
            // Raises UpdateProgressEncryptDictationFile on the control's thread.
            UpdateProgressEncryptDictationFile(sender, param);
        }
        #endregion

        #region UpdateProgressEncryptDocumentFile
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableUpdateProgressEncryptDocumentFileEvent()
        {
            // Same check for document encryption progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.UpdateProgressEncryptDocumentFile != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 進行状況ダイアログの表示
        /// </summary>
        /// <param name="param"></param>
        internal bool UpdateProgressEncryptDocumentFileInvoke(UpdateProgressEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableUpdateProgressEncryptDocumentFileEvent() == false)
            {
                return false;
            }
            try
            {
                // Marshals document encryption progress onto the control's thread.
                this.InvokeControl.Invoke(
                    new UpdateProgressEventHandler(UpdateProgressEncryptDocumentFileInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }
            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void UpdateProgressEncryptDocumentFileInvokeMediator(object sender,
            UpdateProgressEventArgs param)
        {
            // Raises UpdateProgressEncryptDocumentFile on the control's thread.
            UpdateProgressEncryptDocumentFile(sender, param);
        }
        #endregion

        #region UpdateProgressDecryptDictationFile
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableUpdateProgressDecryptDictationFileEvent()
        {
            // Same check for dictation decryption progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.UpdateProgressDecryptDictationFile != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 進行状況ダイアログの表示
        /// </summary>
        /// <param name="param"></param>
        internal bool UpdateProgressDecryptDictationFileInvoke(UpdateProgressEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableUpdateProgressDecryptDictationFileEvent() == false)
            {
                return false;
            }
            try
            {
                // Marshals dictation decryption progress onto the control's thread.
                this.InvokeControl.Invoke(
                    new UpdateProgressEventHandler(UpdateProgressDecryptDictationFileInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }
            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void UpdateProgressDecryptDictationFileInvokeMediator(object sender,
            UpdateProgressEventArgs param)
        {
            // Raises UpdateProgressDecryptDictationFile on the control's thread.
            UpdateProgressDecryptDictationFile(sender, param);
        }
        #endregion

        #region UpdateProgressDecryptDocumentFile
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableUpdateProgressDecryptDocumentFileEvent()
        {
            // Same check for document decryption progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.UpdateProgressDecryptDocumentFile != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 進行状況ダイアログの表示
        /// </summary>
        /// <param name="param"></param>
        internal bool UpdateProgressDecryptDocumentFileInvoke(UpdateProgressEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableUpdateProgressDecryptDocumentFileEvent() == false)
            {
                return false;
            }
            try
            {
                // Marshals document decryption progress onto the control's thread.
                this.InvokeControl.Invoke(
                    new UpdateProgressEventHandler(UpdateProgressDecryptDocumentFileInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }
            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void UpdateProgressDecryptDocumentFileInvokeMediator(object sender,
            UpdateProgressEventArgs param)
        {
            // Raises UpdateProgressDecryptDocumentFile on the control's thread.
            UpdateProgressDecryptDocumentFile(sender, param);
        }
        #endregion

        #region UpdateProgressJoinDictation
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableUpdateProgressJoinDictationEvent()
        {
            // Same check for join progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.UpdateProgressJoinDictation != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 進行状況ダイアログの表示
        /// </summary>
        /// <param name="param"></param>
        internal bool UpdateProgressJoinDictationInvoke(
            UpdateProgressEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableUpdateProgressJoinDictationEvent() == false)
            {
                return false;
            }

            try
            {
                // Marshals join progress onto the control's thread.
                this.InvokeControl.Invoke(
                    new UpdateProgressEventHandler(UpdateProgressJoinDictationInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void UpdateProgressJoinDictationInvokeMediator(object sender,
            UpdateProgressEventArgs param)
        {
            // Raises UpdateProgressJoinDictation on the control's thread.
            UpdateProgressJoinDictation(sender, param);
        }
        #endregion

        #region UpdateProgressSplitDictation
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableUpdateProgressSplitDictationEvent()
        {
            // Same check for split progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.UpdateProgressSplitDictation != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 進行状況ダイアログの表示
        /// </summary>
        /// <param name="param"></param>
        internal bool UpdateProgressSplitDictationInvoke(
            UpdateProgressEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableUpdateProgressSplitDictationEvent() == false)
            {
                return false;
            }

            try
            {
                // Marshals split progress onto the control's thread.
                this.InvokeControl.Invoke(
                    new UpdateProgressEventHandler(UpdateProgressSplitDictationInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void UpdateProgressSplitDictationInvokeMediator(object sender,
            UpdateProgressEventArgs param)
        {
            // Raises UpdateProgressSplitDictation on the control's thread.
            UpdateProgressSplitDictation(sender, param);
        }
        #endregion

        #region UpdateProgressConvertDictation
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableUpdateProgressConvertDictationEvent()
        {
            // Same check for conversion progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.UpdateProgressConvertDictation != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 進行状況ダイアログの表示
        /// </summary>
        /// <param name="param"></param>
        internal bool UpdateProgressConvertDictationInvoke(
            UpdateProgressEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableUpdateProgressConvertDictationEvent() == false)
            {
                return false;
            }

            try
            {
                // Marshals conversion progress onto the control's thread.
                this.InvokeControl.Invoke(
                    new UpdateProgressEventHandler(UpdateProgressConvertDictationInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void UpdateProgressConvertDictationInvokeMediator(object sender,
            UpdateProgressEventArgs param)
        {
            // Raises UpdateProgressConvertDictation on the control's thread.
            UpdateProgressConvertDictation(sender, param);
        }
        #endregion

        #region UpdateProgressStartDNS
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <returns></returns>
        internal bool IsEnableUpdateProgressStartDNSEvent()
        {
            // Same check for DNS start progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.UpdateProgressStartDNS != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 進行状況ダイアログの表示
        /// </summary>
        /// <param name="param"></param>
        internal bool UpdateProgressStartDNSInvoke(UpdateProgressEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableUpdateProgressStartDNSEvent() == false)
            {
                return false;
            }

            try
            {
                // Marshals DNS start progress onto the control's thread.
                this.InvokeControl.Invoke(
                    new UpdateProgressEventHandler(UpdateProgressStartDNSInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void UpdateProgressStartDNSInvokeMediator(object sender,
            UpdateProgressEventArgs param)
        {
            // Raises UpdateProgressStartDNS on the control's thread.
            UpdateProgressStartDNS(sender, param);
        }
        #endregion

        #region UpdateProgressUploadToServer
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableUpdateProgressUploadToServerEvent()
        {
            // Same check for server upload progress.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.UpdateProgressUploadToServer != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 進行状況ダイアログの表示
        /// </summary>
        /// <param name="param"></param>
        internal bool UpdateProgressUploadToServerInvoke(UpdateProgressEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableUpdateProgressUploadToServerEvent() == false)
            {
                return false;
            }

            try
            {
                // Marshals server upload progress onto the control's thread.
                this.InvokeControl.Invoke(
                    new UpdateProgressEventHandler(UpdateProgressUploadToServerInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void UpdateProgressUploadToServerInvokeMediator(object sender,
            UpdateProgressEventArgs param)
        {
            // Raises UpdateProgressUploadToServer on the control's thread.
            UpdateProgressUploadToServer(sender, param);
        }
        #endregion

        #region ManualRefreshFolderNotice
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableManualRefreshFolderNoticeEvent()
        {
            // Same check for manual refresh notices.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.ManualRefreshFolderNotice != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// フォルダの再表示通知
        /// </summary>
        /// <param name="param"></param>
        internal bool ManualRefreshFolderNoticeInvoke(RefreshFolderEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableManualRefreshFolderNoticeEvent() == false)
            {
                return false;
            }

            try
            {
                // Manual and automatic refresh notices share RefreshFolderEventHandler but are
                // separate events.
                this.InvokeControl.Invoke(
                    new RefreshFolderEventHandler(ManualRefreshFolderNoticeInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void ManualRefreshFolderNoticeInvokeMediator(object sender,
            RefreshFolderEventArgs param)
        {
            // Raises ManualRefreshFolderNotice on the control's thread.
            ManualRefreshFolderNotice(sender, param);
        }
        #endregion

        #region AutoRefreshFolderNotice
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableAutoRefreshFolderNoticeEvent()
        {
            // Same check for automatic refresh notices.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.AutoRefreshFolderNotice != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// フォルダの再表示通知
        /// </summary>
        /// <param name="param"></param>
        internal bool AutoRefreshFolderNoticeInvoke(RefreshFolderEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableAutoRefreshFolderNoticeEvent() == false)
            {
                return false;
            }

            try
            {
                // Marshals the automatic refresh notice onto the control's thread.
                this.InvokeControl.Invoke(
                    new RefreshFolderEventHandler(AutoRefreshFolderNoticeInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void AutoRefreshFolderNoticeInvokeMediator(object sender,
            RefreshFolderEventArgs param)
        {
            // Raises AutoRefreshFolderNotice on the control's thread.
            AutoRefreshFolderNotice(sender, param);
        }
        #endregion

        #region EnableEditJobDataShow
        /// <summary>
        /// イベントハンドラが有効かどうか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        internal bool IsEnableEditJobDataShowEvent()
        {
            // Same check for showing the job data editor.
            if (this.InvokeControl != null &&
                this.InvokeControl.IsDisposed == false &&
                this.EditJobDataShow != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// フォルダの再表示通知
        /// </summary>
        /// <param name="param"></param>
        internal bool EnableEditJobDataShowInvoke(EditJobDataShowEventArgs param)
        {
            // Returns false without dispatching.
            if (this.IsEnableEditJobDataShowEvent() == false)
            {
                return false;
            }

            try
            {
                // The worker waits until the EditJobDataShow handlers return.
                this.InvokeControl.Invoke(
                    new EditJobDataShowEventHandler(EnableEditJobDataShowInvokeMediator),
                    new object[] { this, param });
            }
            catch (Exception)
            { }

            return true;
        }

        /// <summary>
        /// イベントハンドラを呼び出す
        /// イベントハンドラが無効ならば呼び出さない
        /// </summary>
        /// <param name="param"></param>
        internal void EnableEditJobDataShowInvokeMediator(object sender,
            EditJobDataShowEventArgs param)
        {
            // Raises EditJobDataShow on the control's thread.
            EditJobDataShow(sender, param);
        }
        #endregion




        #endregion //点線の下は、呼び出し処理


        //////////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        //Ftp Mail転送機能
        #region Ftp Mail転送 機能
        /// <summary>
        /// 送信先情報の一覧を取得する
        /// </summary>
        /// <param name="sendItems"></param>
        /// <returns></returns>
        internal ResultCode GetSendItems(SendReceiveMethod method,
            out List<SendItem> sendItems)
        {
            // Uses this object's myProcessor field directly instead of the Processor property. For
            // the singleton both are the same processor.
            return myProcessor.GetSendItems(method, out sendItems);
        }

        internal ResultCode GetSendItemsForTmDictation(SendReceiveMethod method,
            out List<SendItem> sendItems)
        {
            // Restricted to dictation items, with the extra flag set to true.
            return myProcessor.GetSendItems(method, out sendItems,FileOperationProcessor.ItemParam.ITEM_DICTATION, true);
        }
        /// <summary>
        /// メール・FTP送信処理の履歴を保存する
        /// </summary>
        /// <param name="sentItems"></param>
        /// <returns></returns>
        internal ResultCode SaveSentItem(List<SentItemSet> sentItems, SendReceiveMethod method)
        {
            // The processor takes the method first, the reverse of this wrapper's parameter order.
            return myProcessor.SaveSentItem(method, sentItems);
        }

        /// <summary>
        /// メール・FTP受信したファイルを受信フォルダに移動する
        /// 非同期処理とするため、保存後、成否を通知する
        /// </summary>
        /// <param name="isMail">メール受信か</param>
        /// <param name="receivedFileInfo">受信したファイル一覧</param>
        /// <param name="arySaveFile">正常に処理できたファイルパス</param>
        /// <param name="aryErrorFile">正常に処理できなかったファイルパス</param>
        /// <param name="saveFileWorkItem">ファイルを保存したファイルの種類（録音・受信・書類）</param>
        /// <returns></returns>
        internal ResultCode SaveReceiveFile(bool isMail,
            List<ReceivedFiles> receivedFileInfo, out string[] arySaveFile,
            ref List<TransferErrorData> aryErrorFile,
            ref List<WorkItemProperties> saveFileWorkItem)
        {
            // The processor fills arySaveFile and adds to the caller's error and work item lists,
            // which are passed by ref.
            return myProcessor.SaveReceiveFile(isMail,
                receivedFileInfo, out arySaveFile, ref aryErrorFile, ref saveFileWorkItem);
        }
        #endregion

        #region 録音に関するメソッド
        ///<summary>
        ///録音開始前に呼び出す
        ///</summary>
        ///<param name="newFilePath"></param>
        ///<returns></returns>
        internal bool ReadyForMakeDictationFile(string newFilePath)
        {
            // Internal form of ReadyForMakeDictationFileForDNS. It reaches the processor through
            // the Processor property.
            return Processor.ReadyForMakeDictationFile(newFilePath);
        }


        /// <summary>
        /// 録音終了時に呼び出す
        /// </summary>
        /// <param name="newDictationRef"></param>
        /// <param name="newFilePath"></param>
        /// <param name="success"></param>
        internal bool AfterMakeDictationFile(string newFilePath,
            bool success, out DictationReference newDictationRef)
        {
            // Internal form of AfterMakeDictationFileForDNS.
            return Processor.AfterMakeDictationFile(newFilePath, success, out newDictationRef);
        }

        /// <summary>
        /// 録音中中断時にインコンプリートファイルを削除する。
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        internal ResultCode DeleteDictationFile(string filePath)
        {
            // Internal form of DeleteDictationFileForDNS.
            return Processor.DeleteDictationFile(filePath);
        }


        /// <summary>
        /// 録音一時停止時に、ディクテーションファイルを更新する。
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        internal ResultCode UpdateDictationFileAfterRecording(string filePath,
            out DictationReference newDictationRef)
        {
            // Internal form of UpdateDictationFileAfterRecordingForDNS.
            return Processor.UpdateDictationFileAfterRecording(filePath,
                out newDictationRef);
        }

        internal ResultCode CopyDictationManagedInfo(
            DictationReference srcDictation, DictationReference destDictation)
        {
            // Copies the managed information of srcDictation onto destDictation.
            return Processor.CopyDictationManagedInfo(srcDictation, destDictation);
        }
        
        
        ///<summary>
        ///映像会議機能による録音。
        ///フォルダ内に、ファイル名に対応した彼きコメントファイルがあるかどうか調べ、
        ///存在する場合は関連付けを行う。
        ///</summary>
        ///<param name="dictation"></param>
        ///<returns></returns>
        internal ResultCode AssociateInstructionComment(// #01-04-##
            DictationReference dictation)
        {
            // Looks in the dictation's folder for a matching instruction comment file and links it
            // when one is found.
            return Processor.AssociateInstructionComment(dictation);
        }

        /// <summary>
        /// 映像会議録画ID
        /// 指示コメント関連付けの解除。
        /// </summary>
        /// <returns></returns>
        internal ResultCode RemoveAssociateInstructionComment(DictationReference dictation)
        {
            // Internal counterpart of RemoveAssociateInstructionCommentForDNS, with the same
            // processor call.
            return Processor.RemoveAssociateInstructionComment(dictation);
        }
        #endregion
    }
}
