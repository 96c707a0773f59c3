/*
 * Resolves registered folders and their option settings into folder references, IDs, display paths
 * and name paths, and prepares automatic FTP or email sending of work items placed in a folder.
 * CreateFolderReference and the path helpers read folder data through folderDesignFacade.
 * GetFolderID also uses the shared myDeviceInfo table, the deviceFolderId counter and
 * noticeFolderHelper for folders on managed devices. The auto-send path runs FolderAutoSendExec,
 * then ChangeSendReservationInfofromFolderAutoSend, then GetSendReservationInfofromFolderAutoSend,
 * then CfgFdFolder2FTPData or CfgFdFolder2EMailData, and then ReservationDictation. The FTP and
 * email resolvers test the connection through TransferOperationExec, may fall back to the
 * alternative profile, and may show selection and confirmation dialogs. ReservationSendOutBox
 * copies one item into an outbox folder while holding PCFolderRootSync and the parent folder's
 * workItemSync.
 */
using DSS.CommonGUILib;

using DSS.DictationLib;

using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using DSS.TransferOperationLib;
using OptionManagement;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;


namespace DSS.FileOperationLib
{
    /// <summary>
    /// ファイル操作用コマンド処理クラス．
    /// </summary>
    partial class FileOperationProcessor
    {
        /// <summary>
        /// branch型、subfolder型、自動送信ボタン用カスタムフォルダ型に対応したフォルダ参照を
        /// オプション情報から設定して生成する。
        /// </summary>
        /// <remarks>
        /// フォルダ参照にはパスを保持する。カスタムフォルダに対応したパスを取り出すのに
        /// 必要な情報もここで取り出してセットしておく。
        /// </remarks>
        /// <param name="folderRef">[out]フォルダの参照</param>
        /// <param name="type">フォルダ型</param>
        /// <returns>生成結果</returns>
        internal ResultCode CreateFolderReference(out FolderReference folderRef, uint type)
        {
            // The out value is cleared and the result is preset to InvalidFolderDesignFacade, so
            // an unknown type or a caught exception returns that code. The result becomes SUCCESS
            // only after every step below has run.
            folderRef = null;
            ResultCode res = ResultCode.InvalidFolderDesignFacade;
            try
            {
                // フォルダ情報を取得
                FolderManageInfo folder = folderDesignFacade.GetFolder(type);
                // GetFolder returns null for a type it does not know. In that case nothing below
                // runs, folderRef stays null and the preset error code is returned.
                if (folder != null)
                {
                    // 仮想フォルダの場合親のパス情報を参照する。
                    if (IsVirtualFolder(folder.FolderType))
                    {
                        // A virtual folder gets an explicit path only when its inner type is
                        // path-changeable. Otherwise the reference is built from the inner type
                        // alone, and FolderReference decides the path.
                        if (IsPathChangeableFolder(folder.InnerType))
                        {
                            folderRef = new FolderReference(folder.FolderPath, folder.InnerType);  // @124 動的なフォルダの場合パスはパラメータから作る
                        }
                        else                                                        // @124 通常のフォルダの場合
                        {
                            // Only the inner type is passed here, so no path from FolderManageInfo
                            // reaches this reference.
                            folderRef = new FolderReference(folder.InnerType);    // フォルダを参照を生成
                        }
                    }
                    else
                    {
                        // A non-virtual folder gets its path, its inner type and its numeric
                        // FolderType, cast to int.
                        folderRef = new FolderReference(folder.FolderPath, folder.InnerType, (int)folder.FolderType);
                    }

                    // オプション情報の取得
                    CfgFdFolder cfgFolder = folder.Folder;
                    // A folder that carries no option block of its own borrows the first option
                    // info registered for the same FolderType. If none exists, cfgFolder is still
                    // null when it is handed to CopyFolderDataFromOption.
                    if (cfgFolder == null)
                    {
                        FolderManageInfo opitionInfo = folderDesignFacade.GetFirstOptionInfo(folder.FolderType);
                        if (opitionInfo != null)
                        {
                            cfgFolder = opitionInfo.Folder;
                        }
                    }

                    // フォルダの自動処理情報を取得
                    CopyFolderDataFromOption(cfgFolder, folderRef);

                    // The name, encryption and ownership values are written after the option copy,
                    // so these values from FolderManageInfo are the ones left on the reference.
                    // AutoEncryption and Ownership are set only when they exist.
                    folderRef.TargetName.NameIs = folder.FolderName;
                    if (folderRef.AutoEncryption != null)
                    {
                        folderRef.AutoEncryption.Enabled = folder.Attribute.Encryption;
                    }
                    if (folderRef.Ownership != null)
                    {
                        folderRef.Ownership.Enabled = folder.Attribute.Ownership;
                    }

                    // オプション自体を持つフォルダの場合のみカスタムフォルダの種別を使う
                    if (folder.Folder != null)
                    {
                        // A custom type number is kept only when it lies in the range from
                        // OPTIONMNG_FOLDER_TYPE_CUSTOM up to, but not including, 10000. For
                        // example, 9999 is kept and 10000 becomes 0. This branch requires
                        // folder.Folder, so a borrowed option block from the fallback above never
                        // sets TypeInXML. cfgFolder equals folder.Folder here.
                        folderRef.TypeInXML = (uint)(cfgFolder.uiType >= OPTIONMNG_FOLDER_TYPE_CUSTOM && cfgFolder.uiType < 10000u ? (int)cfgFolder.uiType : 0);
                    }
                    else
                    {
                        folderRef.TypeInXML = 0;
                    }

                    // If an exception is thrown after folderRef was assigned, the caller gets a
                    // partly filled reference together with a non-success code. For that reason,
                    // the result code is the value to test.
                    res = ResultCode.SUCCESS;   // 正常終了
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, and the result code is the only sign of
                // failure.
                Logging.Error(CLASSNAME, "CreateFolderReference", string.Empty, ex);
            }

            return res;
        }

        /// <summary>
        /// 選択しているフォルダのパスを取得する
        /// </summary>
        /// <param name="folderRef">フォルダの参照</param>
        /// <returns>フォルダのフルパス</returns>
        internal string GetSelectFolderPath(FolderReference folderRef)
        {
            // A missing reference or TargetPath gives an empty string, not null. Otherwise the
            // lookup is handed to the string overload.
            if (folderRef == null || folderRef.TargetPath == null)
            {
                return string.Empty;
            }

            return GetSelectFolderPath(folderRef.TargetPath.PathIs);
        }

        /// <summary>
        /// 選択しているフォルダのパスを取得する
        /// </summary>
        /// <param name="folderPath">フォルダのフルパス</param>
        /// <returns>フォルダのフルパス</returns>
        internal string GetSelectFolderPath(string folderPath)
        {
            // A null or empty path gives an empty string, and so does a path that
            // folderDesignFacade does not know. For a known path, the selected path is whatever
            // the facade derives from its FolderManageInfo.
            if (string.IsNullOrEmpty(folderPath))
            {
                return string.Empty;
            }
            string selectedFolderPath = string.Empty;

            FolderManageInfo folderManageInfo = folderDesignFacade.GetFolder(folderPath);
            if (folderManageInfo != null)
            {
                selectedFolderPath = folderDesignFacade.GetSelectFolderPath(folderManageInfo);
            }

            return selectedFolderPath;
        }

        /// <summary>
        /// フォルダパスからフォルダIDを生成する。
        /// </summary>
        /// <param name="folderPath">フルパスのフォルダ名</param>
        /// <returns>フォルダID</returns>
        internal int GetFolderID(string folderPath)
        {
            // Null gives -1. Zero is returned when a registered folder is neither a CustomFolder
            // nor a SubFolder, and when the drive belongs to no managed device. Callers can
            // therefore tell those cases apart from a real ID.
            if (folderPath == null)
            {
                return -1;
            }

            // For registered folders, the ID is the numeric FolderType, and only custom folders
            // and subfolders get one.
            int folderID = 0;
            FolderManageInfo folderInfo = folderDesignFacade.GetFolder(folderPath);
            if (folderInfo != null)
            {
                // 事前に登録しているフォルダ情報からフォルダIDを特定できる
                if (folderInfo.InnerType == FolderType.CustomFolder || folderInfo.InnerType == FolderType.SubFolder)
                {
                    folderID = (int)folderInfo.FolderType;
                }
            }
            else
            {
                // 自動管理デバイス内のフォルダのIDがあれば使用する

                int managementDeviceID = 0;

                // フォルダパスからデバイスを特定して管理デバイスIDを取得
                string folderdrive = Path2.GetDrivePath(folderPath);
                // Both sides are upper-cased before comparison, so "e:" and "E:" match.
                folderdrive = folderdrive.ToUpper();
                // The first device with a matching drive wins. The inner break leaves only the
                // drive loop, and the check at the bottom leaves the device loop. A device whose
                // managementDeviceID is 0 cannot be told apart from no match.
                foreach (var deviceInfo in myDeviceInfo)
                {
                    for (int i = 0; i < deviceInfo.Value.driveList.Count; i++)
                    {
                        string driveUpper = Path2.GetDrivePath(deviceInfo.Value.driveList[i]).ToUpper();
                        if (folderdrive.CompareTo(driveUpper) == 0)
                        {
                            managementDeviceID = deviceInfo.Value.managementDeviceID;
                            break;
                        }
                    }
                    if (managementDeviceID != 0)
                        break;
                }
                // A path on an unmanaged drive gets ID 0 and is not registered with
                // noticeFolderHelper.
                if (managementDeviceID == 0)
                    return 0;

                // ファイルシステム上のフォルダ位置から、デバイス中のドライブレターに依存せずに、
                // ローカルのファイルシステム上のパスと一致するフォルダはデバイス上でも一致するフォルダだとみなせるので
                // パスの最後の"\フォルダ名"だけのものを見つけたら前にデバイスIDを付けて比較すればよい。
                // 一対一対応にする場合は別ロジックが必要。

                // 最後の符号は取る
                string folderpathtrimlastyen = folderPath;
                // The trailing separator is removed so that the last segment is the folder name
                // and not an empty string. For example, "E:\DSS\Work\" becomes "E:\DSS\Work".
                if (folderpathtrimlastyen[folderpathtrimlastyen.Length - 1] == '\\')
                {
                    folderpathtrimlastyen = folderpathtrimlastyen.Remove(folderpathtrimlastyen.Length - 1);
                }
                // 最後の符号以後を取り出す
                int lastYenIndex = folderpathtrimlastyen.LastIndexOf('\\');
                // The substring keeps the leading separator. With device 3 and "E:\DSS\Work", the
                // key becomes "3\Work", which is stored as "3\work". Any folder with the same last
                // name on the same device therefore maps to the same key, whatever its parent
                // path.
                string folderpathlasttrim = (lastYenIndex >= 0) ? folderpathtrimlastyen.Substring(lastYenIndex) : string.Empty;
                // 比較用
                string appendFolderDevice = managementDeviceID.ToString() + folderpathlasttrim;

                // A known key reuses its stored ID. A new key takes the current deviceFolderId,
                // and the shared counter is then advanced for the next new folder. Keys are
                // lowercased on both lookup and insert, so letter case never creates a second ID.
                if (noticeFolderHelper.IsNofitiedIDString(appendFolderDevice.ToLower(), out folderID) == false)
                {
                    folderID = deviceFolderId++;
                    noticeFolderHelper.AddNotifiedFolderIDs(appendFolderDevice.ToLower(), folderID);
                }
            }

            return folderID;
        }

        /// <summary>
        /// フォルダの状態を取得する。
        /// </summary>
        /// <param name="dictation">音声ファイルの参照</param>
        /// <param name="folderType">フォルダの種類</param>
        /// <param name="isNetwork">ネットワーク上に有るかどうか</param>
        /// <param name="isOnline">BatchServerと接続できているかどうか</param>
        /// <returns>取得結果</returns>
        internal ResultCode GetFolderStatus(DictationReference dictation, out FolderType folderType, out bool isNetwork, out bool isOnline)
        {
            // All three outputs are set before validation. On any non-success result, the caller
            // sees Unknown, not-network and online.
            folderType = FolderType.Unknown; // 参照するフォルダが取得できない
            isNetwork = false;
            isOnline = true;
            if (dictation == null)
            {
                return ResultCode.InvalidArgumentValue;             // 無効な引数値
            }
            // A null dictation gives InvalidArgumentValue. An empty folder path gives
            // InvalidArgumentPath. A path that GetFolder cannot resolve gives NoInformation.
            if (string.IsNullOrEmpty(dictation.FolderPath))
            {
                return ResultCode.InvalidArgumentPath;              // 引数パスが無効
            }

            FolderLib.Folder folder = GetFolder(dictation.FolderPath);
            ResultCode ret = ResultCode.NoInformation; // 情報なし
            if (folder != null)
            {
                folderType = folder.MyFolderType;                   // フォルダ型
                // Network placement is judged from the folder's TargetPath, not from the
                // dictation's own path string.
                isNetwork = FolderLib.Folder.IsNetworkFolder(folder.TargetPath);    // ネットワーク上か
                isOnline = folder.OnlineStatus;                     // オンラインか
                ret = ResultCode.SUCCESS;                           // 正常終了
            }

            return ret;
        }

        /// <summary>
        /// フォルダの属性値が変更されているか確認する
        /// </summary>
        /// <param name="folderPath">フォルダのパス情報</param>
        /// <returns>
        /// 属性値の変更あり : true
        /// 属性値の変更なし : false
        /// </returns>
        internal bool CheckChangeFolderAttribute(string folderPath)
        {
            // An empty path is reported as unchanged without any lookup.
            if (string.IsNullOrEmpty(folderPath))
            {
                return false;
            }

            bool isChanged = false;

            try
            {
                // 変更前の属性情報を取得
                bool preEncryption = false;
                bool preOwnership = false;
                FolderManageInfo folderInfo = folderDesignFacade.GetFolder(folderPath);
                if (folderInfo != null)
                {
                    preEncryption = folderInfo.Attribute.Encryption;
                    preOwnership = folderInfo.Attribute.Ownership;
                }

                // Optionの変更後の設定情報を取得
                folderInfo = folderDesignFacade.GetFolder(folderPath, true);
                if (folderInfo != null)
                {
                    if (folderInfo.Attribute.Encryption != preEncryption ||
                        folderInfo.Attribute.Ownership != preOwnership)
                    {
                        isChanged = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and reported as no change.
                Logging.Error(CLASSNAME, "CheckChangeFolderAttribute", string.Empty, ex);
            }

            return isChanged;
        }

        /// <summary>
        /// フォルダのパスをフォルダ名のパスに変換する。
        /// </summary>
        /// <param name="path">フォルダのパス</param>
        /// <returns>フォルダ名のパス</returns>
        internal string ConvertFolderPathToName(string path)
        {
            // A null path is returned as null and an empty path as empty, without a lookup.
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }

            string nameStr = path;

            try
            {
                // The base folder's path prefix is replaced by its display name. For example, base
                // "C:\Dss\Dict" named "Tray" turns "C:\Dss\Dict\Sub" into "Tray\Sub". If the path
                // is shorter than the base path, Substring throws, and after logging the original
                // path is returned.
                FolderManageInfo folderInfo = folderDesignFacade.GetBaseFolder(path, true);
                if (folderInfo == null)
                {
                    return path;        // 見つからない場合はそのまま返す
                }
                string basePath = folderInfo.FolderPath;
                if (string.IsNullOrEmpty(basePath))
                {
                    return path;        // 見つからない場合はそのまま返す
                }

                nameStr = folderInfo.FolderName + path.Substring(basePath.Length);
            }
            catch (Exception ex)
            {
                Logging.Error(CLASSNAME, "ConvertFolderPathToName", string.Empty, ex);
            }

            return nameStr;
        }

        /// <summary>
        /// パステーブルとフォルダ名のテーブルを生成する。
        /// </summary>
        /// <returns>パステーブルとフォルダ名のテーブル</returns>
        internal Dictionary<string, string> GetFolderPathToNameTable()
        {
            // Builds a lookup from lowercased option path to name path, using the same prefix
            // replacement as ConvertFolderPathToName. Folders with an empty path, no base folder
            // or an empty base path are skipped.
            FolderManageInfo[] folders = folderDesignFacade.GetAllFolders();
            Dictionary<string, string> pathToName = new Dictionary<string, string>();
            foreach (FolderManageInfo folder in folders)
            {
                if (string.IsNullOrEmpty(folder.FolderPath))
                {
                    continue;
                }
                // The option form of the path is converted before use, so both the key and the
                // suffix come from the converted path.
                string path = folderDesignFacade.PathFromOption(folder.FolderPath);
                FolderManageInfo folderInfo = folderDesignFacade.GetBaseFolder(folder.FolderType, true);
                if (folderInfo == null)
                {
                    continue;
                }
                string basePath = folderInfo.FolderPath;
                if (string.IsNullOrEmpty(basePath))
                {
                    continue;
                }

                try
                {
                    string nameStr = folderInfo.FolderName + path.Substring(basePath.Length);
                    // Keys are lowercased, so callers must lowercase their path before lookup. If
                    // two folders produce the same lowercased path, Add throws. That entry is
                    // logged and skipped, and the first entry stays.
                    pathToName.Add(path.ToLower(), nameStr);    // キーは小文字のパスで比較する
                }
                catch (Exception ex)
                {
                    Logging.Error(CLASSNAME, "GetFolderPathToNameTable", string.Empty, ex);
                    continue;
                }
            }

            return pathToName;
        }

        /// <summary>
        /// フルパスからフォルダ名のパスを生成する。
        /// </summary>
        /// <param name="fullPath">フルパス</param>
        /// <param name="virtualPath">フォルダ名のパス</param>
        /// <returns>解析結果</returns>
        internal ResultCode GetVirtualPathFromFullPath(string fullPath, out string virtualPath)
        {
            // A null or empty path leaves virtualPath empty and returns InvalidArgumentPath.
            virtualPath = string.Empty;
            ResultCode ret = ResultCode.InvalidArgumentPath;            // 無効な引数 パスを指定できなかった。
            if (!string.IsNullOrEmpty(fullPath))
            {
                try
                {
                    string virtualStr = string.Empty;
                    // The loop climbs from the file's directory through ParentType and puts each
                    // FolderName plus a separator in front, until a lookup returns null. For
                    // example, a.wav in Sub, whose parent is Tray, whose parent is unregistered,
                    // gives "Tray\Sub\a.wav". The parent chain must end in an unknown type for the
                    // loop to stop.
                    FolderManageInfo folderInfo = folderDesignFacade.GetFolder(Path.GetDirectoryName(fullPath));
                    while (folderInfo != null)
                    {
                        virtualStr = virtualStr.Insert(0, folderInfo.FolderName + Path.DirectorySeparatorChar);
                        folderInfo = folderDesignFacade.GetFolder(folderInfo.ParentType);
                    }

                    // If the directory itself is unregistered, virtualStr is empty, the result is
                    // just the file name and the code is still SUCCESS.
                    virtualPath = Path2.Combine(virtualStr, Path.GetFileName(fullPath));
                    ret = ResultCode.SUCCESS;                               // 正常終了
                }
                catch (Exception ex)
                {
                    Logging.Error(CLASSNAME, "GetVirtualPathFromFullPath", string.Empty, ex);
                }
            }

            return ret;
        }

        /// <summary>
        /// フォルダを移動する際のリフレッシュ用のイベント生成引数を生成する。
        /// </summary>
        /// <param name="args">
        /// new変数を指定する必要あり。
        /// フォルダを移動する際のリフレッシュ用のイベント生成引数</param>
        /// <param name="folder">移動先のフォルダ</param>
        /// <returns>生成結果</returns>
        internal ResultCode SetRefreshFolderEventArgs(ref RefreshFolderEventArgs args, FolderLib.Folder folder)
        {
            // @063 Reduce update DictMenu method.
            if (args == null || folder == null)
            {
                // The method fills fields of the caller's object and never creates a new one, so a
                // null args is rejected together with a null folder.
                return ResultCode.InvalidArgumentValue;
            }

            if (folderDesignFacade == null)
            {
                return ResultCode.InvalidFolderDesignFacade;
            }

            // The result stays InvalidFolderDesignFacade if an exception occurs during the walk or
            // during reference creation.
            ResultCode ret = ResultCode.InvalidFolderDesignFacade;
            try
            {
                string displayPath = string.Empty;
                FolderManageInfo folderInfo = folderDesignFacade.GetFolder(folder.TargetPath);
                // The walk stops at the first DictationTray, DownloadTray or DocumentTray, so the
                // tray's own name is left out. Each level adds a separator and its name in front.
                // With a tray containing A and then B, target B gives "\A\B". A target that is
                // itself a tray gives an empty string.
                while (folderInfo != null)
                {
                    if (folderInfo.InnerType == FolderType.DictationTray ||
                        folderInfo.InnerType == FolderType.DownloadTray ||
                        folderInfo.InnerType == FolderType.DocumentTray)
                    {
                        break;
                    }

                    string delimiter = string.Format("{0}", Path.DirectorySeparatorChar);
                    displayPath = displayPath.Insert(0, delimiter + folderInfo.FolderName);
                    folderInfo = folderDesignFacade.GetFolder(folderInfo.ParentType);
                }
                args.displayName = displayPath;

                // FolderReferenceをFolderから取得する
                CreateFolderReference(out args.folderRef, folder);
                // SUCCESS here only means that no exception was thrown. The result code of the
                // Folder overload of CreateFolderReference is not inspected.
                ret = ResultCode.SUCCESS;
            }
            catch (Exception ex)
            {
                Logging.Error(CLASSNAME, "ConvertFolderPathToName", string.Empty, ex);
            }

            return ret;
        }

        /// <summary>
        /// ＦＴＰダイアログ自動表示判別処理
        /// </summary>
        /// <param name="profile">ＦＴＰプロファイル</param>
        /// <returns>true：表示必要 false：表示不要</returns>
        internal bool IsUploadChkFTP(string profile)
        {
            bool ret = false;
            // Each call runs ConnectFTP again, and nothing is cached here. Only a SUCCESS result
            // yields true.
            ResultCode res = TransferOperationExec.myInstance.ConnectFTP(profile);      // ＦＴＰ接続再確認

            if (res == ResultCode.SUCCESS)
            {
                ret = true;                             // ＦＴＰ接続正常ならば送信ダイアログ表示
            }

            return ret;
        }

        /// <summary>
        /// Ｅメール送信可不可判別処理
        /// </summary>
        /// <param name="profile">Ｅメールプロファイル</param>
        /// <returns></returns>
        internal bool IsSendChkEMail(string profile)
        {
            bool ret = false;
            // This works like IsUploadChkFTP but uses the email Connect. Each call contacts the
            // profile again, and any result other than SUCCESS yields false.
            ResultCode res = TransferOperationExec.myInstance.Connect(profile);     // Ｅメール接続再確認

            if (res == ResultCode.SUCCESS)
            {
                ret = true;                             // Ｅメール接続正常ならば送信ダイアログ表示
            }

            return ret;
        }

        /// <summary>
        /// 送信処理を実行する。
        /// </summary>
        /// <returns>送信開始したかどうか。送信開始したらtrue</returns>
        internal bool SendRequestTransferOperation()
        {
            bool isExec = false;
            // A send in Auto mode is requested. Any result other than SUCCESS is reported as not
            // started.
            if (TransferOperationExec.myInstance.StartTransferOperation(TransferMode.Send, SendReceiveOption.Auto) == ResultCode.SUCCESS)
            {
                isExec = true;
            }
            return isExec;
        }

        /// <summary>
        /// 送信処理を実行する。
        /// </summary>
        /// <returns>送信開始したかどうか。送信開始したらtrue</returns>
        internal bool SendRequestTransferOperationForTmDictation()
        {
            // This differs from SendRequestTransferOperation only in the third argument true
            // passed to StartTransferOperation.
            bool isExec = false;
            // @002:Manually, display error screen.
            if (TransferOperationExec.myInstance.StartTransferOperation(TransferMode.Send, SendReceiveOption.Auto, true) == ResultCode.SUCCESS) // 2014/05/08 add for 代行送信
            {
                isExec = true;
            }
            return isExec;
        }

        /// <summary>
        /// 自動送信設定の有無を返す。
        /// </summary>
        /// <returns>自動送信の設定されているかどうか。自動送信有りならtrue</returns>
        internal bool IsOutBoxAutoSend()
        {
            bool isAutoSend = false;
            CfgMfSendReceive cfgSend = null;
            // Auto send counts as on only when the option read succeeds and both flags are exactly
            // 1. A flag value of 0 or 2, or a failed read, gives false.
            if (((IOptionManager)MyOptionmanager).GetCfgMfSendReceive(out cfgSend) == Return.NORMAL_TERMINATION)
            {
                if (1u == cfgSend.uiSendIntervalAutomaticallySend && 1u == cfgSend.uiSendIntervalSendFunction)
                {
                    isAutoSend = true;
                }
            }
            return isAutoSend;
        }

        /// <summary>
        /// オプションからFTP設定のデータを生成する。
        /// </summary>
        /// <param name="ftpOption">カスタムフォルダからFTPデータを構成した一部のオプション情報</param>
        /// <returns>FTP設定のデータ</returns>
        internal FTPData GetFTPDataFromAutoFTPOption(CfgFdFolderFtp ftpOption)
        {
            FTPData ftpData = null;

            CfgMfFTPProfile optionFtp = null;
            // The folder's uiFTPProfile selects the profile, so ftpOption must not be null. A
            // failed option lookup returns null, which the callers treat as an unusable profile.
            Return opRet = ((IOptionManager)MyOptionmanager).GetCfgMfFTPProfile(ftpOption.uiFTPProfile, out optionFtp);
            if (opRet == Return.NORMAL_TERMINATION)
            {
                ftpData = CfgMfFTPProfile2FTPData(optionFtp.strProfileName, ftpOption, MyOptionmanager);
            }

            return ftpData;
        }

        /// <summary>
        /// オプションからEMail設定のデータを生成する。
        /// </summary>
        /// <param name="mailOption">カスタムフォルダからメールデータを構成した一部のオプション情報</param>
        /// <returns>EMail送信設定のデータ</returns>
        internal EMailData GetEMailDataFromAutoMailOption(CfgFdFolderMail mailOption)
        {
            EMailData mailData = null;

            CfgMfEmailProfile optionMail;
            // The profile is looked up by uiMailProfile, and mailOption must not be null. On a
            // failed lookup, null is returned and the caller falls back or gives up.
            Return opRet = ((IOptionManager)MyOptionmanager).GetCfgMfEmailProfile(mailOption.uiMailProfile, out optionMail);
            if (opRet == Return.NORMAL_TERMINATION)
            {
                mailData = CfgMfEmailProfile2EMailData(optionMail.strProfileName, mailOption);
            }

            return mailData;
        }

        /// <summary>
        /// プロファイル選択ダイアログを表示して選ばれたダイアログのパスを取得する。
        /// </summary>
        /// <param name="strMain">プロファイル1</param>
        /// <param name="strSub">プロファイル2</param>
        /// <returns>選択されたプロファイル。キャンセルの場合はnull</returns>
        internal string ShowSelectProfileDlg(string strMain, string strSub)
        {
            string select = null;
            // Equal strings, including two nulls, are returned without showing a dialog. Otherwise
            // the dialog is shown on top. OK with Main returns strMain, and OK with any other
            // choice returns strSub. Any result other than OK returns null.
            if (strMain == strSub)
            {
                return strMain;     // 同じパスが設定されていたら選択ダイアログは出さずに同じパスを返す
            }

            GeneralSelectDialog dlg = new GeneralSelectDialog();
            dlg.MainRadioButtonText = strMain;
            dlg.SubRadioButtonText = strSub;
            dlg.TopMost = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.SelectButton == GeneralSelectDialog.SelectType.Main)
                {
                    select = strMain;
                }
                else
                {
                    select = strSub;
                }
            }
            else
            {
                select = null;
            }

            return select;
        }

