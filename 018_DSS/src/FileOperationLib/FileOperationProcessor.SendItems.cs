using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Diagnostics;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FolderLib;
using DSS.FolderXMLLib;
using DSS.DssFormat;
using DSS.FileOperationLib.Log;
using DSS.DSSLogger;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// ファイル操作ハンドラクラス
    /// </summary>
    internal partial class FileOperationProcessor
    {
        #region Internal Methods

        /// <summary>
        /// フォルダのファイルを全て文書原稿情報リストに格納する
        /// </summary>
        /// <param name="targetFolder">処理対象のフォルダ</param>
        /// <param name="parentFolder">親フォルダ</param>
        /// <param name="foldersTarget">再作成対象のフォルダ</param>
        /// <param name="extentionList">音声ファイル全般、または文書原稿全般を処理対象とするためのExtension</param>
        /// <param name="loadTarget">対象ローカルフォルダ</param>
        /// <param name="cancelFunc">処理を中止する場合はtrue</param>
        internal ResultCode LoadAllWorkItems(Folder targetFolder,
                                Folder parentFolder,
                                FoldersTargetFile foldersTarget,
                                ArrayList extentionList,
                                LoadItemTarget loadTarget,
                                ProcessCanceler cancelFunc)
        {
            if (myPCFolderRoot == null)
            {
                Logging.Error(CLASSNAME, "LoadAllWorkItems", "myPCFolderRoot is null");
                return ResultCode.FatalError;
            }
            if (targetFolder == null)
            {
                Logging.Error(CLASSNAME, "LoadAllWorkItems", ResultCode.FatalError.ToString());
                return ResultCode.FatalError;
            }
            Logging.Debug(CLASSNAME,
                "LoadAllWorkItems",
                Logging.Args(
                    Logging.Str(targetFolder.TargetPath),
                    parentFolder != null ? Logging.Str(parentFolder.TargetPath) : "(null)",
                    foldersTarget,
                    extentionList));
            ResultCode ret = ResultCode.Success;

            if (extentionList != null && 0 < extentionList.Count)
            {
                // オンライン、オフラインを処理する（同じフォルダを使うようにしてみたが問題が多かったので分けて処理することにした）
                DictationLib.WorkItemProperties newWork = null;

                for (int i = 0; i < 2; i++)
                {
                    DirectoryInfo di = null;
                    IEnumerable<FileSystemInfo> fsInfos = null;

                    // 中止指示があったら中止する（すでに処理しているものは処理するが、新規のものはスキップ）
                    if (cancelFunc != null && cancelFunc())
                    {
                        ret = ResultCode.Cancel;
                        break;
                    }

                    if (0 == i)
                    {
                        if (LoadItemTarget.Online != loadTarget && LoadItemTarget.Both != loadTarget)
                        {
                            continue;
                        }
                        if (Folder.IsOnline(targetFolder.TargetPath))
                        {
                            // フォルダ作成（遅延フォルダの本来のPath使用）
                            try
                            {
                                di = new DirectoryInfo(targetFolder.TargetPath);
                                if (!di.Exists)
                                {
                                    di.Create();
                                }
                                fsInfos = di.EnumerateFileSystemInfos();
                            }
                            catch (Exception Exp)
                            {
                                Logging.Error(CLASSNAME, "LoadAllWorkItems", string.Empty, Exp);
                            }
                        }
                    }
                    else
                    {
                        if ((LoadItemTarget.Offline != loadTarget && LoadItemTarget.Both != loadTarget) ||
                            string.IsNullOrEmpty(targetFolder.OfflinePath) ||
                            !Directory.Exists(targetFolder.OfflinePath))
                        {
                            continue;
                        }
                        try
                        {
                            di = new DirectoryInfo(targetFolder.OfflinePath);
                            fsInfos = di.EnumerateFileSystemInfos();
                        }
                        catch (Exception Exp)
                        {
                            Logging.Error(CLASSNAME, "LoadAllWorkItems", string.Empty, Exp);
                        }
                    }

                    if (fsInfos != null && fsInfos.Any())
                    {
                        lock (PCFolderRootSync)
                        {
                            List<string> curRecInstCommentNames = new List<string>();

                            bool isDeviceFolder = IsDeviceFolder(di.FullName);
                            foreach (FileSystemInfo fsInfo in fsInfos)
                            {
                                // 中止指示があったら中止する（すでに処理しているものは処理するが、新規のものはスキップ）
                                if (cancelFunc != null && cancelFunc())
                                {
                                    ret = ResultCode.Cancel;
                                    break;
                                }
                                try
                                {
                                    if (fsInfo is FileInfo)
                                    {
                                        bool isTargetFile = false;
                                        // 管理ファイルが無ければ、音声のみ処理する
                                        if (extentionList.Contains(fsInfo.Extension.ToUpper()) &&
                                            !curRecInstCommentNames.Contains(fsInfo.Name.ToUpper()))
                                        {
                                            isTargetFile = true;
                                        }
                                        else if (FoldersTargetFile.Document == foldersTarget)
                                        // 原稿の管理ファイルだけならパス
                                        if (File.Exists(DictationXML.GetManagementFileName(fsInfo.FullName)))
                                        {
                                            isTargetFile = true;
                                        }
                                        // テンポラリファイルはスキップ
                                        if (2 <= fsInfo.Name.Length && fsInfo.Name.Substring(0, 2) == OFFICE_TEMP_FILE_HEAD)
                                        {
                                            isTargetFile = false;
                                        }

                                        if (!CheckManagementFileSuffix(fsInfo.Name))
                                        {
                                            isTargetFile = false;
                                        }

                                        // 予約ファイル作成中はスキップ
                                        if (isTargetFile)
                                        {
                                            isTargetFile = !File.Exists(FileOperationUtilities.GetManagementResvFileName(fsInfo.FullName));
                                        }

                                        if (isTargetFile)
                                        {
                                            newWork = null;
                                            if (File.Exists(DictationXML.GetManagementFileName(fsInfo.FullName)))
                                            {
                                                // 管理ファイルから読み込みを行う
                                                if (foldersTarget == FoldersTargetFile.Dictation)
                                                {
                                                    MakeNewDictationPropertyFromManageInfo(fsInfo as FileInfo, out newWork);
                                                }
                                                else
                                                {
                                                    MakeNewDocumentPropertyFromManageInfo(fsInfo as FileInfo, out newWork);
                                                }
                                            }
                                            else if (foldersTarget == FoldersTargetFile.Dictation)
                                            {
                                                if (MakeNewDictationProperty(fsInfo as FileInfo, out newWork, !isDeviceFolder, true))
                                                {
                                                    DictationReference dr = null;
                                                    GetDictationFromPath(newWork.FilePath, out dr, DSSLicenseIDCheck.None);
                                                    FolderReference fr = null;
                                                    FileOperation.Instance.GetFolderReferenceFromPath(out fr, newWork.FolderPath, false);
                                                    SyncNotify syncNotify = new SyncNotify();
                                                    syncNotify.AddToRecognitionQueueRequest(dr, fr);
                                                }
                                            }
                                            else if (foldersTarget == FoldersTargetFile.Log)
                                            {
                                                MakeNewLogProperty(fsInfo as FileInfo, out newWork);
                                                if (newWork != null)  // ファイル名が不正の場合は、ここに来る
                                                {
                                                    lock (targetFolder.workItemSync)
                                                    {
                                                        if (!targetFolder.WorkItems.ContainsKey(newWork.GetHashKey()))
                                                        {
                                                            targetFolder.WorkItems.Add(newWork.GetHashKey(), newWork);
                                                        }
                                                    }
                                                }
                                                continue;
                                            }
                                            else
                                            {
                                                MakeNewDocumentProperty(fsInfo as FileInfo, out newWork, !isDeviceFolder);
                                            }
                                            if (newWork != null)  // ファイル名が不正の場合は、ここに来る
                                            {
                                                if (!isDeviceFolder)
                                                {
                                                    if (newWork.JobNumber == 0)
                                                    {
                                                        //// ジョブ番号と製造番号は原稿しか持たない
                                                        FileOperationUtilities.SetNewJobNumber(newWork, true, true);
                                                    }
                                                    CheckManageFileDiff(newWork);
                                                }
                                                lock (targetFolder.workItemSync)
                                                {
                                                    if (!targetFolder.WorkItems.ContainsKey(newWork.GetHashKey()))
                                                    {
                                                        targetFolder.WorkItems.Add(newWork.GetHashKey(), newWork);
                                                    }
                                                }

                                                if (newWork.InstructionCommentName != null && 0 < newWork.InstructionCommentName.Length)
                                                {
                                                    curRecInstCommentNames.Add(newWork.InstructionCommentName.ToUpper());
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception Exp)
                                {
                                    Logging.Error(CLASSNAME, "LoadAllWorkItems", string.Empty, Exp);
                                }
                            }
                        }

                        if (ResultCode.Cancel == ret)
                        {
                            break;
                        }

                        CheckOverdueDictation(targetFolder);

                    }
                }
            }

            return ret;
        }

        private ResultCode CheckManageFileDiff(WorkItemProperties workItem)
        {
            if (null == workItem)
            {
                return ResultCode.PARA_ERROR;
            }
            try
            {
                bool isChangeManageFile = false;

                // 指示コメント付きか否か
                string instCommentFilePath = FileOperationUtilities.GetInstructionCommentFileName(workItem.FilePath);

                string instCommentName = Path.GetFileName(instCommentFilePath);
                if (!File.Exists(instCommentFilePath))
                {
                    instCommentName = string.Empty;
                }

                if (instCommentName != workItem.InstructionCommentName)
                {
                    workItem.InstructionCommentName = instCommentName;
                    isChangeManageFile = true;
                }

                // 暗号化されているか否か
                bool isEncrypted = DssCryptMulti.IsEncrypted(workItem.FilePath, false);

                if (isEncrypted != workItem.IsEncrypted)
                {
                    workItem.IsEncrypted = isEncrypted;
                    isChangeManageFile = true;
                }

                bool isLockedNow = false;
                bool isReadOnly = false;
                // Lock状態を取得
                using (DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(workItem.FilePath, false))
                {
                    if (null == headerControl)
                    {
                        Logging.Error(CLASSNAME, "CheckManageFileDiff", "HeaderControl取得失敗");
                    }
                    else
                    {
                        try
                        {
                            isLockedNow = (headerControl.AttributeFlag == DssAttributeFlag.LockForOtherUser);
                        }
                        catch (Exception exp)
                        {
                            Logging.Error(CLASSNAME, "CheckManageFileDiff", "AttributeFlag取得失敗", exp);
                        }
                    }
                }
                // ファイルの読み取り専用か否か
                FileInfo fi = new FileInfo(workItem.FilePath);
                if (null == fi)
                {
                    Logging.Error(CLASSNAME, "CheckManageFileDiff", "FileInfo取得失敗");
                }
                else
                {
                    try
                    {
                        isReadOnly = fi.IsReadOnly;
                    }
                    catch (Exception exp)
                    {
                        Logging.Error(CLASSNAME, "CheckManageFileDiff", "IsReadOnly取得失敗", exp);
                    }
                }

                if (isReadOnly && !isLockedNow)
                {
                    // NASからはReadOnlyクリアできない場合はローカルファイルも含めてLockがかからなくなる。す
                    using (DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(workItem.FilePath, false))
                    {
                        if (null == headerControl)
                        {
                            Logging.Error(CLASSNAME, "CheckManageFileDiff", "HeaderControl取得失敗");
                        }
                        else
                        {
                            // Lockする前にReadonly属性を消しておくとLockする前にNASに書き込んでしまう。
                            FileOperationUtilities.RemoveReadOnlyAttribute(workItem.FilePath);

                            try
                            {
                                headerControl.AttributeFlag = DssAttributeFlag.LockForOtherUser;
                            }
                            catch (Exception exp)
                            {
                                Logging.Error(CLASSNAME, "CheckManageFileDiff", "AttributeFlag設定失敗", exp);
                            }

                            // ロックした後でReadOnlyになっていることを確認
                            FileOperationUtilities.AddReadOnlyAttribute(workItem.FilePath);
                        }
                    }
                }
                else if (!isReadOnly && isLockedNow)
                {
                    using (DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(workItem.FilePath, false))
                    {
                        if (null == headerControl)
                        {
                            Logging.Error(CLASSNAME, "CheckManageFileDiff", "HeaderControl取得失敗");
                        }
                        else
                        {
                            try
                            {
                                headerControl.AttributeFlag = DssAttributeFlag.Nomal;
                            }
                            catch (Exception exp)
                            {
                                Logging.Error(CLASSNAME, "CheckManageFileDiff", "AttributeFlag設定失敗", exp);
                            }
                        }
                    }
                }

                if (workItem.IsLocked != isReadOnly)
                {
                    workItem.IsLocked = isReadOnly;
                    isChangeManageFile = true;
                }

                if (isChangeManageFile)
                {
                    DictationXMLLib.DictationXML dictationXML = new DictationXMLLib.DictationXML(workItem.FilePath);
                    dictationXML.Lock();
                    if (dictationXML.LoadFromManageFile())
                    {
                        dictationXML.IsEncrypted = workItem.IsEncrypted;
                        dictationXML.InstructionCommentName = workItem.InstructionCommentName;
                        dictationXML.IsLocked = workItem.IsLocked;
                        dictationXML.ValidateDictationXML("CheckManageFileDiff");
                        dictationXML.Save(workItem);
                    }
                    dictationXML.Unlock();
                }
            }
            catch (Exception exp)
            {
                Logging.Error(CLASSNAME, "CheckManageFileDiff", string.Empty, exp);
            }

            return ResultCode.SUCCESS;
        }

        #region E-Mail/FTP関係
#if true //FTP
        #region 送信ファイル群
        /// <summary>
        /// E-MailとFTPの送信ファイル群を取得する
        /// </summary>
        /// <param name="method">送信方法(E-Mail/FTP)</param>
        /// <param name="sendItems">送信ファイルリスト</param>
        /// <returns>処理結果</returns>
        internal ResultCode GetSendItems(SendReceiveMethod method, out List<SendItem> sendItems)
        {
            return this.GetSendItems(method, out sendItems, ItemParam.ITEM_ALL, false);
        }
        /// <summary>
        /// E-MailとFTPの送信ファイル群を取得する
        /// </summary>
        /// <param name="method">送信方法(E-Mail/FTP)</param>
        /// <param name="sendItems">送信ファイルリスト</param>
        /// <param name="getItemParams">送信情報に含める情報</param>
        /// <returns>処理結果</returns>
        internal ResultCode GetSendItems(SendReceiveMethod method, out List<SendItem> sendItems, ItemParam getItemParams, bool isTmDictation = false)
        {
            logEmailFTP.Info(CLASSNAME, "GetSendItems", INFO_METHOD_START);

            // フォルダ生成
            FolderReference DictationEMailFolderReference = null;
            List<DictationReference> DictationEMailList = new List<DictationReference>();

            FolderReference DocumentEMailFolderReference = null;
            List<DocumentReference> DocumentEMailList = new List<DocumentReference>();

            List<SendItem> sendItemList = new List<SendItem>();

            if (ModuleType.TranscriptionModule == this.MyModuleType)
            {
                // タイピストはメールとして送られてきた原稿をためておくリスト
                if (SendReceiveMethod.EMail == method)
                {
                    FileOperation.Instance.GetFolder(out DocumentEMailFolderReference, FolderType.DocumentEMail);
                }
                else if (SendReceiveMethod.FTP == method)
                {
                    FileOperation.Instance.GetFolder(out DocumentEMailFolderReference, FolderType.DocumentFTP);
                }
                FileOperation.Instance.GetAllDocuments(DocumentEMailFolderReference, null, out DocumentEMailList);
            }
            else
            {
                DocumentEMailList = null;
            }

            // 指示者が送信する口述リスト
            if (SendReceiveMethod.EMail == method)
            {
                FileOperation.Instance.GetFolder(out DictationEMailFolderReference, FolderType.DictationEmail);
            }
            else if (SendReceiveMethod.FTP == method)
            {
                FileOperation.Instance.GetFolder(out DictationEMailFolderReference, FolderType.DictationFTP);
            }

            FileOperation.Instance.GetAllDictations(DictationEMailFolderReference, null, out DictationEMailList);

            // 口述
            if ((getItemParams & ItemParam.ITEM_DICTATION) != 0)
            {
                // 録音令にかけられないファイルは除去する
                List<DictationReference> drList = new List<DictationReference>();
                if (isTmDictation)
                {
                    foreach (DictationReference dr in DictationEMailList)
                    {
                        if (!dr.IsAdaptationData)
                        {
                            drList.Add(dr);
                        }
                    }
                }
                else
                {
                    drList = DictationEMailList;
                }

                // 口述の送信リストを生成し返却する
                GetDictationListForSendItems(method, drList, sendItemList);
            }

            // 文書
            if ((getItemParams & ItemParam.ITEM_DOCUMENT) != 0)
            {
                // 文書の送信リストを生成し返却する
                GetDocumentListForSendItems(method, DocumentEMailList, sendItemList);
            }

            sendItems = sendItemList;


            logEmailFTP.Info(CLASSNAME, "GetSendItems", INFO_METHOD_END);

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// 口述リストから送信リストを作成し返却する
        /// </summary>
        /// <param name="method">メール送信/FTP送信</param>
        /// <param name="dictationList">口述リスト</param>
        /// <param name="sendItemList">送信リスト</param>
        /// <returns>処理結果</returns>
        internal ResultCode GetDictationListForSendItems(SendReceiveMethod method, List<DictationReference> dictationList, List<SendItem> sendItemList)
        {
            logEmailFTP.Info(CLASSNAME, "GetDictationListForSendItems", INFO_METHOD_START);
            bool useExistsSendItem = false;

            if (dictationList != null)
            {
                SendItem tmpItem = null;

                foreach (DictationReference dr in dictationList)
                {
                    Delivery sendTargetInfo = dr.SendReservationInfo;
                    if (sendTargetInfo == null)
                    {
                        logEmailFTP.Error(CLASSNAME, "GetDictationListForSendItems", "SendReservationInfo is null.");
                        continue;
                    }

                    useExistsSendItem = false;
                    if (method == SendReceiveMethod.EMail)
                    {
                        if (sendTargetInfo.EMail != null)
                        {
                            SendItemsSet tmpItemSet = new SendItemsSet();
                            tmpItemSet.SendItem = dr.FilePath;
                            tmpItemSet.ManagementFile = DictationXMLLib.DictationXML.GetManagementFileName(dr.FilePath);
                            int lastIndex = -1;
                            lastIndex = tmpItemSet.SendItem.LastIndexOf((char)0x005C);
                            tmpItemSet.InstructionComment = tmpItemSet.SendItem.Substring(0, lastIndex + 1) + dr.InstructionCommentName;
                            try
                            {
                                if (File.Exists(dr.VRWorkDoc))
                                {
                                    tmpItemSet.VoiceRecognizedDocument = dr.VRWorkDoc;
                                }
                                else
                                {
                                    logEmailFTP.Warn(CLASSNAME, "GetDictationListForSendItems", "音声認識されていないか、リンクドキュメント存在しない");
                                }
                            }
                            catch (Exception ex)
                            {
                                logEmailFTP.Error(CLASSNAME, "GetDictationListForSendItems", ex.Message, ex);
                            }

                            tmpItemSet.IsAdaptationData = dr.IsAdaptationData;

                            if (sendItemList.Count > 0)
                            {
                                for (int i = 0; i < sendItemList.Count; i++)
                                {
                                    // 既存のリストに送信文書がある
                                    if (sendItemList[i].SendTargetInfo.EMail.Profile == sendTargetInfo.EMail.Profile
                                    && sendItemList[i].SendTargetInfo.EMail.Guid == sendTargetInfo.EMail.Guid)
                                    {
                                        sendItemList[i].SendItems.Add(tmpItemSet);
                                        useExistsSendItem = true;
                                        break;
                                    }
                                }
                            }
                            if (!useExistsSendItem)
                            {
                                tmpItem = new SendItem();
                                tmpItem.SendItems = new List<SendItemsSet>();
                                tmpItem.SendItems.Add(tmpItemSet);
                                tmpItem.SendTargetInfo = sendTargetInfo;
                                sendItemList.Add(tmpItem);
                            }
                        }
                    }
                    else if (method == SendReceiveMethod.FTP)
                    {
                        if (sendTargetInfo.FTP != null)
                        {
                            SendItemsSet tmpItemSet = new SendItemsSet();
                            tmpItemSet.SendItem = dr.FilePath;
                            tmpItemSet.ManagementFile = DictationXMLLib.DictationXML.GetManagementFileName(dr.FilePath);
                            int lastIndex = -1;
                            lastIndex = tmpItemSet.SendItem.LastIndexOf((char)0x005C);
                            tmpItemSet.InstructionComment = tmpItemSet.SendItem.Substring(0, lastIndex + 1) + dr.InstructionCommentName;
                            try
                            {
                                if (File.Exists(dr.VRWorkDoc))
                                {
                                    tmpItemSet.VoiceRecognizedDocument = dr.VRWorkDoc;
                                }
                                else
                                {
                                    logEmailFTP.Warn(CLASSNAME, "GetDictationListForSendItems", "音声認識されていないか、リンクドキュメント存在しない");
                                }
                            }
                            catch (Exception ex)
                            {
                                logEmailFTP.Error(CLASSNAME, "GetDictationListForSendItems", ex.Message, ex);
                            }
                            tmpItemSet.IsAdaptationData = dr.IsAdaptationData;

                            if (sendItemList.Count > 0)
                            {
                                for (int i = 0; i < sendItemList.Count; i++)
                                {
                                    // 既存のリストに送信文書がある
                                    if (sendItemList[i].SendTargetInfo.FTP.Profile == sendTargetInfo.FTP.Profile
                                    && sendItemList[i].SendTargetInfo.FTP.ProfileID == sendTargetInfo.FTP.ProfileID)
                                    {
                                        sendItemList[i].SendItems.Add(tmpItemSet);
                                        useExistsSendItem = true;
                                        break;
                                    }
                                }
                            }
                            if (!useExistsSendItem)
                            {
                                tmpItem = new SendItem();
                                tmpItem.SendItems = new List<SendItemsSet>();
                                tmpItem.SendItems.Add(tmpItemSet);
                                tmpItem.SendTargetInfo = sendTargetInfo;
                                sendItemList.Add(tmpItem);
                            }
                        }
                    }
                }
            }

            logEmailFTP.Info(CLASSNAME, "GetDictationListForSendItems", INFO_METHOD_END);

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// 文書リストから送信リストを作成し返却する
        /// </summary>
        /// <param name="method">メール送信/FTP送信</param>
        /// <param name="documentList">文書リスト</param>
        /// <param name="sendItemList">送信リスト</param>
        /// <returns>処理結果</returns>
        internal ResultCode GetDocumentListForSendItems(SendReceiveMethod method, List<DocumentReference> documentList, List<SendItem> sendItemList)
        {
            logEmailFTP.Info(CLASSNAME, "GetDocumentListForSendItems", INFO_METHOD_START);

            bool useExistsSendItem = false;

            if (documentList != null)
            {
                SendItem tmpItem = null;

                foreach (DocumentReference dr in documentList)
                {
                    Delivery sendTargetInfo = dr.SendReservationInfo;
                    if (sendTargetInfo == null)
                    {
                        logEmailFTP.Error(CLASSNAME, "GetDocumentListForSendItems", "SendReservationInfo is null.");
                        continue;
                    }

                    useExistsSendItem = false;
                    if (method == SendReceiveMethod.EMail)
                    {
                        if (sendTargetInfo.EMail != null)
                        {
                            SendItemsSet tmpItemSet = new SendItemsSet();
                            tmpItemSet.SendItem = dr.FilePath;
                            tmpItemSet.ManagementFile = DictationXMLLib.DictationXML.GetManagementFileName(dr.FilePath);
                            tmpItemSet.InstructionComment = dr.InstructionCommentName;

                            if (sendItemList.Count > 0)
                            {
                                for (int i = 0; i < sendItemList.Count; i++)
                                {
                                    // 既存のリストに送信文書がある
                                    if (sendItemList[i].SendTargetInfo.EMail.Profile == sendTargetInfo.EMail.Profile
                                    && sendItemList[i].SendTargetInfo.EMail.Guid == sendTargetInfo.EMail.Guid)
                                    {
                                        sendItemList[i].SendItems.Add(tmpItemSet);
                                        useExistsSendItem = true;
                                        break;
                                    }
                                }
                            }
                            if (!useExistsSendItem)
                            {
                                tmpItem = new SendItem();
                                tmpItem.SendItems = new List<SendItemsSet>();
                                tmpItem.SendItems.Add(tmpItemSet);
                                tmpItem.SendTargetInfo = sendTargetInfo;
                                sendItemList.Add(tmpItem);
                            }
                        }
                    }
                    else if (method == SendReceiveMethod.FTP)
                    {
                        if (sendTargetInfo.FTP != null)
                        {
                            SendItemsSet tmpItemSet = new SendItemsSet();
                            tmpItemSet.SendItem = dr.FilePath;
                            tmpItemSet.ManagementFile = DictationXMLLib.DictationXML.GetManagementFileName(dr.FilePath);
                            tmpItemSet.InstructionComment = dr.InstructionCommentName;

                            if (sendItemList.Count > 0)
                            {
                                for (int i = 0; i < sendItemList.Count; i++)
                                {
                                    // 既存のリストに送信文書がある
                                    if (sendItemList[i].SendTargetInfo.FTP.Profile == sendTargetInfo.FTP.Profile
                                    && sendItemList[i].SendTargetInfo.FTP.ProfileID == sendTargetInfo.FTP.ProfileID)
                                    {
                                        sendItemList[i].SendItems.Add(tmpItemSet);
                                        useExistsSendItem = true;
                                        break;
                                    }
                                }
                            }
                            if (!useExistsSendItem)
                            {
                                tmpItem = new SendItem();
                                tmpItem.SendItems = new List<SendItemsSet>();
                                tmpItem.SendItems.Add(tmpItemSet);
                                tmpItem.SendTargetInfo = sendTargetInfo;
                                sendItemList.Add(tmpItem);
                            }
                        }
                    }
                }
            }

            logEmailFTP.Info(CLASSNAME, "GetDocumentListForSendItems", INFO_METHOD_END);

            return ResultCode.SUCCESS;
        }
        #endregion // 送信ファイル群

        #region 送信処理後保存
        /// <summary>
        /// E-MailとFTPの送信ファイルのその後処理を行う
        /// </summary>
        /// <param name="method">送信方法(E-Mail/FTP)</param>
        /// <param name="sentItems">送信済みはE-Mail/FTP送信完了データリスト</param>
        /// <returns>処理結果</returns>
        internal ResultCode SaveSentItem(SendReceiveMethod method, List<SentItemSet> sentItems)
        {
            ResultCode ret = ResultCode.Failure;

            logEmailFTP.Info(CLASSNAME, "SaveSentItem", INFO_METHOD_START);

            // フォルダ生成
            FolderReference sendItemFolderReference = null;

            FolderReference DocumentSendItemFolderReference = null;
            List<DocumentReference> DocumentSendItemList = new List<DocumentReference>();

            FolderReference DictationSendItemFolderReference = null;
            List<DictationReference> DictationSendItemList = new List<DictationReference>();

            DictationLib.WorkItemProperties itemProperties = null;

            // 文書
            if (ModuleType.TranscriptionModule == this.MyModuleType)
            {
                if (SendReceiveMethod.EMail == method)
                {
                    FileOperation.Instance.GetFolder(out DocumentSendItemFolderReference, FolderType.DocumentEMail);
                }
                else if (SendReceiveMethod.FTP == method)
                {
                    FileOperation.Instance.GetFolder(out DocumentSendItemFolderReference, FolderType.DocumentFTP);
                }
                FileOperation.Instance.GetAllDocuments(DocumentSendItemFolderReference, null, out DocumentSendItemList);
            }
            else
            {
                DocumentSendItemList = null;
            }

            // 口述
            if (SendReceiveMethod.EMail == method)
            {
                FileOperation.Instance.GetFolder(out DictationSendItemFolderReference, FolderType.DictationEmail);
            }
            else if (SendReceiveMethod.FTP == method)
            {
                FileOperation.Instance.GetFolder(out DictationSendItemFolderReference, FolderType.DictationFTP);
            }

            FileOperation.Instance.GetAllDictations(DictationSendItemFolderReference, null, out DictationSendItemList);

            foreach (SentItemSet sentItem in sentItems)
            {
                bool isExist = false;
                if (DocumentSendItemList != null)
                {
                    foreach (DocumentReference doc in DocumentSendItemList)
                    {
                        if (doc.FilePath == sentItem.SentItem.SendItem)
                        {
                            isExist = true;
                            sendItemFolderReference = DocumentSendItemFolderReference;
                            break;
                        }
                    }
                }
                if (DictationSendItemList != null)
                {
                    foreach (DictationReference dic in DictationSendItemList)
                    {
                        if (dic.FilePath == sentItem.SentItem.SendItem)
                        {
                            isExist = true;
                            sendItemFolderReference = DictationSendItemFolderReference;
                            break;
                        }
                    }
                }
                if (sentItem.sentResult)
                {
                    if (isExist)
                    {
                        Folder srcFolder = GetFolder(sendItemFolderReference.IDString);
                        if (srcFolder == null || srcFolder.WorkItems == null)
                        {
                            ret = ResultCode.WorkItemLoadFail;
                            break;
                        }

                        srcFolder.SuspendWatch();

                        itemProperties = null;
                        itemProperties = GetWorkItemPropertiesFromCache(srcFolder, sentItem.SentItem.SendItem);

                        if (itemProperties.IsAdaptationData)
                        {
                            // 適応データはAdaptationForwardedフォルダにログを保存してから削除する
                            Folder adapForwardFolder = FileOperation.Instance.Processor.GetFolderFromType(FolderType.AdaptationForwarded);
                            if (adapForwardFolder == null || string.IsNullOrEmpty(adapForwardFolder.TargetPath))
                            {
                                logEmailFTP.Error(CLASSNAME, "SaveSentItem", "AdaptationForwardedフォルダが取得できなかった");
                            }
                            else
                            {
                                // ログ保存
                                LogXML log = new LogXML();
                                if (!log.SaveForEmailFtp(adapForwardFolder.TargetPath, itemProperties))
                                {
                                    logEmailFTP.Error(CLASSNAME, "SaveSentItem", "AdaptationForwardedにログを保存できなかった");
                                }
                            }

                            try
                            {
                                FileOperationUtilities.DeleteItemFileSet(itemProperties);
                                srcFolder.DeleteItem(itemProperties, Folder.EventType.Innner);
                            }
                            catch (Exception ex)
                            {
                                logEmailFTP.Error(CLASSNAME, "SaveSentItem", ex.Message);
                            }
                        }
                        else
                        {
                            #region 口述
                            Folder dstFolder = null;
                            FolderReference dstFolderReference = null;

                            if (MyModuleType == ModuleType.ControlModule)
                            {
                                // 録音端末はSENT・ITEMフォルダに移動
                                dstFolder = GetFolderFromType(FolderType.SentItem);
                                FileOperation.Instance.GetFolder(out dstFolderReference, FolderType.SentItem);
                            }
                            else if (MyModuleType == ModuleType.TranscriptionModule)
                            {
                                // タイピストはFORWARDEDフォルダに移動
                                if (sendItemFolderReference.FolderType == FolderType.DictationEmail
                                    || sendItemFolderReference.FolderType == FolderType.DictationFTP)
                                {
                                    dstFolder = GetFolderFromType(FolderType.Forwarded);
                                    FileOperation.Instance.GetFolder(out dstFolderReference, FolderType.Forwarded);
                                }
                                else
                                {    // 文書原稿の場合は送信済みに
                                    dstFolder = GetFolderFromType(FolderType.SentItem);
                                    FileOperation.Instance.GetFolder(out dstFolderReference, FolderType.SentItem);
                                }
                            }
                            if (dstFolder != null)
                            {
                                dstFolder.SuspendWatch();

                                string newName = string.Empty;

                                // ターゲットパスだけ準備しておく
                                StringBuilder outputPathBuilder = new StringBuilder(dstFolder.TargetPath);
                                outputPathBuilder.Append(Path.DirectorySeparatorChar);
                                outputPathBuilder.Append(Path.GetFileName(sentItem.SentItem.SendItem));
                                // ファイルのコピー準備(移動処理用)
                                GetSequentialName(out newName, outputPathBuilder.ToString());
                                WorkItemProperties desItem = null;
                                WorkItemProperties srcItem = null;
                                FileCopyAutoConvert fileCopy
                                    = new FileCopyAutoConvert(
                                        new FolderReference(
                                            dstFolder.TargetPath,
                                            dstFolder.MyFolderType
                                        ),
                                        itemProperties
                                    );

                                // ファイルのコピー
                                if (itemProperties.ReplyEncryption != null)
                                {
                                    // 暗号化解除
                                    fileCopy.DecryptPassword = itemProperties.ReplyEncryption.Password;
                                    GetSequentialName(out newName, fileCopy.OutputPath.ToString());
                                    fileCopy.NewName = Path.GetFileName(newName);
                                    fileCopy.AutoRename = true;
                                }
                                else
                                {
                                    fileCopy.NewName = Path.GetFileName(newName);
                                }
                                if (fileCopy.Execute(false, out desItem, out srcItem) == ResultCode.SUCCESS && itemProperties != null)
                                {
                                    // 文書リンク先を変更
                                    bool ret2;
                                    UpdateLinkedItemTargetFile(itemProperties, newName, out ret2);

                                    DictationLib.WorkItemProperties dstWorkProp = null;
                                    lock (dstFolder.workItemSync)
                                    {
                                        // manageファイルの更新
                                        DictationXML dictationXML = new DictationXML(newName);
                                        dictationXML.Lock();
                                        if (dictationXML.LoadFromManageFile())
                                        {
                                            if (dstFolder.MyFolderType == FolderType.Forwarded)
                                            {
                                                dictationXML.ForwardDate = System.DateTime.Now;
                                            }

                                            // 送信情報取得
                                            Delivery dev = dictationXML.SendReservationInfo;
                                            if (dev == null)
                                            {
                                                dev = new Delivery();
                                                if (method == SendReceiveMethod.FTP)
                                                {
                                                    dev.FTP = new FTPData();
                                                }
                                                else
                                                {  // メール
                                                    dev.EMail = new EMailData();
                                                }
                                            }
                                            dictationXML.SendReservationInfo = null;
                                            dev.DelivDate = System.DateTime.Now;
                                            dictationXML.LastSentInfo = dev;
                                            // 編集履歴
                                            EditJobHistory jobHistory = new EditJobHistory();
                                            jobHistory.Editor = new UserInfo(
                                                System.Environment.MachineName,
                                                System.Environment.UserName
                                            );

                                            jobHistory.Kind =
                                                (dstFolder.MyFolderType == FolderType.Forwarded)
                                                    ? EditJobHistory.JobKind.Tranferred
                                                    : EditJobHistory.JobKind.Sended;
                                            jobHistory.Category = EditJobHistory.HistoryKind.Other;
                                            jobHistory.EditDate = dev.DelivDate;
                                            jobHistory.AdditionalValue = dev;

                                            Queue<EditJobHistory> jobHistoryQueue = dictationXML.EditHistory;
                                            if (jobHistoryQueue == null)
                                            {
                                                jobHistoryQueue = new Queue<EditJobHistory>();
                                            }
                                            jobHistoryQueue.Enqueue(jobHistory);
                                            dictationXML.EditHistory = jobHistoryQueue;

                                            dictationXML.ValidateDictationXML("SaveSentItem");
                                            if (dictationXML.Save())
                                            {
                                                dictationXML.LoadFromManageFile(out dstWorkProp);
                                            }
                                        }
                                        dictationXML.Unlock();
                                    }

                                    if (srcFolder != null)
                                    {
                                        // 取得済み送信後データ移動元から削除
                                        lock (srcFolder.workItemSync)
                                        {
                                            srcFolder.DeleteItem(itemProperties, Folder.EventType.Innner);
                                        }
                                    }

                                    if (dstWorkProp != null)
                                    {
                                        // 送信後ファイルパスの登録
                                        dstFolder.AddItem(dstWorkProp, Folder.EventType.Innner);
                                    }

                                    // ステイタス変更
                                    FileOperationUtilities.ChangeDictationProcessStatus(
                                        dstWorkProp,
                                        DictationProcess.Transcription,
                                        DictationStatus.Finished,
                                        false,
                                        true
                                    );

                                    // 送信後ファイルを移動した旨をログに残す
                                    if (dstFolder.MyFolderType == FolderType.Forwarded)
                                    {
                                        FileOperation.Instance.Processor.OperationLog.ItemTransferred(
                                            itemProperties,
                                            dstWorkProp != null ? dstWorkProp.SendReservationInfo : null
                                        );

                                        FileOperation.Instance.Processor.OperationLog.ItemMoved(
                                            itemProperties,
                                            srcFolder,
                                            dstFolder
                                        );
                                    }
                                    else
                                    {
                                        FileOperation.Instance.Processor.OperationLog.ItemSent(
                                            itemProperties,
                                            dstWorkProp != null ? dstWorkProp.LastSentInfo : null
                                        );

                                        FileOperation.Instance.Processor.OperationLog.ItemMoved(
                                            itemProperties,
                                            srcFolder,
                                            dstFolder
                                        );
                                    }
                                }
                                dstFolder.ResumeWatch();
                            }
                            else
                            {
                                ret = ResultCode.NoExist;
                            }
                            #endregion
                        }

                        if (srcFolder != null)
                        {
                            srcFolder.ResumeWatch();
                        }

                        SyncNotify syncNotify = new SyncNotify();
                        syncNotify.ChangedItemNotice();

                        if (ResultCode.Failure == ret)
                        {
                            // 何も処理がされなかった
                            ret = ResultCode.SUCCESS;
                        }
                    }
                }
                else if (sendItemFolderReference != null)
                {
                    // 取得済み送信後データ移動元から送信エラーステータス変更
                    itemProperties = GetWorkItemPropertiesFromCache(
                        GetFolder(sendItemFolderReference.IDString),
                        sentItem.SentItem.SendItem
                    );
                    FileOperationUtilities.ChangeDictationProcessStatus(
                        itemProperties,
                        DictationProcess.Transcription,
                        DictationStatus.TYPIST_SENDERROR, // 状態は送信エラー
                        true,
                        true
                    );

                    if (ResultCode.Failure == ret)
                    {
                        // 何も処理がされなかった
                        ret = ResultCode.SUCCESS;
                    }
                }
            }

            logEmailFTP.Info(CLASSNAME, "SaveSentItem", INFO_METHOD_END);

            return ret;
        }
        #endregion
#endif // FTP
#endregion
        #endregion
    }
}
