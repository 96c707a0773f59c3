/*
 * Maps folder kinds between the FolderType enum and the numeric folder types of the option store,
 * and answers questions about the watched folders held in myPCFolderRoot. The option store uses
 * different numeric tables for the dictation and transcription modules, so most conversions and
 * classifications first branch on the module type. The watched Folder objects are shared state
 * keyed by target path and guarded by PCFolderRootSync. GetFolders hands out a snapshot array that
 * the lookup methods iterate, and SetManagedFolder and RemoveManagedFolder add and remove entries.
 * Static helpers turn option-store folder lists into lookup tables and can prune entries that
 * cannot be keyed, while the extension setters push supported extensions both to the option store
 * and onto the in-memory folders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DSS.DictationLib;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.UtilityLib;
using OptionManagement;
using ResultBaseCode = DSS.ResultCode;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// フォルダ管理クラス。
    ///  Mac等拡張するにあたり参照ディレクトリを格納していたOptionManagementが
    ///  Windows依存だったがために、マルチプラットフォーム管理はこのクラスで担う
    /// </summary>
    internal partial class FileOperationProcessor
    {
        // 音声認識済みフォルダ(ディクテーション端末)
        private const uint WF_FOLDER_TYPE_RECOGNITION_FINISHED_P = 23u;

        // 音声認識済みフォルダ(文字起こし端末)
        private const uint WF_FOLDER_TYPE_RECOGNITION_FINISHED_T = 129u;

        // extentionListには"tif"の様に引数にセットされるためトリミング処理を行っていない
        internal bool SetSupportDictationExt(List<string> extentionList)
        {
            // Builds the value for strAdditionalFormat from the input extensions that are not in
            // DEFAULT_SUPPORT_EXT. Each one is uppercased, its leading dots are removed, and the
            // results are joined with ";". For example ["abc", "xyz"], if neither is a default,
            // gives "ABC;XYZ", and an empty list gives an empty string.
            string strExt = string.Empty;
            for (int i = 0; i < extentionList.Count; i++)
            {
                string ext = extentionList[i].ToUpper();
                // The lookup uses the uppercased value before the dot is trimmed, so it matches
                // DEFAULT_SUPPORT_EXT only when that array writes its entries in the same form as
                // the input.
                if (Array.IndexOf(DEFAULT_SUPPORT_EXT, ext) < 0)
                {
                    // The separator goes in before every entry except the first, so the result
                    // never ends with ";".
                    if (strExt != string.Empty)
                    {
                        strExt += ";";
                    }
                    strExt += ext.TrimStart(new char[] { '.' });
                }
            }
            // The user settings are read, one field is changed, and the whole object is written
            // back, so the other fields of UsrOtherSettings keep their stored values.
            UsrOtherSettings primary = null;
            MyOptionmanager.GetUsrOtherSettings(out primary);
            primary.strAdditionalFormat = strExt;
            MyOptionmanager.SetUsrOtherSettings(primary);
            // Every Dictation-target folder receives this one ArrayList instance. It holds the
            // full input list, defaults included, not only the additional extensions stored above.
            ArrayList list = new ArrayList(extentionList);
            // GetFolders takes PCFolderRootSync again while it is already held here, which works
            // because a C# lock is re-entrant on the same thread.
            lock (PCFolderRootSync)
            {
                Folder[] folders = GetFolders();
                foreach (Folder item in folders)
                {
                    if (item.TargetType == FoldersTargetFile.Dictation)
                    {
                        item.Extentions = list;
                    }
                }
            }

            // Only the transcription module also registers the extensions in the received-document
            // list of the workflow receive settings.
            if (MyModuleType == ModuleType.TranscriptionModule)
            {
                CfgWfReceive cfgWfReceive = null;
                MyOptionmanager.GetCfgWfReceive(out cfgWfReceive);
                // A missing receive config or list is the only path that returns false. The user
                // settings and folder extensions changed above stay changed.
                if (cfgWfReceive == null || cfgWfReceive.cntReceivedDocumentExtensionList == null)
                {
                    Logging.Error(CLASSNAME, "SetSupportDictationExt", "cfgWfReceiveの取得に失敗");
                    return false;
                }
                var currentExt = cfgWfReceive.cntReceivedDocumentExtensionList;
                // The names already in the received-document list, plus the literal "WMAMP3", form
                // the skip list. Contains is case-sensitive, so an existing name stored in
                // lowercase does not block its uppercase form.
                var uiExtensionList = new List<string>();
                foreach (CfgWfExtension item in currentExt)
                {
                    uiExtensionList.Add(item.strName);
                }
                uiExtensionList.Add("WMAMP3");

                // The new list starts as a copy of the existing entries, so their order and
                // uiEnable flags are kept and new entries are appended after them.
                var extList = new ArrayList(currentExt);
                foreach (string item in new List<string>(extentionList))
                {
                    // Input is normalised the same way as for strAdditionalFormat, uppercased with
                    // leading dots removed, so ".tif" and "tif" both become "TIF".
                    var upper = item.ToUpper().TrimStart(new char[] { '.' });

                    // 変えないものは除く
                    // 明示されているもの（wav mp3はFactoryで変えない指示がある）、 DRAは除く
                    if (upper.StartsWith("$")
                        || string.Compare(upper, "DRA", true) == 0
                        || uiExtensionList.Contains(upper)
                    )
                    {
                        // Skips entries that start with "$", that equal "DRA" in any case, or that
                        // are already listed. For example ["$ABC", "dra", "tif"] with an empty
                        // existing list adds only TIF.
                        continue;
                    }

                    // Every appended entry is created enabled.
                    var ext = new CfgWfExtension();
                    ext.strName = upper;
                    ext.uiEnable = 1;
                    extList.Add(ext);
                }
                cfgWfReceive.cntReceivedDocumentExtensionList = extList;
                // A failed save is only logged, and the method still returns true.
                if (MyOptionmanager.SetCfgWfReceive(cfgWfReceive) != Return.SUCCESS)
                {
                    Logging.Error(CLASSNAME, "SetSupportDictationExt", "cfgWfReceiveの保存に失敗");
                }
            }

            return true;
        }

        /// <summary>
        /// 文字起こし可能なファイル拡張子情報を更新する。
        /// OptionSettings処理時に呼ばれる想定。
        /// </summary>
        /// <returns></returns>
        internal bool UpdateSupportDocumentExt()
        {
            // GetSupportExtensions fills extsArray with the document-target extensions. That same
            // ArrayList instance is then shared by every Document-target folder.
            ArrayList extsArray = new ArrayList();
            this.GetSupportExtensions(FoldersTargetFile.Document, out extsArray);

            lock (this.PCFolderRootSync)
            {
                Folder[] folders = this.GetFolders();
                foreach (Folder item in folders)
                {
                    if (item.TargetType == FoldersTargetFile.Document)
                    {
                        item.Extentions = extsArray;
                    }
                }
            }
            // Only the dictation module rebuilds the received-document extension list. If
            // GetCfgWfReceive yields null, nothing is saved and the method still returns true.
            if (this.MyModuleType == ModuleType.DictationModule)
            {
                CfgWfReceive cfgWfReceive = null;
                this.MyOptionmanager.GetCfgWfReceive(out cfgWfReceive);
                if (cfgWfReceive != null)
                {
                    var uiExtensionList = new List<string>();
                    // Normalises the supported extensions. Entries shorter than two characters, or
                    // starting with ".$", are dropped. The rest lose dots at both ends and are
                    // uppercased, so ".doc" becomes "DOC".
                    foreach (string item in extsArray)
                    {
                        if (item.Length < 2)
                        {
                            continue;
                        }
                        if (item.Substring(0, 2) == ".$")
                        {
                            continue;   // .$ＸＹＺは除く
                        }
                        uiExtensionList.Add(item.Trim(new char[] { '.' }).ToUpper());
                    }

                    // Keeps each stored entry whose uppercased name is still supported, in stored
                    // order and with its own uiEnable value, and drops the others. Each match is
                    // removed from uiExtensionList, so a name stored twice is kept only once.
                    var extList = new ArrayList();
                    foreach (CfgWfExtension item in cfgWfReceive.cntReceivedDocumentExtensionList)
                    {
                        var upper = item.strName.ToUpper();
                        if (uiExtensionList.Contains(upper))
                        {
                            uiExtensionList.Remove(upper);
                            extList.Add(item);
                        }
                    }
                    // Names still left in uiExtensionList had no stored entry and are appended
                    // enabled. Example: supported [".DOC", ".$ABC", ".TXT"] and stored [DOC
                    // disabled, RTF] give [DOC disabled, TXT enabled].
                    foreach (string item in uiExtensionList)
                    {
                        CfgWfExtension ext = new CfgWfExtension();
                        ext.uiEnable = 1;
                        ext.strName = item;
                        extList.Add(ext);
                    }
                    cfgWfReceive.cntReceivedDocumentExtensionList = extList;
                    // The result of SetCfgWfReceive is not checked, so the method reports true
                    // whether or not the save worked.
                    this.MyOptionmanager.SetCfgWfReceive(cfgWfReceive);
                }
            }
            return true;
        }

        #region フォルダリソース

        #region フォルダ種別,フォルダ器
        /// <summary>
        /// 仮想フォルダ(実環境上の存在しないフォルダ)であるかを判定する
        /// </summary>
        /// <param name="folderType">フォルダ種別</param>
        /// <returns>仮想フォルダであれば True</returns>
        /// <remarks>
        /// WF連携固定型フォルダならTrue、カスタムフォルダタイプならFalse
        /// </remarks>
        internal static bool IsVirtualFolder(uint folderType)
        {
            // Any value at or above OPTIONMNG_FOLDER_TYPE_CUSTOM is a custom folder and is never
            // virtual, so this range check comes before the fixed-type switch.
            if (OPTIONMNG_FOLDER_TYPE_CUSTOM <= folderType) return false; // カスタムフォルダ

            // The switch lists both the _P and the _T constants, so this static overload can
            // answer without knowing the module type.
            switch (folderType)
            {
                case OptConst.WF_FOLDER_TYPE_DICTATION_TRAY_P:          // ディクテーション未処理フォルダ     
                case OptConst.WF_FOLDER_TYPE_DOWNLOAD_TRAY_P:           // ダウンロードフォルダ(ディクテーション)   
                case OptConst.WF_FOLDER_TYPE_DICTATION_OUTBOX_P:        // 送信待ち/処理待ち（ディクテーション端末）フォルダ
                case OptConst.WF_FOLDER_TYPE_DOCUMENT_TRAY_P:           // 文書データ未処理フォルダ
                case OptConst.WF_FOLDER_TYPE_RECOGNITION_P:             // 音声認識フォルダ
                case OptConst.WF_FOLDER_TYPE_RECOGNITION_EXEC_P:        // 音声認識中フォルダ
                case WF_FOLDER_TYPE_RECOGNITION_FINISHED_P:             // 音声認識済みフォルダ

                case OptConst.WF_FOLDER_TYPE_DICTATION_TRAY_T:          // ディクテーション未処理フォルダ
                case OptConst.WF_FOLDER_TYPE_DOWNLOAD_TRAY_T:           // ダウンロードフォルダ(ディクテーション)
                case OptConst.WF_FOLDER_TYPE_TRANSCRIPTIONIST_TRAY_T:   // 文字起こし未処理フォルダ
                case OptConst.WF_FOLDER_TYPE_DOCUMENT_TRAY_T:           // 文書データ未処理フォルダ
                case OptConst.WF_FOLDER_TYPE_DICTATION_OUTBOX_T:        // 送信待ち/処理待ち（文字起こし端末）フォルダ
                case OptConst.WF_FOLDER_TYPE_DOCUMENT_OUTBOX_T:         // 送信待ち（文書データ）フォルダ
                case OptConst.WF_FOLDER_TYPE_RECOGNITION_T:             // 音声認識フォルダ
                case OptConst.WF_FOLDER_TYPE_RECOGNITION_EXEC_T:        // 音声認識中フォルダ
                case WF_FOLDER_TYPE_RECOGNITION_FINISHED_T:             // 音声認識済みフォルダ
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// The enum overload first converts through ConvertFolderTypes, which depends on the module
        /// type. A FolderType with no mapping for the current module becomes
        /// OPTIONMNG_FOLDER_TYPE_INVALID and is judged by that value.
        /// </summary>
        internal bool IsVirtualFolder(FolderType folderType) { return IsVirtualFolder(ConvertFolderTypes(folderType)); }

        /// <summary>
        /// 渡されたフォルダがDocumentに関するフォルダであるかを判定する。
        /// </summary>
        /// <param name="folder">対象のフォルダ</param>
        /// <returns></returns>
        internal bool IsDocumentFolder(Folder folder)
        {
            // The fixed document folder types are answered from the enum alone, without asking the
            // folder design.
            if (folder.MyFolderType == FolderType.DocumentTray) return true;
            if (folder.MyFolderType == FolderType.DocumentOutBox) return true;
            if (folder.MyFolderType == FolderType.DocumentEMail) return true;
            if (folder.MyFolderType == FolderType.DocumentFTP) return true;
            if (folder.MyFolderType == FolderType.MyDocument) return true;

            // Only custom folders and subfolders need resolving. Any other fixed type that is not
            // one of the five document kinds is false here.
            if (folder.MyFolderType != FolderType.CustomFolder && folder.MyFolderType != FolderType.SubFolder) return false;

            // Custom folders and subfolders are classified by the base folder type that the folder
            // design reports for their target path.
            return this.IsDocumentFolder(folder.TargetPath);

        }

        /// <summary>
        /// 渡されたフォルダパスがDocumentに関するフォルダであるかを判定する。
        /// </summary>
        /// <param name="folderPath">対象のフォルダパス</param>
        /// <returns></returns>
        internal bool IsDocumentFolder(string folderPath)
        {
            // A null path is never a document folder. Other paths are resolved through the folder
            // design to a base option type and then to a FolderType, and only the five document
            // kinds return true.
            if (folderPath == null) return false;

            uint folderType = this.folderDesignFacade.GetBaseFolderType(folderPath, false);
            FolderType ffFolderType = this.folderDesignFacade.GetInnerFolderType(folderType);
            switch (ffFolderType)
            {
                case FolderType.DocumentTray:
                case FolderType.DocumentOutBox:
                case FolderType.DocumentEMail:
                case FolderType.DocumentFTP:
                case FolderType.MyDocument:
                    return true;
            }

            return false;
        }


        /// <summary>
        /// 渡されたフォルダが文字起こしで使用する「Trayフォルダ」か否かを判定する
        /// </summary>
        /// <param name="folder">判定するフォルダ</param>
        /// <returns>判定結果</returns>
        internal bool IsTranscriptionTrayFolder(Folder folder)
        {
            // A null folder is never a tray.
            if (folder == null) return false;

            FolderType folderType = folder.MyFolderType;
            // A subfolder takes the type of its parent, so subfolders of a tray also count as
            // trays. If no parent is found, the type stays SubFolder and the result is false.
            if (folderType == FolderType.SubFolder)
            {
                Folder parent = FileOperationUtilities.GetSubfoldersParent(folder, true);
                if (parent != null)
                    folderType = parent.MyFolderType;
            }

            bool bIsTrayFolder = false;
            // Only the listed kinds return true. Every other type, including CustomFolder and
            // Unknown, leaves the flag false.
            switch (folderType)
            {
                case FolderType.DictationTray:              // ディクテーション未処理フォルダ
                case FolderType.DownloadTray:               // ダウンロードフォルダ(ディクテーション)
                case FolderType.TranscriptionistTray:       // 文字起こし未処理フォルダ
                case FolderType.DocumentTray:               // 文書データ未処理フォルダ
                case FolderType.SpeechRecognition:          // 音声認識フォルダ
                case FolderType.SpeechRecognitionQueue:     // 音声認識中フォルダ
                case FolderType.SpeechRecognitionFinished:  // 音声認識済みフォルダ
                case FolderType.DictationInbox:             // 転送フォルダ
                    bIsTrayFolder = true;
                    break;
            }

            return bIsTrayFolder;
        }

        /// <summary>
        /// フォルダの切り替え(フォルダマッピングの切り替え)が可能かどうかを判定する
        /// </summary>
        /// <param name="folderType"></param>
        /// <returns></returns>
        private bool IsPathChangeableFolder(FolderType folderType)
        {
            // Folders that are not virtual, custom ones included, can always be remapped. Among
            // virtual folders only DownloadTray, DictationOutBox and DocumentOutBox can.
            bool isPathChangeableFolder = false;
            // This call goes through the module-dependent conversion, so the same FolderType can
            // be judged differently in the dictation and transcription modules.
            if (this.IsVirtualFolder(folderType))
            {
                switch (folderType)
                {
                    case FolderType.DownloadTray:				// ダウンロードフォルダ(ディクテーション)
                    case FolderType.DictationOutBox:			// 送信待ち/処理待ち（ディクテーション端末）フォルダ
                    case FolderType.DocumentOutBox:         // 送信待ち（文書データ）フォルダ
                        isPathChangeableFolder = true;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                isPathChangeableFolder = true;
            }
            return isPathChangeableFolder;
        }

        /// <summary>
        /// FolderTypes系の値を OptionsManager参照型で取得
        /// ※ カスタムタイプの場合 特殊な値を返します
        /// </summary>
        internal uint ConvertFolderTypes(FolderType targetFolderType)
        {
            // PCRoot maps to the same option value in every module, so it is checked before the
            // module branch.
            if (targetFolderType == FolderType.PCRoot) { return OptConst.WF_FOLDER_TYPE_PCROOT; }

            // OptionsManagerのフォルダタイプはもちろんディクテーション用がメイン
            if (MyModuleType == ModuleType.DictationModule)
            {

                // Dictation-module table. RecordingTray appears only here. DictationInbox,
                // Forwarded, TranscriptionistTray, DocumentOutBox, DocumentEMail, DocumentFTP and
                // AdaptationForwarded have no case here and fall through to
                // OPTIONMNG_FOLDER_TYPE_INVALID.
                switch (targetFolderType)
                {
                    case FolderType.DictationTray: return OptConst.WF_FOLDER_TYPE_DICTATION_TRAY_P;
                    case FolderType.DownloadTray: return OptConst.WF_FOLDER_TYPE_DOWNLOAD_TRAY_P;
                    case FolderType.FolderA: return OptConst.WF_FOLDER_TYPE_FOLDER_A_P;
                    case FolderType.FolderB: return OptConst.WF_FOLDER_TYPE_FOLDER_B_P;
                    case FolderType.FolderC: return OptConst.WF_FOLDER_TYPE_FOLDER_C_P;
                    case FolderType.FolderD: return OptConst.WF_FOLDER_TYPE_FOLDER_D_P;
                    case FolderType.FolderE: return OptConst.WF_FOLDER_TYPE_FOLDER_E_P;
                    case FolderType.FolderF: return OptConst.WF_FOLDER_TYPE_FOLDER_F_P;
                    case FolderType.FolderG: return OptConst.WF_FOLDER_TYPE_FOLDER_G_P;
                    case FolderType.RecordingTray: return OptConst.WF_FOLDER_TYPE_RECORDING_TRAY_P;
                    case FolderType.DictationOutBox: return OptConst.WF_FOLDER_TYPE_DICTATION_OUTBOX_P;
                    case FolderType.DictationEmail: return OptConst.WF_FOLDER_TYPE_DICTATION_EMAIL_P;
                    case FolderType.DictationFTP: return OptConst.WF_FOLDER_TYPE_DICTATION_FTP_P;
                    case FolderType.SentItem: return OptConst.WF_FOLDER_TYPE_SENT_ITEM_P;
                    case FolderType.Finished: return OptConst.WF_FOLDER_TYPE_FINISHED_P;
                    case FolderType.Backup: return OptConst.WF_FOLDER_TYPE_BACKUP_P;
                    case FolderType.RecycleBox: return OptConst.WF_FOLDER_TYPE_RECYCLE_BOX_P;
                    case FolderType.DocumentTray: return OptConst.WF_FOLDER_TYPE_DOCUMENT_TRAY_P;
                    case FolderType.MyDocument: return OptConst.WF_FOLDER_TYPE_MY_DOCUMENT_P;
                    case FolderType.SpeechRecognition: return OptConst.WF_FOLDER_TYPE_RECOGNITION_P;
                    case FolderType.SpeechRecognitionQueue: return OptConst.WF_FOLDER_TYPE_RECOGNITION_EXEC_P;
                    case FolderType.SpeechRecognitionFinished: return WF_FOLDER_TYPE_RECOGNITION_FINISHED_P;
                    case FolderType.Adaptation: return OptConst.WF_FOLDER_TYPE_ADAPTATION_P;
                    case FolderType.AdaptationWaitingList: return OptConst.WF_FOLDER_TYPE_ADAPTATION_WAITING_LIST_P;
                }
            }
            else
            {
                // Transcription table, used for every module type other than DictationModule. It
                // must stay the inverse of the matching table in the uint overload below, or a
                // round trip through both conversions changes the folder type.
                switch (targetFolderType)
                {
                    case FolderType.DictationTray: return OptConst.WF_FOLDER_TYPE_DICTATION_TRAY_T;
                    case FolderType.DownloadTray: return OptConst.WF_FOLDER_TYPE_DOWNLOAD_TRAY_T;
                    case FolderType.FolderA: return OptConst.WF_FOLDER_TYPE_FOLDER_A_T;
                    case FolderType.FolderB: return OptConst.WF_FOLDER_TYPE_FOLDER_B_T;
                    case FolderType.FolderC: return OptConst.WF_FOLDER_TYPE_FOLDER_C_T;
                    case FolderType.FolderD: return OptConst.WF_FOLDER_TYPE_FOLDER_D_T;
                    case FolderType.FolderE: return OptConst.WF_FOLDER_TYPE_FOLDER_E_T;
                    case FolderType.FolderF: return OptConst.WF_FOLDER_TYPE_FOLDER_F_T;
                    case FolderType.FolderG: return OptConst.WF_FOLDER_TYPE_FOLDER_G_T;
                    case FolderType.DictationInbox: return OptConst.WF_FOLDER_TYPE_DICTATION_INBOX_T;
                    case FolderType.DictationOutBox: return OptConst.WF_FOLDER_TYPE_DICTATION_OUTBOX_T;
                    case FolderType.DictationEmail: return OptConst.WF_FOLDER_TYPE_DICTATION_EMAIL_T;
                    case FolderType.DictationFTP: return OptConst.WF_FOLDER_TYPE_DICTATION_FTP_T;
                    case FolderType.Forwarded: return OptConst.WF_FOLDER_TYPE_FORWARDED_T;
                    case FolderType.Finished: return OptConst.WF_FOLDER_TYPE_FINISHED_T;
                    case FolderType.Backup: return OptConst.WF_FOLDER_TYPE_BACKUP_T;
                    case FolderType.RecycleBox: return OptConst.WF_FOLDER_TYPE_RECYCLE_BOX_T;
                    case FolderType.TranscriptionistTray: return OptConst.WF_FOLDER_TYPE_TRANSCRIPTIONIST_TRAY_T;
                    case FolderType.DocumentTray: return OptConst.WF_FOLDER_TYPE_DOCUMENT_TRAY_T;
                    case FolderType.MyDocument: return OptConst.WF_FOLDER_TYPE_MY_DOCUMENT_T;
                    case FolderType.DocumentOutBox: return OptConst.WF_FOLDER_TYPE_DOCUMENT_OUTBOX_T;
                    case FolderType.DocumentEMail: return OptConst.WF_FOLDER_TYPE_DOCUMENT_EMAIL_T;
                    case FolderType.DocumentFTP: return OptConst.WF_FOLDER_TYPE_DOCUMENT_FTP_T;
                    case FolderType.SentItem: return OptConst.WF_FOLDER_TYPE_SENT_ITEM_T;
                    case FolderType.SpeechRecognition: return OptConst.WF_FOLDER_TYPE_RECOGNITION_T; //音声認識フォルダ
                    case FolderType.SpeechRecognitionQueue: return OptConst.WF_FOLDER_TYPE_RECOGNITION_EXEC_T; //音声認識中フォルダ
                    case FolderType.SpeechRecognitionFinished: return WF_FOLDER_TYPE_RECOGNITION_FINISHED_T; //音声認識済みフォルダ
                    case FolderType.Adaptation: return OptConst.WF_FOLDER_TYPE_ADAPTATION_T; //辞書登録フォルダ
                    case FolderType.AdaptationWaitingList: return OptConst.WF_FOLDER_TYPE_ADAPTATION_WAITING_LIST_T; //辞書登録背照会
                    case FolderType.AdaptationForwarded: return OptConst.WF_FOLDER_TYPE_ADAPTATION_FORWARDED_T; //辞書登録済みフォルダ
                }
            }
            // Every unmapped type ends here, including CustomFolder, SubFolder and Unknown, so
            // callers get the invalid marker rather than a real option type.
            return OPTIONMNG_FOLDER_TYPE_INVALID;

        }

        /// <summary>
        /// OptionsManagerのフォルダタイプからスキーマ依存しないフォルダ型に変えるのです
        /// </summary>
        internal FolderType ConvertFolderTypes(uint targetFolderType)
        {
            // PCRoot is the same in both modules and is resolved before the custom range and the
            // module tables.
            if (targetFolderType == OptConst.WF_FOLDER_TYPE_PCROOT) { return FolderType.PCRoot; }

            // 可変なカスタムを検証
            if (OPTIONMNG_FOLDER_TYPE_CUSTOM <= targetFolderType)
            {
                // Custom values are resolved by the folder design. While that design has not been
                // built yet, every custom value reads as CustomFolder.
                if (this.folderDesignFacade != null)
                {
                    return this.folderDesignFacade.GetInnerFolderType(targetFolderType);
                }
                else
                {
                    //フォルダ設計情報未生成状態で取る
                    return FolderType.CustomFolder;
                }
            }

            // Dictation table, the inverse of the dictation branch of the enum overload. Values
            // with no case here return Unknown.
            if (MyModuleType == ModuleType.DictationModule)
            {
                switch (targetFolderType)
                {
                    case OptConst.WF_FOLDER_TYPE_DICTATION_TRAY_P: return FolderType.DictationTray;
                    case OptConst.WF_FOLDER_TYPE_DOWNLOAD_TRAY_P: return FolderType.DownloadTray;
                    case OptConst.WF_FOLDER_TYPE_FOLDER_A_P: return FolderType.FolderA;
                    case OptConst.WF_FOLDER_TYPE_FOLDER_B_P: return FolderType.FolderB;
                    case OptConst.WF_FOLDER_TYPE_FOLDER_C_P: return FolderType.FolderC;
                    case OptConst.WF_FOLDER_TYPE_FOLDER_D_P: return FolderType.FolderD;
                    case OptConst.WF_FOLDER_TYPE_FOLDER_E_P: return FolderType.FolderE;
                    case OptConst.WF_FOLDER_TYPE_FOLDER_F_P: return FolderType.FolderF;
                    case OptConst.WF_FOLDER_TYPE_FOLDER_G_P: return FolderType.FolderG;
                    case OptConst.WF_FOLDER_TYPE_RECORDING_TRAY_P: return FolderType.RecordingTray;
                    case OptConst.WF_FOLDER_TYPE_DICTATION_OUTBOX_P: return FolderType.DictationOutBox;
                    case OptConst.WF_FOLDER_TYPE_DICTATION_EMAIL_P: return FolderType.DictationEmail;
                    case OptConst.WF_FOLDER_TYPE_DICTATION_FTP_P: return FolderType.DictationFTP;
                    case OptConst.WF_FOLDER_TYPE_SENT_ITEM_P: return FolderType.SentItem;
                    case OptConst.WF_FOLDER_TYPE_FINISHED_P: return FolderType.Finished;
                    case OptConst.WF_FOLDER_TYPE_BACKUP_P: return FolderType.Backup;
                    case OptConst.WF_FOLDER_TYPE_RECYCLE_BOX_P: return FolderType.RecycleBox;
                    case OptConst.WF_FOLDER_TYPE_DOCUMENT_TRAY_P: return FolderType.DocumentTray;
                    case OptConst.WF_FOLDER_TYPE_MY_DOCUMENT_P: return FolderType.MyDocument;
                    case OptConst.WF_FOLDER_TYPE_RECOGNITION_P: return FolderType.SpeechRecognition; //音声認識フォルダ
                    case OptConst.WF_FOLDER_TYPE_RECOGNITION_EXEC_P: return FolderType.SpeechRecognitionQueue; //音声認識中フォルダ
                    case WF_FOLDER_TYPE_RECOGNITION_FINISHED_P: return FolderType.SpeechRecognitionFinished; //音声認識済みフォルダ
                    case OptConst.WF_FOLDER_TYPE_ADAPTATION_P: return FolderType.Adaptation; //辞書登録フォルダ
                    case OptConst.WF_FOLDER_TYPE_ADAPTATION_WAITING_LIST_P: return FolderType.AdaptationWaitingList; //辞書登録背照会
                }
            }
            else
            {
                // Transcription table, used for every module type other than DictationModule. It
                // mirrors the transcription branch of the enum overload.
                switch (targetFolderType)
                {
                    case OptConst.WF_FOLDER_TYPE_DICTATION_TRAY_T: return FolderType.DictationTray;
                    case OptConst.WF_FOLDER_TYPE_DOWNLOAD_TRAY_T: return FolderType.DownloadTray;
                    case OptConst.WF_FOLDER_TYPE_FOLDER_A_T: return FolderType.FolderA;
                    case OptConst.WF_FOLDER_TYPE_FOLDER_B_T: return FolderType.FolderB;
                    case OptConst.WF_FOLDER_TYPE_FOLDER_C_T: return FolderType.FolderC;
                    case OptConst.WF_FOLDER_TYPE_FOLDER_D_T: return FolderType.FolderD;
                    case OptConst.WF_FOLDER_TYPE_FOLDER_E_T: return FolderType.FolderE;
                    case OptConst.WF_FOLDER_TYPE_FOLDER_F_T: return FolderType.FolderF;
                    case OptConst.WF_FOLDER_TYPE_FOLDER_G_T: return FolderType.FolderG;
                    case OptConst.WF_FOLDER_TYPE_DICTATION_INBOX_T: return FolderType.DictationInbox;
                    case OptConst.WF_FOLDER_TYPE_DICTATION_OUTBOX_T: return FolderType.DictationOutBox;
                    case OptConst.WF_FOLDER_TYPE_DICTATION_EMAIL_T: return FolderType.DictationEmail;
                    case OptConst.WF_FOLDER_TYPE_DICTATION_FTP_T: return FolderType.DictationFTP;
                    case OptConst.WF_FOLDER_TYPE_FORWARDED_T: return FolderType.Forwarded;
                    case OptConst.WF_FOLDER_TYPE_FINISHED_T: return FolderType.Finished;
                    case OptConst.WF_FOLDER_TYPE_BACKUP_T: return FolderType.Backup;
                    case OptConst.WF_FOLDER_TYPE_RECYCLE_BOX_T: return FolderType.RecycleBox;
                    case OptConst.WF_FOLDER_TYPE_TRANSCRIPTIONIST_TRAY_T: return FolderType.TranscriptionistTray;
                    case OptConst.WF_FOLDER_TYPE_DOCUMENT_TRAY_T: return FolderType.DocumentTray;
                    case OptConst.WF_FOLDER_TYPE_MY_DOCUMENT_T: return FolderType.MyDocument;
                    case OptConst.WF_FOLDER_TYPE_DOCUMENT_OUTBOX_T: return FolderType.DocumentOutBox;
                    case OptConst.WF_FOLDER_TYPE_DOCUMENT_EMAIL_T: return FolderType.DocumentEMail;
                    case OptConst.WF_FOLDER_TYPE_DOCUMENT_FTP_T: return FolderType.DocumentFTP;
                    case OptConst.WF_FOLDER_TYPE_SENT_ITEM_T: return FolderType.SentItem;
                    case OptConst.WF_FOLDER_TYPE_RECOGNITION_T: return FolderType.SpeechRecognition; //音声認識フォルダ
                    case OptConst.WF_FOLDER_TYPE_RECOGNITION_EXEC_T: return FolderType.SpeechRecognitionQueue; //音声認識中フォルダ
                    case WF_FOLDER_TYPE_RECOGNITION_FINISHED_T: return FolderType.SpeechRecognitionFinished; //音声認識済みフォルダ
                    case OptConst.WF_FOLDER_TYPE_ADAPTATION_T: return FolderType.Adaptation; //辞書登録フォルダ
                    case OptConst.WF_FOLDER_TYPE_ADAPTATION_WAITING_LIST_T: return FolderType.AdaptationWaitingList; //辞書登録背照会
                    case OptConst.WF_FOLDER_TYPE_ADAPTATION_FORWARDED_T: return FolderType.AdaptationForwarded; //辞書登録済みフォルダ
                }
            }

            return FolderType.Unknown;
        }
        #endregion フォルダ種別,フォルダ器

        #region パスとformatter

        /// <summary>
        /// OptionManagerのパスから実パスを取る
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        internal static string PathFromOption(string path)
        {
            // A null path gives null.
            if (path == null) { return null; }
            // 先にOption Manager から目的のパスに変換を試みる。
            string message = path;
            // The static helper reaches the option manager through
            // FileOperation.Instance.Processor rather than an instance. When Alias2Dir reports
            // failure, the input path is returned unchanged, so the caller always gets a string
            // back.
            if (!FileOperation.Instance.Processor.MyOptionmanager.Alias2Dir(path, out message))
            {
                message = path;
            }
            return message;
        }

        /// <summary>
        /// 実パスからOptionManagerのパスに変換
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        internal static string PathToOption(string path)
        {
            if (path == null) { return null; }
            // 先にOption Manager から目的のパスに変換を試みる。
            string message = path;
            // The reverse direction, through Dir2Alias. When the conversion fails, it falls back
            // to the unchanged input the same way.
            if (!FileOperation.Instance.Processor.MyOptionmanager.Dir2Alias(path, out message))
            {
                message = path;
            }
            return message;
        }


        /// <summary>
        /// OptionManagerのパス文字列のフォルダリストを正規化&値チェック
        /// ※リンク 参照パスの決定化(SetFolderLinkが使うGetIndividualFolderPath)が不定で重複が起きることを防ぐ
        /// </summary>
        internal static void CheckOptionFolderPath(ArrayList cfgFolderList, bool eraseInvalidValue)
        {
            // A null list is left alone and nothing is logged.
            if (cfgFolderList == null) { return; }
            //Processorが検査することじゃない気もするけど…

            ArrayList invalidFolderList = null;
            // The dictionary only detects clashes: Add throws on a key that is already present,
            // and that entry is treated as invalid. The table is discarded when the method
            // returns.
            Dictionary<string, CfgFdFolder> dic = new Dictionary<string, CfgFdFolder>();

            foreach (CfgFdFolder fldFolder in cfgFolderList)
            {
                try
                {
                    string pathKey = "";
                    // Virtual folders have no real path, so they are keyed by their numeric type
                    // as text. Other folders are keyed by their resolved real path. If two entries
                    // resolve to D:\Dict, the first is kept and the second throws on Add. A null
                    // strPath gives a null key, which throws as well.
                    if (IsVirtualFolder(fldFolder.uiType))
                    {
                        uint key = (uint)fldFolder.uiType; // カルチャ依存しない形で取りたい
                        pathKey = key.ToString();
                    }
                    else
                    {
                        pathKey = PathFromOption(fldFolder.strPath);
                    }

                    dic.Add(pathKey, fldFolder);
                }
                catch (Exception e)
                {
                    Logging.Error(CLASSNAME, "CheckOptionFolderPath",
                        string.Empty,
                        e);

                    // Invalid entries are collected rather than removed here, because removing
                    // from cfgFolderList while the foreach enumerates it would throw.
                    if (invalidFolderList == null)
                        invalidFolderList = new ArrayList();
                    invalidFolderList.Add(fldFolder);
                }
            }
            // マップにできなかったものは削除
            if (invalidFolderList != null & eraseInvalidValue)
            {
                // Each invalid entry is found by reference and removed. The break leaves the inner
                // foreach right after Remove, before the changed list is enumerated again. When
                // eraseInvalidValue is false, the list is untouched and clashes are only logged.
                foreach (CfgFdFolder invalidFolder in invalidFolderList)
                {
                    foreach (CfgFdFolder fldFolder in cfgFolderList)
                    {
                        // 排除
                        if (fldFolder == invalidFolder)
                        {
                            cfgFolderList.Remove(fldFolder);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// OptionManagerのパス文字列のフォルダリストをフォルダTypeを元に走査できるようにする
        /// ※ フォルダ設計の名前解決前に呼ばれることが保障されている想定
        /// </summary>
        internal static void MakeOptionFolderSearchTableFromType(ArrayList cfgFolderList, bool eraseInvalidValue, out Dictionary<uint, CfgFdFolder> folderTable)
        {
            ArrayList invalidFolderList = null;
            folderTable = null;
            // A null list leaves folderTable null without logging, unlike the path-keyed variant.
            if (cfgFolderList == null) { return; }

            folderTable = new Dictionary<uint, CfgFdFolder>();
            foreach (CfgFdFolder fldFolder in cfgFolderList)
            {
                try
                {
                    // Keyed by uiType, so a second entry with the same type throws on Add and
                    // becomes invalid, while the first stays in the table.
                    folderTable.Add(fldFolder.uiType, fldFolder);
                }
                catch (Exception e)
                {
                    Logging.Error(CLASSNAME, "MakeOptionFolderSearchTableFromType",
                        string.Empty,
                        e);

                    if (invalidFolderList == null)
                        invalidFolderList = new ArrayList();
                    invalidFolderList.Add(fldFolder);
                }
            }
            // マップにできなかったものは削除
            if (invalidFolderList != null & eraseInvalidValue)
            {
                // Removal by reference, as in CheckOptionFolderPath. When eraseInvalidValue is
                // true, the caller's list then keeps only the first entry of each type.
                foreach (CfgFdFolder invalidFolder in invalidFolderList)
                {
                    foreach (CfgFdFolder fldFolder in cfgFolderList)
                    {
                        // 排除
                        if (fldFolder == invalidFolder)
                        {
                            cfgFolderList.Remove(fldFolder);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// OptionManagerのパス文字列のフォルダリストをパスを元に走査できるようにする
        /// ※ フォルダ設計の名前解決前に呼ばれることが保障されている想定
        /// </summary>
        internal static void MakeOptionFolderSearchTableFromPath(ArrayList cfgFolderList, bool eraseInvalidValue, out Dictionary<string, CfgFdFolder> folderTable)
        {
            ArrayList invalidFolderList = null;
            folderTable = null;
            // A null list is logged as ERR_PARAM, and folderTable stays null.
            if (cfgFolderList == null) {
                Logging.Error(CLASSNAME, "MakeOptionFolderSearchTableFromPath", ((ResultCode)ResultBaseCode.ERR_PARAM).ToString());
                return;
            }

            folderTable = new Dictionary<string, CfgFdFolder>();
            foreach (CfgFdFolder fldFolder in cfgFolderList)
            {
                // Entries without a path are skipped. They are neither put in the table nor
                // removed from the list.
                if (fldFolder.strPath == null || fldFolder.strPath == "") { continue; }
                try
                {
                    // The key is the resolved real path under the default case-sensitive string
                    // comparer, so two paths that differ only in letter case are both kept.
                    string pathKey = PathFromOption(fldFolder.strPath);

                    folderTable.Add(pathKey, fldFolder);
                }
                catch (Exception e)
                {
                    Logging.Error(CLASSNAME, "MakeOptionFolderSearchTableFromPath",
                        string.Empty,
                        e);

                    if (invalidFolderList == null)
                        invalidFolderList = new ArrayList();
                    invalidFolderList.Add(fldFolder);
                }
            }
            // マップにできなかったものは削除
            if (invalidFolderList != null & eraseInvalidValue)
            {
                // Duplicate paths after the first are removed by reference, with the same
                // break-after-Remove pattern as above.
                foreach (CfgFdFolder invalidFolder in invalidFolderList)
                {
                    foreach (CfgFdFolder fldFolder in cfgFolderList)
                    {
                        // 排除
                        if (fldFolder == invalidFolder)
                        {
                            cfgFolderList.Remove(fldFolder);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 文字起こしファイルの種別判定
        /// </summary>
        internal FoldersTargetFile GetFoldersTargetFileType(uint targetType)
        {
            // WF13対応
            // カスタムフォルダは内部タイプに変換して判定
            uint baseFolderType = this.folderDesignFacade.GetBaseFolderType(targetType, false);
            // Together with the base-type lookup above, a custom folder is reduced first to its
            // base option type and then to a FolderType. A custom folder based on a document
            // folder is therefore classified as Document.
            FolderType innerType = this.folderDesignFacade.GetInnerFolderType(baseFolderType);
            return this.GetFoldersTargetFileType(innerType);
        }

        /// <summary>
        /// 文字起こしファイルの種別判定
        /// </summary>
        internal FoldersTargetFile GetFoldersTargetFileType(FolderType folderType)
        {
            // Dictation is the default, so every type not listed below, such as FolderA or Backup,
            // counts as holding dictation files.
            var docFTargets = FoldersTargetFile.Dictation;

            switch (folderType)
            {
                case FolderType.DocumentTray:         //文書データ未処理フォルダ
                case FolderType.MyDocument:           //マイドキュメントフォルダ
                case FolderType.DocumentOutBox:           //送信待ちフォルダ
                case FolderType.DocumentEMail:        //文書送信待ちメールフォルダ
                case FolderType.DocumentFTP:          //文書送信待ちFTPフォルダ
                    docFTargets = FoldersTargetFile.Document;
                    break;
                // SentItem holds documents only in the transcription module. In other modules it
                // keeps the Dictation default.
                case FolderType.SentItem:             //送信済みフォルダ
                    if (this.MyModuleType == ModuleType.TranscriptionModule)
                        docFTargets = FoldersTargetFile.Document;
                    break;
                case FolderType.AdaptationForwarded:  //辞書登録プロファイル送信済みフォルダ
                    docFTargets = FoldersTargetFile.Log;
                    break;
                case FolderType.Unknown:						    //不明
                    docFTargets = FoldersTargetFile.Unknown;
                    break;
            }

            return docFTargets;
        }
        /// <summary>
        /// 文字起こしファイルの種別判定
        /// ※パス型を引数にするのは想定外の値に固まることを防ぐため
        /// </summary>
        internal FoldersTargetFile GetFoldersTargetFileType(string folderPath)
        {
            // GetBaseInnerType resolves the path straight to a FolderType, which then goes through
            // the same switch as the other overloads.
            var folderType = this.folderDesignFacade.GetBaseInnerType(folderPath, false);
            return this.GetFoldersTargetFileType(folderType);
        }

        #endregion とパスとformatter

        #region パス

        #region workItem
        /// <summary>
        /// Finished状態のworkItemが格納すべきFolderを返します。
        /// </summary>
        /// <param name="workItem">対象のworkItem</param>
        /// <param name="dirPath">取得したDirPath</param>
        /// <returns>処理結果</returns>
        internal ResultCode GetFinishedFolder(WorkItemProperties workItem, out string dirPath)
        {
            // The ?. passes a null workItem on as a null folder path, so the null check in the
            // private overload returns ERR_PARAM.
            return this.GetFinishedFolder(workItem, workItem?.FolderPath, out dirPath);
        }
        private ResultCode GetFinishedFolder(WorkItemProperties workItem, string targetSourceFolder, out string dirPath)
        {
            // dirPath starts empty and stays empty on every early return, including those that
            // return SUCCESS_STOP_IN_PROCESS.
            dirPath = string.Empty;
            string methodName = "GetFinishedFolder";
            if (workItem == null)
            {
                Logging.Error(CLASSNAME, methodName, ((ResultCode)ResultBaseCode.ERR_PARAM).ToString());
                return ResultCode.ERR_PARAM;
            }

            // Only a work item in the Finished state has a collection target. Any other state is
            // rejected with ERR_INVALID_DICTATIONSTATUS.
            if (workItem.DictationStatus != DictationStatus.Finished)
            {
                Logging.Error(CLASSNAME, methodName, $"対象のDictatioinステータスがFinishedではない。Status:{workItem.DictationStatus}");
                return ResultCode.ERR_INVALID_DICTATIONSTATUS;
            }

            FolderReference folderRef = null;
            // The folder reference built from the source folder supplies the ownership setting,
            // which decides whether this module handles collection.
            this.CreateFolderReference(out folderRef, targetSourceFolder);
            if (folderRef == null)
            {
                Logging.Error(CLASSNAME, methodName, $"対象のFolderReferenceが生成できなかった。Path:{workItem.FolderPath}");
                return ResultCode.ERR_FAILED_OTHER;
            }

            // A missing Ownership counts as disabled, the same as an explicitly disabled one.
            bool oenershipEnabled = false;
            if (folderRef.Ownership == null)
            {
                Logging.Info(CLASSNAME, methodName, $"Ownership属性なし。Path:{folderRef.TargetPath}");
            }
            else if (folderRef.Ownership.Enabled)
            {
                Logging.Info(CLASSNAME, methodName, $"Ownershipが有効。Path:{folderRef.TargetPath}");
                oenershipEnabled = true;
            }

            // With ownership enabled, the transcription module stops and other modules go on. With
            // it disabled or missing, the check is reversed.
            if (this.myModuleType == ModuleType.TranscriptionModule)
            {
                if (oenershipEnabled == true)
                {
                    // OwnershipがEnableになっている場合は処理しない
                    return ResultCode.SUCCESS_STOP_IN_PROCESS;
                }
            }
            else
            {
                if (oenershipEnabled == false)
                {
                    // OwnershipがDisableになっている場合は処理しない
                    return ResultCode.SUCCESS_STOP_IN_PROCESS;
                }
            }

            // The auto-collection settings are read for the current module: the dictation constant
            // for DictationModule and the transcription constant for any other module.
            uint moduleType = (uint)(this.myModuleType == ModuleType.DictationModule ? OPT_MODULE
                                 .OPT_MODULE_DICTATION : OPT_MODULE.OPT_MODULE_TRANSCRIPTION);
            CfgWfAutoCollection cfgAutoCollection = null;
            this.MyOptionmanager.GetCfgWfAutoCollection(out cfgAutoCollection, moduleType);
            if (cfgAutoCollection == null)
            {
                Logging.Error(CLASSNAME, methodName, "GetCfgWfAutoCollection");
                return ResultCode.ERR_GET_OPTIONSETTING;
            }

            // uiAutomaticCollectionActivateAutomaticCollectionFunction equal to 0 turns collection
            // off. Otherwise uiAutomaticCollectionFunctionValue picks the target: 1 means the
            // Finished folder and 2 means rule-based folders. Any other value sets no path and
            // ends as ERR_GET_OPTIONSETTING.
            if (cfgAutoCollection.uiAutomaticCollectionActivateAutomaticCollectionFunction == 0)
            {
                Logging.Info(CLASSNAME, methodName, "AutoCollectionはOff。");
                return ResultCode.SUCCESS_STOP_IN_PROCESS;
            }
            else if (cfgAutoCollection.uiAutomaticCollectionFunctionValue == 1)
            {
                // The Finished folder is looked up under PCFolderRootSync. If no such folder is
                // managed, dirPath stays empty and the method returns ERR_GET_OPTIONSETTING.
                lock (this.PCFolderRootSync)
                {
                    Folder folder = null;
                    folder = this.GetFolderFromType(FolderType.Finished);
                    dirPath = folder != null ? folder.TargetPath : string.Empty;
                }
                Logging.Info(CLASSNAME, methodName, $"AutoCollectionはFinishedへ移動する設定。Path:{dirPath}");
            }
            else if (cfgAutoCollection.uiAutomaticCollectionFunctionValue == 2)
            {
                if (cfgAutoCollection.cntAutomaticCollectionRuleList == null || cfgAutoCollection.cntAutomaticCollectionRuleList.Count <= 0)
                {
                    Logging.Error(CLASSNAME, methodName, "AutoCollectionのルールが取得できない。");
                    return ResultCode.SUCCESS_STOP_IN_PROCESS;
                }

                // Rules are tried in list order, and the first rule whose CompareTo accepts the
                // work item's author and worktype IDs wins. If none matches, dirPath stays empty
                // and the result is ERR_GET_OPTIONSETTING.
                foreach (CfgWfRule rule in cfgAutoCollection.cntAutomaticCollectionRuleList)
                {
                    if (rule.CompareTo(workItem.AuthorID, workItem.WorkTypeID))
                    {
                        // The rule's strFolder is resolved through the folder design. If that
                        // folder is unknown, the search stops with ERR_GET_OPTIONSETTING instead
                        // of trying later rules.
                        FolderManageInfo selectFolder = folderDesignFacade.GetSelectFolder(rule.strFolder);
                        if (selectFolder == null)
                        {
                            Logging.Error(CLASSNAME, methodName, $"AutoCollectioinのルールで指定されているフォルダ情報が取得できない。Path{rule.strFolder}");
                            return ResultCode.ERR_GET_OPTIONSETTING;
                        }

                        dirPath = selectFolder.FolderPath;
                        break;
                    }
                }
                Logging.Info(CLASSNAME, methodName, $"AutoCollectionは任意フォルダへ移動する設定。Path:{dirPath}");
            }

            // SUCCESS is returned only when dirPath is non-empty, so a resolved folder with an
            // empty path also counts as a settings error.
            return string.IsNullOrEmpty(dirPath) ? ResultCode.ERR_GET_OPTIONSETTING : ResultCode.SUCCESS;
        }
        #endregion workItem

        /// <summary>
        /// 指定フォルダタイプのフォルダパス取得
        /// </summary>
        /// <param name="targetFolderType"></param>
        /// <returns></returns>
        internal string GetFolderPathFromType(FolderType targetFolderType)
        {
            //計算でまかなえる仮想フォルダかどうかの判定 
            if (this.IsVirtualFolder(targetFolderType)) return null;  // 仮想フォルダ

            // カスタムフォルダは内部フォルダ種別変換ができないので除外
            if (targetFolderType == FolderType.CustomFolder || targetFolderType == FolderType.SubFolder)
            {
                // Custom folders and subfolders return null, as virtual types do. Callers must
                // handle null for these types as well as for a type that has no managed folder.
                return null; // カスタムフォルダフォルダ
            }

            // Trayの情報には時に未設定フォルダを含むので、TrayからPathを特定するやり方は排除
            lock (PCFolderRootSync)
            {
                // FolderDescからFolderTypeの一致するものを探す
                foreach (Folder folder in this.GetFolders())
                {
                    // The first folder in the snapshot with the requested type wins. The lock is
                    // entered again inside GetFolders, which is allowed because it is re-entrant.
                    if (folder.MyFolderType == targetFolderType)
                    {
                        return folder.TargetPath;
                    }
                }
            }

            // Reached when no managed folder has the type.
            return null;
        }
        #endregion パス

        #region フォルダ走査

        /// <summary>
        /// 監視フォルダを返します。
        /// </summary>
        /// <returns></returns>
        internal Folder[] GetFolders()
        {
            // The folder values are copied under the lock, so callers can iterate the array while
            // other threads add or remove folders. The array holds references to the same Folder
            // objects. A null root gives an empty array.
            List<Folder> folders = new List<Folder>();

            //用途によって管理オブジェクトを分けられるようにした
            lock (PCFolderRootSync)
            {
                if (this.myPCFolderRoot != null)
                {
                    folders.AddRange(this.myPCFolderRoot.Values);
                }
            }

            return folders.ToArray();
        }

        /// <summary>
        /// 指定された名前が示すフォルダを返します。
        /// </summary>
        /// <param name="idString"></param>
        /// <returns></returns>
        internal Folder GetFolder(string idString)
        {
            Folder folder = null;
            // Lookup is first by exact key, the TargetPath under which SetManagedFolder stored the
            // folder. On a miss it falls back to GetFolderFromPath, which compares normalised,
            // uppercased target and offline paths. A null or empty idString returns null.
            if (!string.IsNullOrEmpty(idString))
            {
                // 検知型
                lock (this.PCFolderRootSync)
                {
                    this.myPCFolderRoot.TryGetValue(idString, out folder);
                }
                if (folder == null)
                {
                    folder = this.GetFolderFromPath(idString);
                }
            }
            return folder;
        }

        /// <summary>
        /// 仮想フォルダも含めて指定のパスから検索する
        /// </summary>
        /// <param name="targetPath">検索するパス</param>
        internal Folder GetFolderFromPath(string targetPath)
        {
            Folder hitFolder = null;

            if (!string.IsNullOrEmpty(targetPath))
            {
                //フォルダパスに"¥"が付加されている場合、削除します。
                string targetPathPlastic = FolderDesignFacade.FolderPathPlastic(targetPath).ToUpper();

                // Both sides are normalised with FolderPathPlastic and uppercased. A folder
                // matches on either its TargetPath or its OfflinePath, and the first match in
                // snapshot order is returned.
                foreach (Folder currentFolder in this.GetFolders())
                {
                    //フォルダパスに"¥"が付加されている場合、削除します。
                    string currentFolderPathPlastic = FolderDesignFacade.FolderPathPlastic(currentFolder.TargetPath).ToUpper();
                    string currentOfflinePathPlastic = FolderDesignFacade.FolderPathPlastic(currentFolder.OfflinePath).ToUpper();

                    if (targetPathPlastic == currentFolderPathPlastic || targetPathPlastic == currentOfflinePathPlastic)
                    {
                        hitFolder = currentFolder;
                        break;
                    }
                }

            }
            return hitFolder;
        }

        /// <summary>
        /// 仮想フォルダも含めてネットワークパスから検索する
        /// </summary>
        internal Folder GetFolderFromUNCPath(string targetPath)
        {
            if (string.IsNullOrEmpty(targetPath)) { return null; }

            Folder hitFolder = null;
            try
            {
                // The target path, and each folder's target and offline paths, all go through
                // GetUNCPath, so a mapped-drive path and its UNC form compare equal. The
                // comparison ignores case.
                string filePathFromUNC = this.GetUNCPath(targetPath);

                foreach (Folder currentFolder in this.GetFolders())
                {
                    string targetFolderPathFromUNC = this.GetUNCPath(currentFolder.TargetPath);
                    string targetOfflinePathFromUNC = this.GetUNCPath(currentFolder.OfflinePath);

                    if (string.Compare(filePathFromUNC, targetFolderPathFromUNC, true) == 0 || string.Compare(filePathFromUNC, targetOfflinePathFromUNC, true) == 0)
                    {
                        hitFolder = currentFolder;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // hitFolder is set only right before the loop breaks, so any exception here ends
                // the search and null is returned after logging.
                Logging.Error(CLASSNAME, "GetFolderFromUNCPath", ((ResultCode)ResultBaseCode.ERR_PARAM).ToString());
            }

            return hitFolder;
        }

        //
        // DLLImport で Win32API へアクセスし、ネットワークパスからUNCパスへ変換(マップドライブパスからUNCへ変換)します
        // マップドライブパスではない場合、またはネットワークにつないでいなことにより変換できない場合は引数をそのまま返します
        // UNC変換したパスを返します。
        //
        internal string GetUNCPath(string NetworkPath)
        {
            string uncPathString = NetworkPath;
            try
            {
                // Only paths that PathIsNetworkPath accepts are converted. All other paths, and
                // any path whose conversion throws, come back only normalised by
                // FolderPathPlastic.
                if (PathIsNetworkPath(uncPathString) == true)
                {
                    const int cmdLengh = 1024;		// 最大のバッファ。 
                    // The first two characters are taken as the drive, such as "Z:". A path
                    // shorter than that throws, and the exception is caught, leaving the input
                    // unconverted.
                    string _DRIVE = NetworkPath.Substring(0, 2);
                    StringBuilder _UNC = new StringBuilder(cmdLengh);
                    int i = cmdLengh;
                    // The return code of WNetGetConnection is not used; success is judged by
                    // whether the buffer received any text. i starts at the buffer capacity and is
                    // passed by reference.
                    int _APIcmdLt = WNetGetConnection(_DRIVE, _UNC, ref i);
                    if (_UNC.Length != 0)
                    {
                        _UNC.Append(Path.DirectorySeparatorChar);
                        // Dropping the first three characters removes the drive and its separator.
                        // Z:\work\a becomes the share path mapped to Z:, then a separator, then
                        // work\a.
                        _UNC.Append(NetworkPath.Remove(0, 3));
                        uncPathString = _UNC.ToString();
                    }
                }
            }
            catch (Exception)
            {
                Logging.Error(CLASSNAME, "GetFolderFromPath_UNC", ((ResultCode)ResultBaseCode.ERR_PARAM).ToString());
            }

            // Every return path goes through FolderPathPlastic, so the result compares cleanly
            // with other normalised paths.
            uncPathString = FolderDesignFacade.FolderPathPlastic(uncPathString);
            return uncPathString;
        }


        /// <summary>
        /// IDメソッド化するまでの暫定 (絶対やりたくないメソッド)
        /// </summary>
        internal Folder GetFolderFromType(FolderType folderType)
        {
            // Custom folders and subfolders return null without searching.
            if (folderType == FolderType.CustomFolder || folderType == FolderType.SubFolder) { return null; }   // カスタムフォルダフォルダ

            // FolderDescからFolderTypeの一致するものを探す
            foreach (Folder folder in this.GetFolders())
            {
                // The first match in the snapshot order of GetFolders is returned. Locking happens
                // inside GetFolders.
                if (folder.MyFolderType == folderType)
                {
                    return folder;
                }
            }

            return null;
        }

        /// <summary>
        /// 渡されたFolderReferenceもしくはFileNameから、
        /// どの監視フォルダに属するかを返します。
        /// OpenCommandで使用する
        /// </summary>
        /// <param name="folderRef">対象のFolderReference (null不可)</param>
        /// <param name="filePath">対象のFileName (nullOK)、FolderReference.TargetPathがnull or emptyの場合利用されます</param>
        /// <returns>該当するFolder。見つからなければnull</returns>
        internal Folder GetFolderAutoJudge(FolderReference folderRef, string filePath)
        {
            // folderRef may be null only when a non-empty filePath is given. Otherwise the error
            // is logged and null is returned.
            if (folderRef == null)
            {
                if (filePath == null || filePath.Length == 0)
                {
                    Logging.Error(CLASSNAME, "GetFolderAutoJudge", ((ResultCode)ResultBaseCode.ERR_PARAM).ToString());
                    return null;
                }
            }

            Folder folder = null;

            string dirPath = filePath != null ? Path.GetDirectoryName(filePath) : "";

            // The folder reference wins when it carries both a TargetPath and an IDString, and its
            // IDString is looked up through GetFolder. Otherwise the directory of filePath is
            // used, so C:\Dict\a.dss looks up C:\Dict. With neither, null is returned without
            // logging.
            if (folderRef != null && folderRef.TargetPath != null && folderRef.IDString != null)
            {
                folder = this.GetFolder(folderRef.IDString);
            }
            else if (dirPath.Length > 0)
            {
                folder = this.GetFolder(dirPath);
            }
            return folder;
        }
        #endregion フォルダ走査

        #region フォルダ作業

        #region 追加

        /// <summary>
        /// リソースのフォルダを格納
        /// </summary>
        internal ResultCode SetManagedFolder(Folder folder)
        {
            if (folder == null) { return ResultCode.ERR_PARAM; }

            ResultCode ret = ResultCode.SUCCESS;

            lock (this.PCFolderRootSync)
            {
                try
                {
                    // Folders are keyed by TargetPath. A new folder with an existing path replaces
                    // the old entry after the old one's Terminate is called, leaving one live
                    // instance per path.
                    if (this.myPCFolderRoot.ContainsKey(folder.TargetPath))
                    {
                        this.myPCFolderRoot[folder.TargetPath].Terminate();
                    }
                    this.myPCFolderRoot[folder.TargetPath] = folder;
                }
                catch (Exception e)
                {
                    // Exceptions, such as a null TargetPath used as a key, are logged and reported
                    // as ERR_FAILED_OTHER.
                    Logging.Error(CLASSNAME, "SetManagedFolder", string.Empty, e);
                    ret = ResultCode.ERR_FAILED_OTHER;
                }
            }

            return ret;
        }

        /// <summary>
        /// 監視対象フォルダからFolderインスタンスを削除する
        /// メモリ上から除外(フォルダ管理情報からの除外ではない)
        /// </summary>
        /// <param name="folder">監視対象フォルダから除外するFolderインスタンス</param>
        /// <returns ></returns>
        internal ResultCode RemoveManagedFolder(Folder folder)
        {
            if (folder == null) { return ResultCode.ERR_PARAM; }

            ResultCode ret = ResultCode.SUCCESS;

            lock (this.PCFolderRootSync)
            {
                try
                {
                    // A folder that is not in the map is not an error, and the method returns
                    // SUCCESS. The lookup is by TargetPath, so the stored instance with that path
                    // is terminated and removed even if it is a different object from the
                    // argument.
                    if (this.myPCFolderRoot.ContainsKey(folder.TargetPath))
                    {
                        this.myPCFolderRoot[folder.TargetPath].Terminate();//後始末
                        this.myPCFolderRoot.Remove(folder.TargetPath);//削除
                    }
                }
                catch (Exception e)
                {
                    Logging.Error(CLASSNAME, "RemoveManagedFolder", string.Empty, e);
                    ret = ResultCode.ERR_FAILED_OTHER;
                }
            }

            return ret;
        }

        #endregion 追加
        
        /// <summary>
        /// 指定されたフォルダ名が、フォルダ管理情報内に存在するかをチェックする。
        /// 足りない名前解決すっぺ
        /// </summary>
        /// <param name="checkFolderName">チェックしたいフォルダ名 (名前そのもの「xxxx」</param>
        /// <returns>result</returns>
        internal bool ExistsFolderNameInManagementFolder(string checkFolderName)
        { 
            // The check runs against every folder the folder design knows, not only the watched
            // folders in myPCFolderRoot.
            FolderManageInfo[] foldersPara = folderDesignFacade.GetAllFolders();
            return NameAndPathCheck.ExistsFolderNameInManagementFolder(checkFolderName, foldersPara);
        }

        /// <summary>
        /// 指定されたフォルダパス配下に、フォルダ管理対象のフォルダがあるかどうかを判定します
        /// ※ ぶつかっても許容しよう  避けて逃げる…
        /// FolderCreateOperationで用途があるので 勝手な対処は避けましょう
        /// </summary>
        internal bool IsContainedInManagementFolder(string targetPath)
        {
            if (string.IsNullOrEmpty(targetPath))
            {
                return false;
            }

            //フォルダ情報の取得
            FolderManageInfo[] folderManageInfoList = this.folderDesignFacade.GetAllFolders();

            // Only trailing whitespace is trimmed. Both sides are lowercased, so the prefix test
            // ignores case.
            targetPath = targetPath.TrimEnd().ToLower();

            bool ret = false;
            foreach (FolderManageInfo folderManageInfo in folderManageInfoList)
            {
                // フォルダ情報が空ならスルーさせてください(スルーが特殊)
                if (string.IsNullOrEmpty(folderManageInfo.FolderPath)) continue;

                // カスタムフォルダなら除外させてください(除外が一般的)
                if (folderManageInfo.InnerType == FolderType.SubFolder) continue;

                // A hit means targetPath starts with a managed folder path. For example
                // c:\work\dict\new counts as contained in a managed C:\Work\Dict. Entries without
                // a path, and SubFolder entries, are never compared.
                if (targetPath.IndexOf(folderManageInfo.FolderPath.ToLower()) == 0)
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        #endregion フォルダ作業

        #endregion フォルダリソース
    }
}