        /// <summary>
        /// 2種類のＦＴＰ設定のプロファイル名を比較して設定を返す。
        /// </summary>
        /// <param name="main">フォルダの自動送信ＦＴＰ設定</param>
        /// <param name="sub">フォルダのＦＴＰ代行送信設定</param>
        /// <returns>パラメータの選ばれた方。キャンセルの場合はnull</returns>
        internal FTPData ShowSelectProfileDlg(FTPData main, FTPData sub)
        {
            FTPData retVal = null;
            // The chosen string is mapped back to its object by comparing profile names, with main
            // checked first. When both profiles have the same name, no dialog appears and main is
            // returned.
            string selected = ShowSelectProfileDlg(main.Profile, sub.Profile);
            if (main.Profile == selected)
            {
                retVal = main;
            }
            else if (sub.Profile == selected)
            {
                retVal = sub;
            }
            return retVal;
        }

        /// <summary>
        /// 2種類のＥメール設定のプロファイル名を比較して設定を返す。
        /// </summary>
        /// <param name="main">フォルダの自動送信Ｅメール設定</param>
        /// <param name="sub">フォルダのＥメール代行送信設定</param>
        /// <returns>パラメータの選ばれた方。キャンセルの場合はnull</returns>
        internal EMailData ShowSelectProfileDlg(EMailData main, EMailData sub)
        {
            EMailData retVal = null;
            // The email variant follows the same mapping as the FTP overload. Equal profile names
            // return main without a dialog, and a cancelled dialog matches neither object.
            string selected = ShowSelectProfileDlg(main.Profile, sub.Profile);
            if (main.Profile == selected)
            {
                retVal = main;
            }
            else if (sub.Profile == selected)
            {
                retVal = sub;
            }
            return retVal;
        }

