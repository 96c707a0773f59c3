/*
 * Validates and launches the asynchronous copy, import, export, adaptation-data and
 * format-conversion operations of the file operation processor. Most entry points follow the same
 * path: check the arguments, refuse virtual destination folders, stop while IsWorking reports a
 * running command of the same kind, log the request, and fill a parameter object, partly from
 * option manager settings. They then start the command object and register it in workingCommand
 * under the workingCommandSync lock. A copy whose source or destination is on a device is sent to
 * the upload or download path instead. Adaptation data transfers build an e-mail or FTP delivery
 * reservation and pass it to ReservationDictation.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using DSS.FileOperationLib.CommandProc;
using DSS.FileOperationLib.CommandParams;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.DictationLib;
using DSS.GUIResourceLib;
using OptionManagement;
using DSS.PlayerLib;
using DSS.WCSCommunicator;
using DSS.DeviceOperation;
//20061011 Add for UI Setting response >
//< 20061011 Add for UI Setting response

namespace DSS.FileOperationLib
{
// Class FileOperationProcessor
    /// <summary>
    /// FileOperationプロセッサクラス
    /// </summary>
    /// <remarks><p>FileOperationプロセッサクラスはFileOperationからファイル操作を
    /// 要求された場合にこのクラスの下位に位置するクラスを使用しファイル系の処理を
    /// 遂行する。</p></remarks>
    internal partial class FileOperationProcessor
    {
        #region コピー

        /// <summary>
        /// ファイルを指定したフォルダへコピーする。
        /// </summary>
        /// <param name="destFolder">コピー先フォルダ</param>
        /// <param name="srcFileList">コピー対象ファイルリスト</param>
        /// <param name="effect">上書き時の操作</param>
        /// <param name="command">対象となるコマンド</param>
        /// <param name="started">コマンド開始天牛</param>
        /// <param name="commandSpec">規定のコマンドリスト</param>
        /// <returns>処理結果</returns>
        // 20090323 Add for Tolerance device >>>>>>>>>>>>>>>>>>>>>>>>>>>>>
        internal ResultCode CopyItems(AsyncCommand command, FolderReference destFolder,
            List<string> srcFileList, CopyEffect effect, DateTime started, out CommandSpecification commandSpec)
        // 20090323 Add for Tolerance device <<<<<<<<<<<<<<<<<<<<<<<<<<<<<
        {
            // The out value stays null on every path of this method, so callers learn the outcome
            // only from the returned ResultCode.
            commandSpec = null;

            //****************************************************************
            //  引数チェック処理
            //****************************************************************
            MethodBase methodBase = System.Reflection.MethodBase.GetCurrentMethod();

            // A null destination or a null list is an argument error. This test comes before the
            // list is indexed in the checks below.
            if (destFolder == null || srcFileList == null)
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "CopyItems", ResultCode.InvalidArguments.ToString());
                return ResultCode.InvalidArguments;
            }

            // Only the first entry is tested for null or empty, and later entries pass on
            // unchecked. The first entry's directory also stands for the source folder of the
            // whole list in the checks and device routing below.
            if (srcFileList.Count == 0 || srcFileList[0] == null || srcFileList[0].Length == 0)
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "CopyItems", ResultCode.NothingFiles.ToString());
                return ResultCode.NothingFiles;
            }

            // Destinations that IsVirtualFolder reports as virtual are refused with VirtualFolder
            // before any device test or command creation.
            if (this.IsVirtualFolder(destFolder.FolderType))
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "CopyItems", msgVirtualFolder);
                return ResultCode.VirtualFolder;
            }

            // 2006/06/28 Insert Start
            // 読み込み用ファイルリストが０状態のチェック
            if (srcFileList.Count == 0)
            {
                FileOperationLib.Log.Logging.Warn(CLASSNAME, "CopyItems", ResultCode.CopyNothingFile.ToString());
                return ResultCode.CopyNothingFile;
            }

            // 2006/06/29 Insert Start
            // 自フォルダ内へのコピーはコピー不可とする。
            if (destFolder.TargetPath.PathIs.ToUpper() == Path.GetDirectoryName(srcFileList[0]).ToUpper())
            {
                // Both paths are upper-cased before comparing, so the test ignores case. For
                // example, a destination of C:\Work\A and a first file c:\work\a\x.dss match, and
                // the copy is refused.
                FileOperationLib.Log.Logging.Warn(CLASSNAME, "CopyItems", ResultCode.SousaIsNG.ToString());
                return ResultCode.SousaIsNG;
            }
            // 2006/06/29 Insert End
            // 2006/06/28 Insert End

            if (IsWorking(command))
            {
                // A second request of the same command kind is rejected with SousaIsNG while
                // IsWorking reports one running. It is not queued.
                FileOperationLib.Log.Logging.Warn(CLASSNAME, "CopyItems", msgWorking);
                return ResultCode.SousaIsNG;
            }

            // The command kind, destination path, overwrite effect and start time are logged
            // together before any routing decision.
            FileOperationLib.Log.Logging.Info(CLASSNAME, "CopyItems", FileOperationLib.Log.Logging.Args(command, "To : " + FileOperationLib.Log.Logging.Str(destFolder.TargetPath), effect, started));

            // Each source path is logged on its own line so a whole batch can be traced item by
            // item.
            foreach (string item in srcFileList)
                FileOperationLib.Log.Logging.Info(CLASSNAME, "CopyItems", "Item : " + item);

            // 2007/07/23 Insert Start
            // デバイスのフォルダを宛先にしているかどうかのチェック
            Device destDevice = null;
            // IsDeviceFolder also returns the matching Device through destDevice, and that out
            // value is checked for null separately below.
            bool dest = IsDeviceFolder(destFolder.TargetPath.PathIs, out destDevice);
            if (dest)
            {
                // A destination device in read-only mode, logged as Data Loss Prevention, is never
                // a copy target. The request ends with SousaIsNG before any command is built.
                if (destDevice != null && destDevice.EnablesReadOnlyMode())
                {
                    FileOperationLib.Log.Logging.Info(methodBase, "コピー先がData Loss PreventionのDVR Path=[{0}]",
                        new object[] { destFolder.TargetPath.PathIs });
                    return ResultCode.SousaIsNG;
                }
            }
            // 2007/07/23 Insert End

            // 2007/7/19 Insert Start
            // ダウンロード、アップロード、デバイス内コピーの判定
            Device srcDevice = null;
            // Only the first file decides whether the source is on a device, so a mixed list is
            // classified by its first entry.
            bool src = IsDeviceFolder(srcFileList[0], out srcDevice);
            // When exactly one side is on a device, a transfer path is chosen: source only means
            // download, destination only means upload. When both sides or neither side is on a
            // device, the request falls through to the ordinary CopyDictationCommand below.
            if ( src && !dest )
            {// ダウンロード
                // The data loss prevention flag is passed as false. For both device paths, this
                // method adds nothing to workingCommand and returns the path's result directly.
                return CopyItemsForDeviceDownload(destFolder, srcFileList, effect, false);
            }
            else if ( dest && !src )
            {// アップロード
                // The caller's command kind and start time are not passed on to the upload path.
                return CopyItemsForDeviceUpload(destFolder, srcFileList, effect);
            }
            // 2007/7/19 Insert End

            ArrayList extList = null;
            // The ArrayList from GetSupportExtensions is copied entry by entry into this typed
            // list, which CopyDictationParam.Exetensions takes.
            List<string> exetensions = new List<string>();
            // 宛先による格納対象ファイルの判別
            if (destFolder.FolderType == FolderType.MyDocument ||
                destFolder.FolderType == FolderType.DocumentTray ||
                destFolder.FolderType == FolderType.DocumentEMail ||
                destFolder.FolderType == FolderType.DocumentFTP ||
                destFolder.FolderType == FolderType.DocumentOutBox)
            {
                // Document-type destinations take the document extension set: MyDocument and the
                // document tray, e-mail, FTP and outbox folders. Every other destination type
                // takes the dictation set.
                GetSupportExtensions(FoldersTargetFile.Document, out extList);
            }
            else
            {
                GetSupportExtensions(FoldersTargetFile.Dictation, out extList);
            }

            for (int cnt = 0; cnt < extList.Count; cnt++)
            {
                exetensions.Add((string)extList[cnt]);
            }

            // The parameter object is filled completely before Start, because the command receives
            // all of its inputs through it.
            CopyDictationParam param = new CopyDictationParam();
            param.DestFolder = destFolder;
            param.SourceFileList = srcFileList;
            param.Exetensions = exetensions;
            param.CopyEffect = effect;

            CfgWfGeneral cfgWfGeneral = null;
            // uiResolveFilename equal to 1 sets AutoRename, and any other value clears it. If no
            // general settings come back, AutoRename keeps its default.
            myOptionmanager.GetCfgWfGeneral(out cfgWfGeneral);
            if (cfgWfGeneral != null)
            {
                param.AutoRename = (cfgWfGeneral.uiResolveFilename == 1) ? true : false;
            }


            //****************************************************************
            //  コマンド開始
            //****************************************************************
            CopyDictationCommand me = new CopyDictationCommand(started, command);
            // Start is called with true as its second argument. On failure nothing is registered,
            // and CommandNotAsync is returned.
            if (!me.Start(param, true))
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "CopyItems", msgAsyncCommandStartError);
                return ResultCode.CommandNotAsync;
            }
            // Registration happens only after a successful Start and under workingCommandSync, the
            // lock shared by every registration in this file. The entry is keyed by the command
            // object, with its AsyncCommand kind as the value.
            lock (workingCommandSync)
            {
                workingCommand.Add(me, command);
            }
            // Success here means the command was started and registered, not that any file has
            // been copied yet.
            return ResultCode.Success;
        }

        /// <summary>
        /// デバイスへファイルをコピーする。
        /// </summary>
        /// <param name="destFolder">コピー先フォルダ</param>
        /// <param name="srcFileList">コピー対象ファイルリスト</param>
        /// <param name="effect">上書き時の操作</param>
        /// <returns>処理結果</returns>
        private ResultCode CopyItemsForDeviceUpload(FolderReference destFolder,
    List<string> srcFileList, CopyEffect effect)
        {
            // 2007/7/19 Insert Start
            //****************************************************************
            //  アップロード ※フォルダ直下のファイルしか扱っていない
            //****************************************************************
            // アップロード用の引数をファイル一覧から作成
            Folder folder = null;
            // pcfolder stays null unless both the folder lookup and the reference creation below
            // succeed.
            FolderReference pcfolder = null;
            List<DictationReference> dictationrefs = new List<DictationReference>();
            // The source folder is the first file's directory, and every listed file is treated as
            // lying directly in that folder.
            string folderpath = Path.GetDirectoryName(srcFileList[0]);
                

            // パスからフォルダファイル作成
            folder = GetFolder(folderpath);
            // GetFolder may return null for the path, in which case no PC folder reference is
            // made.
            if ( folder != null )
            {
                // フォルダからフォルダ参照を作成
                GetPCFolderReference(out pcfolder, folder, false);
            }
            
            // If no PC folder reference was produced, no dictation references are built, and
            // UploadItems still receives the null folder and an empty list.
            if ( pcfolder != null )
            {
                // ファイル一覧からコマンドパラメータ作成
                for (int i = 0; i < srcFileList.Count; i++)
                {
                    WorkItemProperties reference = null;
                    // Files for which MakeNewDictationProperty fails or gives no properties are
                    // skipped without logging. dictationrefs can therefore be shorter than
                    // srcFileList, which is still passed whole.
                    if (MakeNewDictationProperty(new FileInfo(srcFileList[i]), out reference, false, true, false))
                    {
                        if (reference != null)
                        {
                            DictationReference dictationRef = new DictationReference(reference);
                            if (dictationRef != null)
                            {
                                dictationrefs.Add(dictationRef);
                            }
                        }
                    }
                }
            }
            // The specification from UploadItems is dropped and only its result code leaves this
            // method. The start time is the current time, not a caller's value.
            CommandSpecification commandSpec = null;
            return UploadItems(pcfolder, dictationrefs, srcFileList, destFolder, effect, DateTime.Now, out commandSpec);
            // 2007/7/19 Insert End
        }

        /// <summary>
        /// デバイスからファイルをコピーする。
        /// </summary>
        /// <param name="destFolder">コピー先フォルダ</param>
        /// <param name="srcFileList">コピー対象ファイルリスト</param>
        /// <param name="effect">上書き時の操作</param>
        /// <returns>処理結果</returns>
        private ResultCode CopyItemsForDeviceDownload(FolderReference destFolder,
            List<string> srcFileList, CopyEffect effect, bool enablesDataLossPrevention)
        {
            //****************************************************************
            //  ダウンロード ※フォルダ直下のファイルしか扱っていない
            //****************************************************************

            // デバイスフォルダ参照作成
            string folderpath = Path.GetDirectoryName(srcFileList[0]);

            // パスからフォルダファイル作成
            Folder folder = GetFolder(folderpath);
            // A source folder that cannot be resolved is logged as InvalidArguments but reported
            // to the caller as CommandNotAsync.
            if (folder == null)
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "CopyItemsForDeviceDownload", ResultCode.InvalidArguments.ToString());
                return ResultCode.CommandNotAsync;
            }

            FolderReference deviceFolder = null;
            // The device folder reference is the download source. When it cannot be made, the
            // method ends with the same logged and returned codes as above.
            GetDeviceFolderReference(out deviceFolder, folder);
            if (deviceFolder == null)
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "CopyItemsForDeviceDownload", ResultCode.InvalidArguments.ToString());
                return ResultCode.CommandNotAsync;
            }

            // ファイル単体コピーコマンドパラメータ作成
            List<DictationReference> dictationRefList = new List<DictationReference>();

            // In a VPN remote session, properties are built from the path string by the VPN
            // variant. Otherwise they come from a FileInfo, as in the upload path. Items that fail
            // are skipped, so the reference list may hold fewer entries than srcFileList.
            foreach (string srcfile in srcFileList)
            {
                WorkItemProperties reference = null;
                bool ret = false;
                // Add Dev 2007/10/23 Device VPN -----
                if (WorkflowLib.RemoteSession.IsVpnMode)
                    ret = MakeNewDictationProperty_DeviceVpn(srcfile, out reference, true, false);
                else
                    ret = MakeNewDictationProperty(new FileInfo(srcfile), out reference, false, true, false);

                if (ret)
                {
                    if (reference != null)
                    {
                        DictationReference dictationRef = new DictationReference(reference);
                        if (dictationRef != null)
                        {
                            dictationRefList.Add(dictationRef);
                        }
                    }
                }
                // Add dev 2007/10/23 Device VPN -----
            }


            //----
            // ダウンロード
            //----
            CommandSpecification commandSpec = null;

            // DownloadItems takes lists of source and destination folders. Here each list holds a
            // single entry: the device folder and the caller's destination.
            System.Collections.Generic.List<FolderReference> destFolderList = new System.Collections.Generic.List<FolderReference>();
            destFolderList.Add(destFolder);
            System.Collections.Generic.List<FolderReference> srcFolderList = new System.Collections.Generic.List<FolderReference>();
            srcFolderList.Add(deviceFolder);

            // [FileOperationを開いておくとダウンロードできない対応]
            // 開いているファイルを閉じる
            FileOperation.Instance.fireCloseMP3Event();

            // DownloadItems is called with DownloadFilesFromDevice, the overwrite effect, two true
            // flags, the current time and the caller's data loss prevention flag. The
            // specification it returns is dropped.
            return DownloadItems(AsyncCommand.DownloadFilesFromDevice,
                srcFolderList, destFolderList, dictationRefList, effect, true, true, DateTime.Now, enablesDataLossPrevention, out commandSpec);

        }

        #endregion

        #region インポート

        //20061011 Add for UI Setting response >
        /// <summary>
        /// ファイルを指定したフォルダへインポートする。
        /// </summary>
        /// <param name="destFolder">インポート先フォルダ</param>
        /// <param name="srcFileList">インポート対象ファイルリスト</param>
        /// <param name="deleteOption">オリジナル削除オプション</param>
        /// <param name="started">コマンド開始天牛</param>
        /// <param name="commandSpec">規定のコマンドリスト</param>
        /// <returns>処理結果</returns>
        internal ResultCode ImportItems(FolderReference destFolder,
            List<string> srcFileList, bool deleteOption, DateTime started,
            out CommandSpecification commandSpec)
        //< 20061011 Add for UI Setting response >
        {
            // commandSpec stays null on every early return and is set only once all checks pass.
            commandSpec = null;

            //****************************************************************
            //  引数チェック処理
            //****************************************************************
            if (destFolder == null || srcFileList == null)
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "ImportItems", ResultCode.InvalidArguments.ToString());
                return ResultCode.InvalidArguments;
            }

            // As in CopyItems, only the first entry is tested for null or empty.
            if (srcFileList.Count == 0 || srcFileList[0] == null || srcFileList[0].Length == 0)
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "ImportItems", ResultCode.NothingFiles.ToString());
                return ResultCode.NothingFiles;
            }

            if (this.IsVirtualFolder(destFolder.FolderType))
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "ImportItems", msgVirtualFolder);
                return ResultCode.VirtualFolder;
            }

            // Both import methods in this file test IsWorking with AsyncCommand.ImportFile and
            // register under that same kind.
            if (IsWorking(AsyncCommand.ImportFile))
            {
                FileOperationLib.Log.Logging.Warn(CLASSNAME, "ImportItems", msgWorking);
                return ResultCode.SousaIsNG;
            }

            FileOperationLib.Log.Logging.Info(CLASSNAME, "ImportItems", FileOperationLib.Log.Logging.Args(FileOperationLib.Log.Logging.Str(destFolder.TargetPath), srcFileList, deleteOption, started));

            // The specification is set before the command starts, so the caller still holds it
            // when Start later fails and CommandNotAsync is returned.
            commandSpec = new CommandSpecification(false, AsyncCommand.ImportFile);

            //****************************************************************
            //  設定（自動追加設定）
            //****************************************************************
            CfgWfGeneral cfgWfGeneral = null;
            CfgWfImport cfgWfImport = null;
            UsrOtherSettings usrOtherSettings = null;

            // Three option sets are read: general, import and other user settings. The general and
            // import sets are tested for null before use below.
            myOptionmanager.GetCfgWfGeneral(out cfgWfGeneral);
            myOptionmanager.GetCfgWfImport(out cfgWfImport);
            myOptionmanager.GetUsrOtherSettings(out usrOtherSettings);

            ArrayList importSupportFileList = null;
            List<string> exetensions = new List<string>();
            // The supported dictation extensions depend on the user's additional format setting.
            // Each one is stored upper-cased, so wav becomes WAV.
            GetSupportDictationExt(usrOtherSettings.strAdditionalFormat, out importSupportFileList);

            // A null list leaves exetensions empty, and the count logged next then reads 0.
            if (importSupportFileList != null)
            {
                foreach (string extension in importSupportFileList)
                {
                    exetensions.Add(extension.ToUpper());
                }
            }

            FileOperationLib.Log.Logging.Info(CLASSNAME, "ImportItems", "Import Support Ext Count : " + exetensions.Count.ToString());

            //****************************************************************
            //  コマンドパラメータ作成
            //****************************************************************
            //* Main Param
            ImportDictationParam param = new ImportDictationParam();
            param.DestFolder = destFolder;
            param.SourceFileList = srcFileList;
            param.Exetensions = exetensions;

            // AutoRename follows the same rule as in CopyItems: 1 sets it, any other value clears
            // it, and null settings leave the default.
            if (cfgWfGeneral != null)
            {
                param.AutoRename = (cfgWfGeneral.uiResolveFilename == 1) ? true : false;
            }


            if (cfgWfImport != null)
            {
                // Any nonzero prompt setting turns JobDataEdit on, and 0 turns it off.
                param.JobDataEdit = (cfgWfImport.uiDisplayJobDataPromptForDataEveryTimeAFileIsDownloaded == 0) ? false : true;
                // The caller's delete option is applied only when import settings were read. With
                // cfgWfImport null, OriginalDelete and every field below keep their defaults.
                param.OriginalDelete = deleteOption;

                // 2007/08/20 Insert Start
                // Data Loss Prevention機能：有効の場合、オリジナル削除不可だ
                DeviceOperation.Device srcDevice = null;
                // When deletion is requested and the first source file is on a device in read-only
                // mode, deletion is forced off so the originals on the device are kept. The inner
                // test runs only after IsDeviceFolder returned true.
                if (param.OriginalDelete && IsDeviceFolder(srcFileList[0], out srcDevice))
                    if (srcDevice.EnablesReadOnlyMode())
                    {
                        param.OriginalDelete = false;
                        FileOperationLib.Log.Logging.Info(System.Reflection.MethodBase.GetCurrentMethod(), "OriginalDelete : -> False (Data Loss Preventionが有効)");
                    }
                // 2007/08/20 Insert End

                param.OriginalDeleteConfirm = (cfgWfImport.uiDeleteDisplayConfirmationDialog == 0) ? false : true;
                // Delete confirmation and locked-file deletion use the same mapping: 0 is off, and
                // any other value is on.
                param.DeleteLockedFile = (cfgWfImport.uiDeleteDeleteLockedDSSFile == 0) ? false : true;

                // Rename format and separator are copied only when uiRename is exactly 1. Other
                // values leave both at their defaults.
                if (cfgWfImport.uiRename == 1)
                {
                    param.RenameFormat = cfgWfImport.arrRenameFormat;
                    param.RenameFormatSeparator = cfgWfImport.uiRenameFormatSeparator;
                }
            }

            //****************************************************************
            //  コマンド開始
            //****************************************************************
            ImportDictationCommand me = new ImportDictationCommand(started);
            // The import command gets only the start time in its constructor, and everything else
            // comes through param.
            if (!me.Start(param, true))
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "ImportItems", msgAsyncCommandStartError);
                return ResultCode.CommandNotAsync;
            }

            // Registered under the fixed ImportFile kind, the same kind that the IsWorking test
            // above checks.
            lock (workingCommandSync)
            {
                workingCommand.Add(me, AsyncCommand.ImportFile);
            }

            return ResultCode.Success;
        }
        #endregion インポート

        #region インポート
        /// <summary>
        /// ファイルを指定したフォルダへインポートする。
        /// ※ビデオ会議の録画データ変換のために使用する。
        /// </summary>
        /// <param name="destFolder">インポート先フォルダ</param>
        /// <param name="srcFileList">インポート対象ファイルリスト</param>
        /// <param name="deleteOption">オリジナル削除オプション</param>
        /// <param name="started">コマンド開始天牛</param>
        /// <param name="isVideoConferenceRecording">
        /// ビデオ会議の録画からの作成フラグ
        /// true: 録画データ作成、false: その他の作成
        /// </param>
        /// <param name="jobData">ジョブデータ</param>
        /// <param name="commandSpec">規定のコマンドリスト</param>
        /// <returns>処理結果</returns>
internal ResultCode ImportItemsFromVideoConferenceRecording(FolderReference destFolder,
    List<string> srcFileList, bool deleteOption, DateTime started, bool isVideoConferenceRecording, JobData? jobData,
    AudioFormat audioFormat, out CommandSpecification commandSpec, DateTime startTime, DateTime finishedTime)
        {
            // Runs the same checks, logging and registration as ImportItems, but builds param
            // without the general and import option sets.
            commandSpec = null;

            //****************************************************************
            //  引数チェック処理
            //****************************************************************
            if (destFolder == null || srcFileList == null)
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "ImportItems", ResultCode.InvalidArguments.ToString());
                return ResultCode.InvalidArguments;
            }

            // As in the other entry points, only the first list entry is tested for null or empty.
            if (srcFileList.Count == 0 || srcFileList[0] == null || srcFileList[0].Length == 0)
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "ImportItems", ResultCode.NothingFiles.ToString());
                return ResultCode.NothingFiles;
            }

            if (this.IsVirtualFolder(destFolder.FolderType))
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "ImportItems", msgVirtualFolder);
                return ResultCode.VirtualFolder;
            }

            // Shares the ImportFile kind with ImportItems, so either kind of import running blocks
            // this one.
            if (IsWorking(AsyncCommand.ImportFile))
            {
                FileOperationLib.Log.Logging.Warn(CLASSNAME, "ImportItems", msgWorking);
                return ResultCode.SousaIsNG;
            }

            // Log entries in this method use the tag ImportItems, the same tag as the plain
            // import.
            FileOperationLib.Log.Logging.Info(CLASSNAME, "ImportItems", FileOperationLib.Log.Logging.Args(FileOperationLib.Log.Logging.Str(destFolder.TargetPath), srcFileList, deleteOption, started));

            // 2006/06/15 Insert Start
            commandSpec = new CommandSpecification(false, AsyncCommand.ImportFile);
            // 2006/06/15 Insert End

            //****************************************************************
            //  設定（自動追加設定）
            //****************************************************************
            UsrOtherSettings usrOtherSettings = null;

            // Only the other user settings are read here, for the additional format that decides
            // the extension list.
            myOptionmanager.GetUsrOtherSettings(out usrOtherSettings);

            ArrayList importSupportFileList = null;
            List<string> exetensions = new List<string>();
            GetSupportDictationExt(usrOtherSettings.strAdditionalFormat, out importSupportFileList);

            if (importSupportFileList != null)
            {
                foreach (string extension in importSupportFileList)
                {
                    exetensions.Add(extension.ToUpper());
                }
            }

            FileOperationLib.Log.Logging.Info(CLASSNAME, "ImportItems", "Import Support Ext Count : " + exetensions.Count.ToString());

            //****************************************************************
            //  コマンドパラメータ作成
            //****************************************************************
            //* Main Param
            ImportDictationParam param = new ImportDictationParam();
            param.DestFolder = destFolder;
            param.SourceFileList = srcFileList;
            param.Exetensions = exetensions;
            // AutoRename is always on here, whatever uiResolveFilename holds. deleteOption is used
            // as given, without the read-only device check of ImportItems. Job data edit, delete
            // confirmation, locked-file deletion and rename format keep their defaults.
            param.AutoRename = true; // 自動リネームを行う
            param.OriginalDelete = deleteOption;

            //****************************************************************
            //  コマンド開始
            //****************************************************************
            FileOperationCommandProcImportForVideoConferenceRecording me =
                new FileOperationCommandProcImportForVideoConferenceRecording(started, isVideoConferenceRecording, jobData, audioFormat, startTime, finishedTime);
            // The recording flag, job data, audio format and start and finish times reach the
            // command through its constructor, not through param.
            if (!me.Start(param, true))
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "ImportItems", msgAsyncCommandStartError);
                return ResultCode.CommandNotAsync;
            }

            lock (workingCommandSync)
            {
                workingCommand.Add(me, AsyncCommand.ImportFile);
            }

            return ResultCode.Success;
        }

        #endregion
        #region エクスポート
        /// <summary>
        /// 音声ファイル／テキストファイルを指定したフォルダへエキスポートする。
        /// </summary>
        /// <param name="command">対象となる非同期コマンド</param>
        /// <param name="srcFolder">エクスポート元フォルダ</param>
        /// <param name="srcDictationList">エクスポート対象音声ファイルリスト</param>
        /// <param name="srcDocumentList">エクスポート対象テキストファイルリスト</param>
        /// <param name="destFolderPath">エクスポート先フォルダパス</param>
        /// <param name="isDelete">オリジナル削除フラグ</param>
        /// <param name="deleteOption">オリジナル削除オプション</param>
        /// <param name="started">コマンド開始天牛</param>
        /// <param name="commandSpec">規定のコマンドリスト</param>
        /// <returns>処理結果</returns>
        public ResultCode ExportItems(AsyncCommand command, FolderReference srcFolder, List<DictationReference> srcDictationList,
                List<DocumentReference> srcDocumentList, string destFolderPath, bool isDelete, DeleteKinds deleteOption,
                DateTime started, out CommandSpecification commandSpec)
        {
            // commandSpec stays null on every early return.
            commandSpec = null;

            //****************************************************************
            //  引数チェック処理
            //****************************************************************
            if (srcFolder == null || (srcDictationList == null && srcDocumentList == null) || destFolderPath == null)
            {
                // Either the dictation list or the document list may be null, but not both. A null
                // source folder or a null destination path is also an argument error. Empty lists
                // pass this check.
                FileOperationLib.Log.Logging.Error(CLASSNAME, "ExportItems", ResultCode.InvalidArguments.ToString());
                return ResultCode.InvalidArguments;
            }

            // The running-command test comes before the destination check, so no dialog is shown
            // while an export of this kind is running.
            if (IsWorking(command))
            {
                FileOperationLib.Log.Logging.Warn(CLASSNAME, "ExportItems", msgWorking);
                return ResultCode.SousaIsNG;
            }

            // Add dev
            // フォルダ（主にルートフォルダ）をコピーできないように対応。
            if (GetFolderFromUNCPath(destFolderPath) != null)
            {
                // MessageBox.Show is modal and blocks this call until the user closes the warning.
                // The export then ends with SousaIsNG and no command is created.
                MessageBox.Show(Glossary.GetString(3290),
                        Glossary.GetString(2804),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                return ResultCode.SousaIsNG;
            }

            // The source folder path, both lists, the destination, the delete settings and the
            // start time are logged together.
            FileOperationLib.Log.Logging.Info(CLASSNAME, "ExportItems", FileOperationLib.Log.Logging.Args(command, FileOperationLib.Log.Logging.Str(srcFolder.TargetPath), srcDictationList, srcDocumentList, destFolderPath, isDelete, deleteOption, started));

            // The specification always names ExportDictationFile, while the command itself is
            // registered under the caller's command kind.
            commandSpec = new CommandSpecification(false, AsyncCommand.ExportDictationFile);

            //****************************************************************
            //  コマンドパラメータ作成
            //****************************************************************
            ExportFileParam param = new ExportFileParam();
            param.SourceFolder = srcFolder;
            param.SourceDictationList = srcDictationList;
            param.SourceDocumentList = srcDocumentList;
            param.DestFolder = destFolderPath;
            // OriginalDelete and DeleteKind are passed through unchanged. This method makes no
            // read-only device test.
            param.OriginalDelete = isDelete;
            param.DeleteKind = deleteOption;

            //****************************************************************
            //  コマンド開始
            //****************************************************************
            ExportFileCommand me = new ExportFileCommand(started);
            // On failure nothing is registered, and the already-set specification stays with the
            // caller.
            if (!me.Start(param, true))
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "ExportItems", msgAsyncCommandStartError);
                return ResultCode.CommandNotAsync;
            }

            lock (workingCommandSync)
            {
                // Keyed by the command object, with the caller's command kind as the value.
                workingCommand.Add(me, command);
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// AdaptationFileを指定したフォルダへ出力する
        /// </summary>
        /// <param name="command">対象となる非同期コマンド</param>
        /// <param name="srcDictation">出力対象音声ファイル</param>
        /// <param name="destFolderPath">出力先フォルダパス</param>
        /// <param name="commandSpec">規定のコマンドリスト</param>
        /// <returns>処理結果</returns>
        public ResultCode ExportAdaptationData(AsyncCommand command, WorkItemProperties srcDictation, string destFolderPath,
                out CommandSpecification commandSpec)
        {
            // commandSpec stays null on the two early returns.
            commandSpec = null;

            //****************************************************************
            //  引数チェック処理
            //****************************************************************
            if (srcDictation == null)
            {
                // Only srcDictation is tested, and destFolderPath is passed on as given.
                FileOperationLib.Log.Logging.Error(CLASSNAME, "ExportAdaptationData", ResultCode.InvalidArguments.ToString());
                return ResultCode.InvalidArguments;
            }

            if (IsWorking(command))
            {
                FileOperationLib.Log.Logging.Warn(CLASSNAME, "ExportAdaptationData", msgWorking);
                return ResultCode.SousaIsNG;
            }

            FileOperationLib.Log.Logging.Info(CLASSNAME, "ExportAdaptationData", FileOperationLib.Log.Logging.Args(command, srcDictation));

            commandSpec = new CommandSpecification(false, AsyncCommand.ExportAdaptationData);

            //****************************************************************
            //  コマンドパラメータ作成
            //****************************************************************
            DictationReference srcDictationRef;
            // The dictation reference is looked up in the cache by the item's file path, and
            // whatever the lookup sets is placed in the parameter.
            GetDictationReferenceFromCache(srcDictation.FilePath, out srcDictationRef);

            ExportAdaptationDataParam param = new ExportAdaptationDataParam();
            param.SourceDictationRef = srcDictationRef;
            param.DestFolderPath = destFolderPath;

            //****************************************************************
            //  コマンド開始
            //****************************************************************
            ExportAdaptationDataCommand me = new ExportAdaptationDataCommand(DateTime.Now);
            // Unlike the other command starts in this file, Start gets false as its second
            // argument, and the start time is the current time rather than a caller value.
            if (!me.Start(param, false))
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "ExportAdaptationData", msgAsyncCommandStartError);
                return ResultCode.CommandNotAsync;
            }

            lock (workingCommandSync)
            {
                // Registered under the caller's command kind, which the IsWorking test above
                // checks.
                workingCommand.Add(me, command);
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Adaptの送信ルールを適用する
        /// </summary>
        /// <param name="targetDictationItem">Adaptation Folderの音声ファイル</param>
        /// <param name="cfgWfAdaptationRuleDetail">対象のルール情報</param>
        /// <returns>処理結果</returns>
        public ResultCode TransferAdaptationData(WorkItemProperties targetDictationItem, CfgWfAdaptationRuleDetail cfgWfAdaptationRuleDetail)
        {
            FileOperationLib.Log.Logging.Info(CLASSNAME, "TransferAdaptationData", "Start");

            // The item is wrapped in a new DictationReference, which the submit methods fill with
            // delivery data before reserving it.
            DictationReference targetDictation = new DictationReference(targetDictationItem);
            // uiSendType is cast to AuthorRuleSendType. Email and FTP each build a reservation,
            // and any other value is only logged. Success is returned in every case, including an
            // unknown type, because the submit methods return nothing.
            switch ((AuthorRuleSendType)cfgWfAdaptationRuleDetail.uiSendType)
            {
                case AuthorRuleSendType.Email:
                    SubmitForEmail_Adapt(targetDictation, cfgWfAdaptationRuleDetail);
                    break;
                case AuthorRuleSendType.FTP:
                    SubmitForFTP_Adapt(targetDictation, cfgWfAdaptationRuleDetail);
                    break;
                default:
                    FileOperationLib.Log.Logging.Error(CLASSNAME, "TransferAdaptationData", string.Format("未定義のルール : {0}", cfgWfAdaptationRuleDetail.uiSendType));
                    break;
            }

            FileOperationLib.Log.Logging.Info(CLASSNAME, "TransferAdaptationData", "End");
            return ResultCode.Success;
        }

        /// <summary>
        /// MailSendプロファイル情報の取得
        /// </summary>
        /// <param name="address">宛先リスト</param>
        /// <param name="profileID">プロファイルID（先頭の宛先から取得）</param>
        /// <param name="profileName">プロファイル名（先頭の宛先から取得）</param>
        private bool GetProfileInfo_Mail(ArrayList address, out uint profileID, out string profileName)
        {
            // The outputs are reset first, so a false return always leaves profile 0 and an empty
            // name.
            profileID = 0;
            profileName = string.Empty;

            if (address == null)
            {
                return false;
            }

            bool rtnGetProfile = false;

            // Only the first entry's profile is read before the loop breaks, and each entry is
            // cast to CfgWfMailAddressInfo. An empty list leaves rtnGetProfile false.
            foreach (CfgWfMailAddressInfo address_item in address)
            {
                profileID = address_item.uiProfile;
                rtnGetProfile = true;
                break;
            }

            if (rtnGetProfile)
            {
                // Profile Name
                CfgMfEmailProfile cfgMfEmailProfile;
                // The name is looked up by ID. A missing profile is logged, but the method still
                // returns true with an empty name: ID 7 with no stored profile gives true, 7 and
                // an empty string.
                myOptionmanager.GetCfgMfEmailProfile(profileID, out cfgMfEmailProfile);
                if (cfgMfEmailProfile == null)
                {
                    FileOperationLib.Log.Logging.Error(CLASSNAME, "GetProfileInfo_Mail", string.Format("cfgMfEmailProfile == null, profileID : {0}", profileID));
                }
                else
                {
                    profileName = cfgMfEmailProfile.strProfileName;
                }
            }

            return rtnGetProfile;
        }

        /// <summary>
        /// E-mailによるAdaptationDataの送信ルールを適用する
        /// </summary>
        /// <param name="targetDictation">送信対象の音声情報</param>
        /// <param name="cfgWfAdaptationRuleDetail">対象のルール情報</param>
        private void SubmitForEmail_Adapt(DictationReference targetDictation, CfgWfAdaptationRuleDetail cfgWfAdaptationRuleDetail)
        {
            // Start and End are logged around the whole submission so each attempt can be traced.
            FileOperationLib.Log.Logging.Info(CLASSNAME, "SubmitForEmail_Adapt", "Start");

            if (targetDictation == null)
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "SubmitForEmail_Adapt", "targetDictation == null");
                return;
            }

            /////////////////////////////////////////////
            // Profile Info
            /////////////////////////////////////////////
            uint profileID = 0;
            bool rtn;
            string profileName = string.Empty;

            // To
            rtn = GetProfileInfo_Mail(cfgWfAdaptationRuleDetail.arrMailToReceiver, out profileID, out profileName);

            // Cc
            if (!rtn)
            {
                // Cc is tried only when To gave no profile, and Bcc only after that. The first
                // list with an entry supplies the profile, so an empty To list and a Cc entry with
                // profile 3 yield profile 3.
                rtn = GetProfileInfo_Mail(cfgWfAdaptationRuleDetail.arrMailCcReceiver, out profileID, out profileName);
            }

            // Bcc
            if (!rtn)
            {
                rtn = GetProfileInfo_Mail(cfgWfAdaptationRuleDetail.arrMailBccReceiver, out profileID, out profileName);
            }

            // Nothing
            if (!rtn)
            {
                // エラーだけ出しておいて、
                // プロファイル無しの状態で送信を試みる
                FileOperationLib.Log.Logging.Error(CLASSNAME, "SubmitForEmail_Adapt", "プロファイル情報無し");
            }

            ///////////////////////////////////////////
            // メール宛先情報
            ///////////////////////////////////////////
            EMailAddressList emailAddress_To;
            // Each receiver array is converted on its own, and a list counts as absent when the
            // converter returns null.
            FileOperationUtilities.ConvertEMailAddressFromOption(cfgWfAdaptationRuleDetail.arrMailToReceiver, out emailAddress_To);
            EMailAddressList emailAddress_Cc;
            FileOperationUtilities.ConvertEMailAddressFromOption(cfgWfAdaptationRuleDetail.arrMailCcReceiver, out emailAddress_Cc);
            EMailAddressList emailAddress_Bcc;
            FileOperationUtilities.ConvertEMailAddressFromOption(cfgWfAdaptationRuleDetail.arrMailBccReceiver, out emailAddress_Bcc);

            // The send is abandoned only when all three lists are null. Any single list is enough
            // to go on.
            if (emailAddress_To == null && emailAddress_Cc == null && emailAddress_Bcc == null)
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "SubmitForEmail_Adapt", "宛先情報一切無し");
                return;
            }

            ///////////////////////////////////////////
            // 送信情報作成
            ///////////////////////////////////////////
            targetDictation.SendReservationInfo = new Delivery();
            // A new Delivery replaces any earlier reservation on the reference, and FTP is cleared
            // so only e-mail is reserved.
            targetDictation.SendReservationInfo.FTP = null;
            targetDictation.SendReservationInfo.EMail = new EMailData();
            targetDictation.SendReservationInfo.EMail.To = emailAddress_To;
            targetDictation.SendReservationInfo.EMail.Cc = emailAddress_Cc;
            targetDictation.SendReservationInfo.EMail.Bcc = emailAddress_Bcc;
            targetDictation.SendReservationInfo.EMail.Subject = cfgWfAdaptationRuleDetail.strSubject;
            targetDictation.SendReservationInfo.EMail.Body = cfgWfAdaptationRuleDetail.strBody;
            // When no receiver list had an entry, the profile name and ID are empty and 0 here.
            targetDictation.SendReservationInfo.EMail.Profile = profileName;
            targetDictation.SendReservationInfo.EMail.ProfileID = profileID;

            List<DictationReference> list_dictation = new List<DictationReference>();
            list_dictation.Add(targetDictation);

            FolderReference targetFolder;
            // The reservation's source folder is the Adaptation folder, fetched from the
            // FileOperation singleton.
            FileOperation.Instance.GetFolder(out targetFolder, FolderType.Adaptation);

            CommandSpecification commandSpec;
            // The reservation targets the DictationEmail folder type. Its result is only logged,
            // and the specification is dropped.
            ResultCode rtnCode = ReservationDictation(targetFolder, list_dictation, FolderType.DictationEmail, out commandSpec);

            FileOperationLib.Log.Logging.Info(CLASSNAME, "SubmitForEmail_Adapt", string.Format("ReservationDictation : {0}", rtnCode));

            FileOperationLib.Log.Logging.Info(CLASSNAME, "SubmitForEmail_Adapt", "End");
        }

        /// <summary>
        /// FTPによるAdaptationDataの送信ルールを適用する
        /// </summary>
        /// <param name="targetDictation">送信対象の音声情報</param>
        /// <param name="cfgWfAdaptationRuleDetail">対象のルール情報</param>
        private void SubmitForFTP_Adapt(DictationReference targetDictation, CfgWfAdaptationRuleDetail cfgWfAdaptationRuleDetail)
        {
            FileOperationLib.Log.Logging.Info(CLASSNAME, "SubmitForFTP_Adapt", "Start");

            if (targetDictation == null)
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "SubmitForFTP_Adapt", "targetDictation == null");
                return;
            }

            /////////////////////////////////////////////
            // Profile Info
            /////////////////////////////////////////////
            targetDictation.SendReservationInfo = new Delivery();
            // E-mail is cleared so that only FTP is reserved on the new Delivery.
            targetDictation.SendReservationInfo.EMail = null;
            targetDictation.SendReservationInfo.FTP = new FTPData();
            // One FTPProfile is added per receiver entry, in configuration order, from its profile
            // number and name. An empty array gives an FTP reservation with no profiles.
            foreach (CfgWfFTPInfo ftpInfo in cfgWfAdaptationRuleDetail.arrFTPReceiver)
            {
                targetDictation.SendReservationInfo.FTP.Profiles.Add(new FTPProfile(ftpInfo.uiProfile, ftpInfo.strName));
            }

            List<DictationReference> list_dictation = new List<DictationReference>();
            list_dictation.Add(targetDictation);

            FolderReference targetFolder;
            FileOperation.Instance.GetFolder(out targetFolder, FolderType.Adaptation);

            CommandSpecification commandSpec;
            // Same reservation as the e-mail path, aimed at the DictationFTP folder type. The
            // result is only logged.
            ResultCode rtnCode = ReservationDictation(targetFolder, list_dictation, FolderType.DictationFTP, out commandSpec);

            FileOperationLib.Log.Logging.Info(CLASSNAME, "SubmitForFTP_Adapt", string.Format("ReservationDictation : {0}", rtnCode));

            FileOperationLib.Log.Logging.Info(CLASSNAME, "SubmitForFTP_Adapt", "End");
        }
        #endregion

        #region 型交換
        /// <summary>
        /// ファイルを指定された形式へ変換する。
        /// </summary>
        /// <param name="parentFolder">対象 親フォルダ</param>
        /// <param name="tagetPath">変換先パス</param>
        /// <param name="dictationList">対象 音声ファイルリスト</param>
        /// <param name="audioFormat">変換後の音声形式</param>
        /// <param name="isDelete">オリジナル削除フラグ</param>
        /// <param name="deleteOption">オリジナル削除オプション</param>
        /// <param name="started">コマンド開始天牛</param>
        /// <param name="commandSpec">規定のコマンドリスト</param>
        /// <returns>処理結果</returns>
        internal ResultCode ConvertItems(FolderReference parentFolder, string tagetPath,
            List<DictationReference> dictationList, AudioFormat audioFormat, bool isDelete, DeleteKinds deleteOption, DateTime started,
            out CommandSpecification commandSpec)
        {
            // commandSpec stays null on every early return.
            commandSpec = null;

            //****************************************************************
            //  引数チェック処理
            //****************************************************************
            if (parentFolder == null || dictationList == null)
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "ConvertItems", ResultCode.InvalidArguments.ToString());
                return ResultCode.InvalidArguments;
            }

            // An empty list is reported as CopyNothingFile, the code used for an empty file set.
            if (dictationList.Count == 0)
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "ConvertItems", ResultCode.CopyNothingFile.ToString());
                return ResultCode.CopyNothingFile;
            }

            // 2006.12.18 Changed Transcriptionist用の
            // トレイはNG仕様だが、デバイス用のトレイは使えないと
            // 困る為、Transcriptionist用のトレイ
            // (FolderType.TranscriptionistTray)は片側禁止
            if (this.IsVirtualFolder(parentFolder.FolderType) &&
                parentFolder.FolderType != FolderType.TranscriptionistTray)
            {
                // Reached for every virtual folder type except TranscriptionistTray.
                FileOperationLib.Log.Logging.Error(CLASSNAME, "ConvertItems", msgVirtualFolder);
                return ResultCode.VirtualFolder;
            }

            // Only one conversion at a time: a running ConvertDictation command makes this request
            // return SousaIsNG.
            if (IsWorking(AsyncCommand.ConvertDictation))
            {
                FileOperationLib.Log.Logging.Warn(CLASSNAME, "ConvertItems", msgWorking);
                return ResultCode.SousaIsNG;
            }

            FileOperationLib.Log.Logging.Info(CLASSNAME, "ConvertItems", FileOperationLib.Log.Logging.Args(FileOperationLib.Log.Logging.Str(parentFolder.TargetPath), tagetPath, dictationList, audioFormat, deleteOption, started));

            // The specification is set before Start, so the caller keeps it even when the start
            // fails.
            commandSpec = new CommandSpecification(false, AsyncCommand.ConvertDictation);

            //****************************************************************
            //  コマンドパラメータ作成
            //****************************************************************
            ConvertDictationParam param = new ConvertDictationParam();
            param.ParentFolder = parentFolder;
            // tagetPath is stored as given, without a null or existence test. The parent folder
            // supplies the source side.
            param.DestPath = tagetPath;
            param.DictationList = dictationList;
            param.AudioFormat = audioFormat;

            // The delete flag and kind are passed through unchanged to the conversion command.
            param.OriginalDelete = isDelete;
            param.DeleteKind = deleteOption;

            //****************************************************************
            //  コマンド開始
            //****************************************************************
            ConvertDictationCommand me = new ConvertDictationCommand(started);
            // On failure nothing is registered, and CommandNotAsync is returned.
            if (!me.Start(param, true))
            {
                FileOperationLib.Log.Logging.Error(CLASSNAME, "ConvertItems", msgAsyncCommandStartError);
                return ResultCode.CommandNotAsync;
            }
            lock (workingCommandSync)
            {
                // Registered under the fixed ConvertDictation kind, the same kind that the
                // IsWorking test above checks.
                workingCommand.Add(me, AsyncCommand.ConvertDictation);
            }
            return ResultCode.Success;
        }

        #endregion
    }
}