        /// <summary>
        /// 自動送信確認プロンプト（送信確認ダイアログの代わり）の表示
        /// </summary>
        /// <returns></returns>
        internal bool ShowAutoSendPromptDlg()
        {
            // The question text comes from Glossary and the caption is empty. Only OK returns
            // true. Cancel or closing the box returns false and aborts the auto send.
            string strExplain = Glossary.GetString(2982);
            string strCat = "";
            DialogResult result = MessageBoxOfTopMost.ShowMessageBox(
                strExplain,
                strCat,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question);
            return (DialogResult.OK == result) ? true : false;
        }

        /// <summary>
        /// ＦＴＰの自動設定をＦＴＰデータに移し替える。
        /// </summary>
        /// <param name="ftpProfileName">使用するFTP設定のプロファイル名</param>
        /// <param name="cfgFTP">自動ＦＴＰ設定情報</param>
        /// <param name="objMyOptionManager">arrFTPProfileList解析のため</param>
        /// <returns>ＦＴＰ設定</returns>
        internal static FTPData CfgMfFTPProfile2FTPData(string ftpProfileName, CfgFdFolderFtp cfgFTP, OptionManager objMyOptionManager)
        {
            FTPData data = new FTPData();

            FTPProfileList addressList;
            // The FTPData is built from the arrFTPProfileList of the folder settings, which
            // FileOperationUtilities converts with the help of the option manager.
            FileOperationUtilities.ConvertFTPProfileFromOption(cfgFTP.arrFTPProfileList, out addressList, objMyOptionManager);
            data.Profiles = addressList;

            return data;
        }

        /// <summary>
        /// フォルダの設定情報から自動送信と代行送信を解析してFTP送信に必要な情報をFTPDataに生成する。
        /// </summary>
        /// <param name="cfgFolder">フォルダの設定情報</param>
        /// <returns>自動送信と代行送信を解析してFTP送信に必要な情報</returns>
        internal FTPData CfgFdFolder2FTPData(CfgFdFolder cfgFolder)
        {
            FTPData retVal = null;
            FTPData autoFTP = null;
            FTPData altFTP = null;
            bool isPrompt = false;
            // Without clsAutoFTP, null is returned and the alternative setting is not consulted,
            // even when it is enabled.
            if (cfgFolder.clsAutoFTP != null)
            {
                autoFTP = GetFTPDataFromAutoFTPOption(cfgFolder.clsAutoFTP);
                // The auto profile is used when it can be built and its connection check succeeds.
                // The prompt flag then comes from the auto setting.
                if (autoFTP != null && IsUploadChkFTP(autoFTP.Profile) == true)
                {
                    retVal = autoFTP;                                         // 自動送信
                    // A flag value of exactly 1 requests the confirmation prompt, and any other
                    // value skips it.
                    isPrompt = (1u == cfgFolder.clsAutoFTP.uiFTPPrompt) ? true : false;
                }
                else if (cfgFolder.clsAlternativeAutoFTP != null && 1u == cfgFolder.clsAlternativeAutoFTP.uiEnable)
                {
                    // Alternative
                    altFTP = GetFTPDataFromAutoFTPOption(cfgFolder.clsAlternativeAutoFTP);
                    // The alternative setting is tried only when its uiEnable is 1. If the
                    // alternative connects, it is used with its own prompt flag.
                    if (altFTP != null && IsUploadChkFTP(altFTP.Profile) == true)
                    {
                        retVal = altFTP;                                    // 代行送信
                        isPrompt = (1u == cfgFolder.clsAlternativeAutoFTP.uiFTPPrompt) ? true : false;
                    }
                    else if (autoFTP != null && altFTP != null)
                    {
                        // When neither profile connects but both were built, the user picks one. A
                        // cancelled dialog leaves retVal null.
                        retVal = ShowSelectProfileDlg(autoFTP, altFTP);
                        if (retVal == autoFTP)
                        {
                            isPrompt = (1u == cfgFolder.clsAutoFTP.uiFTPPrompt) ? true : false;
                        }
                        else
                        {
                            isPrompt = (1u == cfgFolder.clsAlternativeAutoFTP.uiFTPPrompt) ? true : false;
                        }
                    }
                }
                else
                {
                    // With no usable alternative, the unchecked auto data is returned as is, which
                    // may be null, and no prompt is shown.
                    retVal = autoFTP;                                         // 自動送信
                }
            }

            // プロンプトが出る場合は処理を中断確認
            if (isPrompt == true && ShowAutoSendPromptDlg() == false)
            {
                // The prompt runs after a profile was chosen, so even a reachable profile is
                // dropped when its prompt flag is 1 and the user declines.
                retVal = null;                                      // ユーザが送信確認画面表示後「キャンセル」ボタンをクリック
            }

            return retVal;
        }

        /// <summary>
        /// 送信先の設定情報をオプションから生成する。
        /// </summary>
        /// <param name="eMailType">送信先の種別</param>
        /// <param name="cfgEMail">送信先のオプション設定</param>
        /// <returns>送信先のアドレス</returns>
        private static EMailAddressList CfgMfEmailProfile2EMailAddress(EMailType eMailType, CfgFdFolderMail cfgEMail)
        {
            // The email type chooses which comma-separated option string is split. An unrecognised
            // type returns an empty list without reading cfgEMail.
            EMailAddressList tmpAddress = new EMailAddressList();
            String addresses;
            switch (eMailType)
            {
                case EMailType.eTo:
                    addresses = cfgEMail.strMailTo;
                    break;
                case EMailType.eCc:
                    addresses = cfgEMail.strMailCc;
                    break;
                case EMailType.eBcc:
                    addresses = cfgEMail.strMailBcc;
                    break;
                default:
                    return tmpAddress;
            }

            tmpAddress.SplitString(',', addresses);
            return tmpAddress;
        }

        /// <summary>
        /// Eメール設定情報をオプションからEメールデータを生成する。
        /// </summary>
        /// <param name="proFileName">送信先のプロファイル名</param>
        /// <param name="cfgEMail">送信先のオプション設定情報</param>
        /// <returns>送信先のオプション情報からメール設定を生成する</returns>
        internal static EMailData CfgMfEmailProfile2EMailData(string proFileName, CfgFdFolderMail cfgEMail)
        {
            // The To, Cc and Bcc lists start empty and are replaced only when the option array has
            // entries, so none of them is null afterwards.
            EMailData data = new EMailData();

            // プロファイル名等の基本情報
            data.Profile = proFileName;
            data.ProfileID = cfgEMail.uiMailProfile;
            data.Subject = cfgEMail.strMailSubject;
            data.Body = cfgEMail.strMailBody;
            data.To = new EMailAddressList();
            data.Cc = new EMailAddressList();
            data.Bcc = new EMailAddressList();

            // To の解析
            if (cfgEMail.arrToList.Count != 0)
            {
                EMailAddressList toList;
                FileOperationUtilities.ConvertEMailAddressFromOption(cfgEMail.arrToList, out toList);
                data.To = toList;
            }
            // Cc の解析
            if (cfgEMail.arrCcList.Count != 0)
            {
                EMailAddressList ccList;
                FileOperationUtilities.ConvertEMailAddressFromOption(cfgEMail.arrCcList, out ccList);
                data.Cc = ccList;
            }
            // Bcc の解析
            if (cfgEMail.arrBccList.Count != 0)
            {
                EMailAddressList bccList;
                FileOperationUtilities.ConvertEMailAddressFromOption(cfgEMail.arrBccList, out bccList);
                data.Bcc = bccList;
            }

            // GUIDを生成（同じメールを複数設定する場合に使用している）
            data.Guid = Guid.NewGuid();
            data.From = cfgEMail.strUser;

            return data;
        }

        /// <summary>
        /// フォルダの設定情報から自動送信と代行送信を解析してメール送信に必要な情報をEMailDataに生成する。
        /// </summary>
        /// <param name="cfgFolder">フォルダの設定情報</param>
        /// <returns>自動送信と代行送信を解析してメール送信に必要な情報</returns>
        internal EMailData CfgFdFolder2EMailData(CfgFdFolder cfgFolder)
        {
            EMailData retVal = null;
            EMailData autoMail = null;
            EMailData altMail = null;
            bool isPrompt = false;
            // This follows the same decision order as CfgFdFolder2FTPData. The auto mail is used
            // if its connection check passes. Otherwise the enabled alternative is tried. If
            // neither connects, the user chooses. With no alternative, the unchecked auto data is
            // returned.
            if (cfgFolder.clsAutoMail != null)
            {
                autoMail = GetEMailDataFromAutoMailOption(cfgFolder.clsAutoMail);
                // The prompt setting uiMailPrompt of the chosen setting decides whether the
                // confirmation box is shown afterwards.
                if (autoMail != null && IsSendChkEMail(autoMail.Profile) == true)
                {
                    retVal = autoMail;                                          // 自動送信
                    isPrompt = (1u == cfgFolder.clsAutoMail.uiMailPrompt) ? true : false;
                }
                else if (cfgFolder.clsAlternativeAutoMail != null && 1u == cfgFolder.clsAlternativeAutoMail.uiEnable)
                {
                    // Alternative
                    altMail = GetEMailDataFromAutoMailOption(cfgFolder.clsAlternativeAutoMail);
                    if (altMail != null && IsSendChkEMail(altMail.Profile) == true)
                    {
                        retVal = altMail;                                       // 代行送信
                        isPrompt = (1u == cfgFolder.clsAlternativeAutoMail.uiMailPrompt) ? true : false;
                    }
                    else if (autoMail != null && altMail != null)
                    {
                        retVal = ShowSelectProfileDlg(autoMail, altMail);
                        if (retVal == autoMail)
                        {
                            isPrompt = (1u == cfgFolder.clsAutoMail.uiMailPrompt) ? true : false;
                        }
                        else
                        {
                            isPrompt = (1u == cfgFolder.clsAlternativeAutoMail.uiMailPrompt) ? true : false;
                        }
                    }
                }
                else
                {
                    retVal = autoMail;                                          // 自動送信
                }
            }

            // プロンプトが出る場合は処理を中断確認
            if (isPrompt == true && ShowAutoSendPromptDlg() == false)
            {
                // When the user declines the confirmation, null is returned, and the caller
                // abandons the reservation.
                retVal = null;                                          // ユーザが送信確認画面表示後「キャンセル」ボタンをクリック
            }

            return retVal;
        }

        /// <summary>
        /// ファイルの自動送信での送信先の種別を取得する。
        /// </summary>
        /// <param name="srcFolderReference">送信元の情報</param>
        /// <returns>
        /// FTP送信する必要があるならFolderType.DictationFTP、
        /// Email送信する必要があるならFolderType.DictationEmail、
        /// 送信の必要がないならFolderType.Unknown
        /// </returns>
        internal FolderType GetFolderAutoSendOutFolderType(FolderReference srcFolderReference)
        {
            FolderType resultFolder = FolderType.Unknown;
            // 現在の設定とFolderReferenceの正当性を変更の有無にかかわらず毎回確認する。
            if (srcFolderReference == null)
            {
                // A null source gives Unknown, meaning nothing is sent.
                return resultFolder;
            }
            FolderReference destFolderReference = null;             // IDでFolderReferenceの再生成が必要なので展開
            // The reference is rebuilt from its ID so that the current option settings are read.
            // The result code is not used, and only a null reference stops the check.
            CreateFolderReference(out destFolderReference, srcFolderReference.IDString);
            if (destFolderReference == null)
            {
                return resultFolder;
            }

            // 各自動送信が設定されているかをチェックする
            if (destFolderReference.AutoSubmitForFTP != null &&
                destFolderReference.AutoSubmitForFTP.Enabled == true)
            {
                resultFolder = FolderType.DictationFTP;
            }
            else if (destFolderReference.AutoSubmitForEMail != null &&
                     destFolderReference.AutoSubmitForEMail.Enabled == true)
            {
                resultFolder = FolderType.DictationEmail;
            }
            return resultFolder;
        }

        /// <summary>
        /// 送信情報をフォルダの自動送信の位置情報から設定する。
        /// </summary>
        /// <param name="srcFolderReference">送信元の位置情報</param>
        /// <param name="outFolder">送信先のフォルダ</param>
        /// <returns>フォルダ設定の情報を元にした送信先のフォルダ設定</returns>
        internal Delivery GetSendReservationInfofromFolderAutoSend(FolderReference srcFolderReference, FolderType outFolder)
        {
            // srcFolderReference is used without a null check, so the caller must pass a valid
            // reference. An unknown ID returns null.
            FolderLib.Folder autoFolder = GetFolder(srcFolderReference.IDString);
            if (autoFolder == null)
            {
                return null;
            }

            Delivery resultInfo = new Delivery();
            // The delivery is stamped with the current time and the folder's TargetPath before the
            // settings are resolved. It is discarded if resolution fails.
            resultInfo.DelivDate = DateTime.Now;                        // 送信日時は現在で設定する
            resultInfo.SourceFolderPath = autoFolder.TargetPath;        // 送信元のフォルダパスを設定する

            FolderManageInfo manageInfo = folderDesignFacade.GetFolder(autoFolder.TargetPath);
            // A registered folder without its own option block takes the settings of its base
            // folder. If neither has settings, no delivery is built.
            if ((manageInfo != null) && (manageInfo.Folder == null)) // @116
            {
                manageInfo = folderDesignFacade.GetBaseFolder(autoFolder.TargetPath, true);
            }
            if (manageInfo == null || manageInfo.Folder == null)
            {
                return null;
            }

            // Only DictationFTP and DictationEmail are supported, and any other outFolder returns
            // null. The resolvers may show dialogs and may return null when no profile connects or
            // the user cancels, which also nulls the whole delivery.
            if (FolderType.DictationFTP == outFolder)
            {
                resultInfo.FTP = CfgFdFolder2FTPData(manageInfo.Folder);
                if (resultInfo.FTP == null)
                {
                    resultInfo = null;
                }
            }
            else if (FolderType.DictationEmail == outFolder)
            {
                resultInfo.EMail = CfgFdFolder2EMailData(manageInfo.Folder);
                if (resultInfo.EMail == null)
                {
                    resultInfo = null;
                }
            }
            else
            {
                resultInfo = null;
            }

            return resultInfo;
        }

        /// <summary>
        /// 送信情報をフォルダの自動送信の位置情報から設定する。
        /// </summary>
        /// <param name="srcFolderReference">送信元の位置情報</param>
        /// <param name="outFolder">送信先のフォルダ</param>
        /// <param name="dictationList">送信情報を上書きする対象となる情報</param>
        /// <returns>送信情報を上書きできるかどうか。できるならtrue</returns>
        internal bool ChangeSendReservationInfofromFolderAutoSend(FolderReference srcFolderReference, FolderType outFolder, ref List<DictationReference> dictationList)
        {
            // The same Delivery instance is assigned to every dictation, so all of them share one
            // reservation object. On failure, no dictation is modified.
            Delivery resultInfo = GetSendReservationInfofromFolderAutoSend(srcFolderReference, outFolder);
            if (resultInfo == null)
            {
                return false;
            }

            foreach (DictationReference dictation in dictationList)
            {
                dictation.SendReservationInfo = resultInfo;
            }

            return true;
        }

        /// <summary>
        ///  音声をアウトボックスに移動する
        /// </summary>
        /// <param name="parentFolder">送信元の直近親フォルダ</param>
        /// <param name="dictationRef">送信元のファイル情報</param>
        /// <param name="outBoxFolderType">送信先のフォルダ種別</param>
        /// <param name="newItem">[out]移動先のファイル情報</param>
        /// <returns>処理の結果</returns>
        internal ResultCode ReservationSendOutBox(FolderLib.Folder parentFolder, WorkItemProperties dictationRef, FolderType outBoxFolderType, out WorkItemProperties newItem)
        {
            // newItem is set before validation so the out value exists on every return. retRes
            // starts at SUCCESS so that only the overwrite branch can lower it before the copy.
            ResultCode retRes = ResultCode.SUCCESS;
            FolderLib.Folder srcFolder = null;
            string copyFineName = dictationRef.FileName;
            newItem = new WorkItemProperties();
            if (parentFolder == null)
            {
                Logging.Error(CLASSNAME, "ReservationSendOutBox", ResultCode.InvalidArgumentPath.ToString());
                return ResultCode.InvalidArgumentPath;
            }

            string workItemID = null;
            // Only DictationReference and DocumentReference supply an ID. Any other
            // WorkItemProperties, or an empty ID, is rejected as InvalidArgumentPath.
            DictationReference dictReference = dictationRef as DictationReference;
            if (null != dictReference)
            {
                workItemID = dictReference.IDString;
            }
            else
            {
                DocumentReference docReference = dictationRef as DocumentReference;
                if (null != docReference)
                {
                    workItemID = docReference.IDString;
                }
            }
            if (string.IsNullOrEmpty(workItemID))
            {
                retRes = ResultCode.InvalidArgumentPath;
                Logging.Error(CLASSNAME, "ReservationSendOutBox", retRes.ToString());
                return retRes;
            }

            bool isExistSameFileName = false;
            // PCFolderRootSync is taken before the parent folder's workItemSync. Other code that
            // takes both locks needs the same order, or two threads could wait on each other.
            lock (PCFolderRootSync)
            {
                lock (parentFolder.workItemSync)
                {
                    try
                    {
                        // The watcher is paused so that the delete of the source item does not
                        // raise events from the parent folder. The finally block resumes it on
                        // every exit, including the early return for Cancel and any exception.
                        parentFolder.SuspendWatch();           // FileSystemWatcherを止める
                        // Despite its name, srcFolder holds the outbox folder for
                        // outBoxFolderType, which is the copy destination.
                        srcFolder = GetFolderFromType(outBoxFolderType);
                        string dstPath = Path2.Combine(srcFolder.TargetPath, dictationRef.FileName);     // デフォルトのコピー先のパス
                        isExistSameFileName = File.Exists(dstPath);
                        if (isExistSameFileName)
                        {
                            string resolveFileName;
                            // A name clash is resolved through GetResolveFileName. Cancel returns
                            // FileExists straight away, and the locks are released and the watch
                            // resumed on the way out. Rename replaces the target file name, and
                            // Overwrite deletes the existing outbox item first.
                            FileOperationUtilities.ResolveFileAction action = FileOperationUtilities.GetResolveFileName(dstPath, out resolveFileName, true);
                            if (action == FileOperationUtilities.ResolveFileAction.Cancel)
                            {
                                return ResultCode.FileExists;     // ユーザーがファイルコピーをキャンセルした
                            }
                            else if (action == FileOperationUtilities.ResolveFileAction.Rename)
                            {
                                copyFineName = Path.GetFileName(resolveFileName);
                            }
                            else if (action == FileOperationUtilities.ResolveFileAction.Overwrite)
                            {
                                // 送信先の既存のファイルを削除する
                                foreach (KeyValuePair<string, WorkItemProperties> item in srcFolder.WorkItems)
                                {
                                    // The name comparison ignores case. Only the first matching
                                    // work item is deleted, and the loop stops after it whether or
                                    // not the delete succeeded.
                                    if (string.Compare(item.Value.FileName, copyFineName, true) == 0)
                                    {
                                        retRes = FileOperationUtilities.DeleteItemFileSet(item.Value);
                                        if (retRes == ResultCode.SUCCESS)
                                        {
                                            break;
                                        }
                                        // When the delete fails, retRes keeps the failure code, so
                                        // the copy below is skipped and that code is returned.
                                        Logging.Info(CLASSNAME, "ReservationSendOutBox", string.Format("上書き先のファイル{0}が削除できなかった", item.Value.FileName));
                                        break;
                                    }
                                }
                            }
                        }

                        WorkItemProperties newDictationRef = null;
                        WorkItemProperties masterRef = null;
                        if (retRes == ResultCode.SUCCESS)
                        {
                            FolderReference folderReferenceDummy = null;
                            // The outbox folder is wrapped in a FolderReference so that
                            // FileCopyAutoConvert can copy the item into it. The copy produces the
                            // new item and a master reference.
                            CreateFolderReference(out folderReferenceDummy, srcFolder);

                            FileCopyAutoConvert copyAuto = new FileCopyAutoConvert(folderReferenceDummy, dictationRef);

                            retRes = copyAuto.Execute(false, out newDictationRef, out masterRef);  // ファイルのコピー 直接上書きをする必要がないためfalseで良い

                            // コピー先のファイル名はFileCopyAutoConvertクラスの出力先から取得する
                            copyFineName = Path.GetFileName(copyAuto.OutputPath);
                        }

                        // After a successful copy, the file name is the one taken from
                        // copyAuto.OutputPath. Linked attachments are pointed at the outbox file.
                        // The source item is then removed from parentFolder, which turns the copy
                        // into a move, and the move is logged.
                        if (retRes == ResultCode.SUCCESS)
                        {
                            // @110 添付文書操作用(Start)
                            bool isAttachedUpdate = false;
                            // Linked attachments are updated with the path of the file actually
                            // written to the outbox.
                            UpdateLinkedItemTargetFile(dictationRef, Path2.Combine(srcFolder.TargetPath, copyFineName), out isAttachedUpdate);
                            // @110 添付文書操作用(Last)

                            parentFolder.DeleteItem(dictationRef, FolderLib.Folder.EventType.Innner);

                            // The copied item is returned at once, and after the locks are
                            // released it is replaced by a fresh read from the outbox cache.
                            newItem = newDictationRef;
                            if (retRes == ResultCode.SUCCESS)
                            {
                                FileOperation.Instance.Processor.OperationLog.ItemMoved(dictationRef, parentFolder, srcFolder);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logging.Error(CLASSNAME, "ReservationSendOutBox", string.Empty, ex);
                        // Any exception becomes UnexpectedException, and the reservation update
                        // below is skipped.
                        retRes = ResultCode.UnexpectedException;
                    }
                    finally
                    {
                        parentFolder.ResumeWatch();
                    }
                }
            }
            // The reservation update and the cache re-read run only on success and outside both
            // locks. isExistSameFileName tells ChangeSendReservationInfo whether a name clash
            // happened.
            if (retRes == ResultCode.SUCCESS)
            {
                retRes = FileOperationUtilities.ChangeSendReservationInfo(dictationRef, srcFolder, copyFineName, isExistSameFileName);
                // 転送予約情報を変更する必要があれば変更する
                // コピー先のフォルダでの更新日時が取得したいので、コピー先のフォルダを使って更新日時取得のための再取得をする
                newItem = GetWorkItemPropertiesFromCache(srcFolder, newItem.FilePath);
            }
            return retRes;
        }

        /// <summary>
        /// フォルダ自動送信を実行する
        /// </summary>
        /// <param name="srcFolderReference">送信元の情報</param>
        /// <param name="dictationList">送信予約情報を変更するファイルのリスト</param>
        /// <param name="outBoxFolderType">送信先のフォルダ</param>
        /// <param name="commandSpec">メッセージ送信用のCommandSpecification</param>
        /// <returns></returns>
        internal ResultCode FolderAutoSendExec(FolderReference srcFolderReference, List<DictationReference> dictationList, FolderType outBoxFolderType, out CommandSpecification commandSpec)
        {
            // If ChangeSendReservationInfofromFolderAutoSend fails, for example because no profile
            // connects or the user cancels, this method returns UnexpectedException. commandSpec
            // is then left as the PasteFile specification created next.
            ResultCode ret = ResultCode.UnexpectedException;

            // 貼り付け完了メッセージのみ初期化だけ
            commandSpec = new CommandSpecification(false, AsyncCommand.PasteFile);

            // フォルダの自動送信設定より送信確認を行わない
            Logging.Debug(CLASSNAME, "FolderAutoSendExec", Logging.Args(Logging.Str(srcFolderReference.TargetPath), dictationList, outBoxFolderType));

            // 送信予約情報を置き換え
            if (ChangeSendReservationInfofromFolderAutoSend(srcFolderReference, outBoxFolderType, ref dictationList))
            {
                // ReservationDictation performs the move with the shared delivery now on every
                // dictation. A failure from it is logged and passed back unchanged.
                ret = ReservationDictation(srcFolderReference, dictationList, outBoxFolderType, out commandSpec);
                if (ret != ResultCode.SUCCESS)
                {
                    Logging.Error(CLASSNAME, "FolderAutoSendExec", ret.ToString());
                }
            }

            return ret;
        }
    }
}
