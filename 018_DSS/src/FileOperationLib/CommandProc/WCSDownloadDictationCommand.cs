/*
 * Runs a WCS download on a worker thread. It reads the device's dictation management database to
 * find files without a GUID in each folder whose property value is 0, and asks the device for the
 * unsent dictations among them. It then checks the service is reachable, asks the user to confirm,
 * and may let them pick files. Each chosen dictation is downloaded to a temp file, sent to the
 * service, and gets the returned GUID written back, or has its status restored on failure.
 * Progress advances two steps per file. ThreadFunc guards against a second run on the same device
 * and signals WaitTillDownloadFinishedMsg when finished. Dialogs are run on the main window's form
 * thread through Invoke when that form is found.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OptionManagement;
using DSS.CommonGUILib;
using DSS.DeviceOperation;
using DSS.FileOperationLib.CommandParams;
using DSS.FileOperationLib.Log;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using DSS.WCSCommunicator;
using DSS.App.FileDownloader;



namespace DSS.FileOperationLib.CommandProc
{
	/// <summary>
	/// WCS連携ダウンロードコマンド
	/// </summary>
	internal sealed class WCSDownloadDictationCommand : CommandBase
    {
        /// <summary>
        /// クラス名
        /// </summary>
        private const string className = "WCSDownloadDictationCommand";

        /// <summary>
        /// WCSダウンロード用パラメータ
        /// </summary>
        private WCSDownloadParam wcsDownloadParam;

        /// <summary>
        /// WCSダウンロード（ローカルDL）
        /// ダウンロード先フォールダー名
        /// </summary>
        private string toFolder = string.Empty;

        /// <summary>
        /// WCSダウンロード（ローカルDL）
        /// ダウンロードファイル名
        /// </summary>
        private string fileName = string.Empty;

        /// <summary>
        /// WCSダウンロード（ローカルDL）
        /// 残りダウンロードサイズ
        /// </summary>
        private long remainSize = -1;


        // WCS連携ダウンロード用
        private long progressMax = 0L;
        /// <summary>
        /// Both progress counters are read through Interlocked in UpdateProgressNotify. progressMax
        /// is set to twice the number of files to process, and progressCurrent moves by one before
        /// and one after each file.
        /// </summary>
        private long progressCurrent = 0L;

        /// <summary>
        /// 未処理フラグの値
        /// </summary>
        private const uint NOTHING_DONE = 0x00000000;

        /// <summary>
        /// 中断フラグのマスク値
        /// </summary>
        private const uint ABORT_DONE = 0x00000001;

        /// <summary>
        /// キャンセルフラグのマスク値
        /// </summary>
        private const uint CANCEL_DONE = 0x00000002;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="started"> 開始日時 </param>
        internal WCSDownloadDictationCommand(DateTime started) : base(AsyncCommand.WCSDownload, started, new TimeSpan(0, 0, 0, 1))
		{
			Logging.Debug(className, "Constructor", Logging.Args(started));
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="started"> 開始日時 </param>
        /// <param name="command">非同期ダウンロードコマンドクラス</param>
        internal WCSDownloadDictationCommand(DateTime started, AsyncCommand command) : base(command, started, new TimeSpan(0, 0, 0, 1))
		{
			// Same as the other constructor, except the caller picks the command kind instead of
			// it being fixed to AsyncCommand.WCSDownload.
			Logging.Debug(className, "Constructor", Logging.Args(started, command));
        }

        /// <summary>
        /// 転送プロセススレッドメイン関数
        /// </summary>
        /// <param name="param">パラメータ</param>
        public override sealed void ThreadFunc(object param)
        {
            // A thread's Name can only be assigned once in .NET, so it is set only while still
            // null.
            if (null == Thread.CurrentThread.Name)
            {
                Thread.CurrentThread.Name = WCSDownloadDictationCommand.className;
            }

            Logging.Info(className, "ThreadFunc", Logging.Args(param));

            // The parameter is cast with as, so a different type becomes null rather than throwing
            // here.
            this.wcsDownloadParam = param as WCSDownloadParam;
            // The device flag makes this command run at most once per device object: a later call
            // returns straight away, after the same AfterProcess cleanup.
            if (wcsDownloadParam.TargetDevice.AlreadyWCSChecked)
            {
                // 重複実行の場合は何もしない
                AfterProcess(this);
                return;
            }
            // The flag is set before any work starts and is not cleared anywhere in this class, so
            // it stays set even if the download below ends early or fails.
            wcsDownloadParam.TargetDevice.AlreadyWCSChecked = true;


            // DownloadSelectionDialog を表示する際のイベントを作成
            if (fileOperation.WaitTillDownloadFinishedMsg == null)
            {
                // The event is created signaled but reset just below, so anyone waiting on it
                // blocks until this run reaches one of the Set calls.
                fileOperation.WaitTillDownloadFinishedMsg = new ManualResetEvent(initialState: true);
            }
            if (fileOperation.WaitTillDownloadFinishedMsg != null)
            {
                fileOperation.WaitTillDownloadFinishedMsg.Reset();
            }

            if (null == wcsDownloadParam)
            {
                Logging.Warn(className, "ThreadFunc", ResultCode.ABORT_INVALID_VALUE.ToString());
                EndProgress();
                AfterProcess(this);
                // DownloadSelectionDialog を表示しない
                if (fileOperation.WaitTillDownloadFinishedMsg != null)
                {
                    // This exit must also signal the event, otherwise waiters would stay blocked.
                    fileOperation.WaitTillDownloadFinishedMsg.Set();
                }
                return; // 異常終了
            }

            // メインの処理
            WCSDownloadCore();

            // DownloadSelectionDialog のシグナルを更新

            if (fileOperation.WaitTillDownloadFinishedMsg != null)
            {
                // The event is signaled whatever WCSDownloadCore returned, including its early
                // false exits.
                fileOperation.WaitTillDownloadFinishedMsg.Set();
            }

            // AfterProcess runs last, after the event is released, on both the normal path and the
            // duplicate-run path.
            AfterProcess(this);
        }

        /// <summary>
        /// 進捗バーの更新
        /// </summary>
        public override sealed void UpdateProgressNotify()
        {
            long progress = 0;

            long max = Interlocked.Read(ref this.progressMax);
            long current = Interlocked.Read(ref this.progressCurrent);
            if (0 < max)
            {
                // Percentage truncated toward zero: with 3 files, max is 6; at current 4 this
                // gives 4/6*100 = 66.67, shown as 66. If max is 0 the progress stays 0.
                progress = (long)((double)current / (double)max * 100);
            }

            // The labels and remaining size come from the last ReUpdateProgressNotify call; before
            // any call they are empty strings and -1.
            SetProgress((int)progress, this.toFolder, this.fileName, this.remainSize);
        }

        /// <summary>
        /// 進捗状態を再更新する為のメソッド
        /// </summary>
        /// <param name="_toFolder">相手フォルダー</param>
        /// <param name="_fileName">ファイル名</param>
        /// <param name="_remainSize">残り容量</param>
        /// <param name="_progresCurrent">進捗A</param>
        private void ReUpdateProgressNotify(string _toFolder, string _fileName, long _remainSize, long _progresCurrent)
        {
            // The destination label is always the fixed service name, whatever is passed in
            // _toFolder.
            this.toFolder = "Wireless Communication Service";
            this.fileName = _fileName;
            this.remainSize = _remainSize;
            // Stores the current step so UpdateProgressNotify can turn it into a percentage.
            this.progressCurrent = _progresCurrent;

            this.UpdateProgressNotify();
            // Blocks the worker for 50 ms after each refresh, so every file costs at least 100 ms
            // from its two refreshes.
            System.Threading.Thread.Sleep(50);
        }

        /// <summary>
        /// Flg指定
        /// </summary>
        /// <param name="endflg">キャンセルパラメータ</param>
        /// <returns>チェック後のキャンセルパラメータ</returns>
        private uint GetEndFlg(ref uint endflg)
        {
            // 中断
            if (true == this.IsAborted())
            {
                // Abort is OR-ed into the flags, keeping any bit already set.
                endflg |= ABORT_DONE;
            }

            // キャンセル
            if (true == this.IsCanceled())
            {
                // Cancel replaces the value rather than OR-ing, so after a cancel the result is
                // exactly CANCEL_DONE even if abort was also set.
                endflg = CANCEL_DONE;
            }

            // The result is both written back through ref and returned; the caller only tests it
            // for non-zero.
            return endflg;
        }

        #region WCS連携ダウンロード用

        /// <summary>
        /// WCS連携ダウンロードメイン
        /// </summary>
        public bool WCSDownloadCore()
		{
			// Holds the abort or cancel bits from GetEndFlg; it is checked before each file in the
			// download loop.
			uint endflg = NOTHING_DONE;
            MethodBase method = MethodBase.GetCurrentMethod();
            Logging.Info(method, "-- IN --");

            // ここから処理開始
            SetProgress(0, string.Empty, string.Empty, -1);
            // Marquee style is used while the file list is still being worked out and no total is
            // known yet.
            if (this.showProgress != null)
            {
                this.showProgress.Style = ProgressBarStyle.Marquee;
            }
            Device currentDevice = wcsDownloadParam.TargetDevice;

            // The folder property list read from this system info decides which folders are
            // searched below.
            SystemInformationSinceVer3 system3Info = currentDevice.storageDev.odiDev.systemInfo.system3Info;
            Dictionary<DeviceVoiceFolderNo, IReadOnlyList<string>> noGuidFileDir = new Dictionary<DeviceVoiceFolderNo, IReadOnlyList<string>>();

            // The handler wraps a copy of the device's management DB made in a temp folder; the
            // using block disposes it as soon as the GUID-less file lists have been read, before
            // any download begins.
            using (OlDictDBHandler cOldictDB = GetOlDictDB(wcsDownloadParam.TargetDevice))
            {
                if (cOldictDB == null)
                {
                    Logging.Debug(method, "Fail to get OLDICT.DB.");
                    // Returns before any progress style reset or read-only change, so nothing
                    // needs undoing here.
                    return false;
                }

                // WCSの送信状態として有効なフォルダ毎の未送信ファイルを取得する

                FolderPropertyList fileOperationMode = null;
                // If the folder property list cannot be read, the method returns false; the DB
                // handler is still disposed by the using block.
                if (DeviceOperation.ResultCode.Success != system3Info.GetFolderPropertyList(out fileOperationMode))
                {
                    return false;
                }

                // Indexes 0 to 6 map to folders A to G. Only folders whose property value is 0 get
                // an entry, so the dictionary may hold fewer than seven folders, or none.
                if (0 == (int)fileOperationMode.folderPropertyList[0])
                {
                    noGuidFileDir.Add(DeviceVoiceFolderNo.FolderA, cOldictDB.GetNoGuidFiles(OlDictDBHandler.DBTargetFolder.DB_TARGET_FOLDER_A));
                }
                if (0 == (int)fileOperationMode.folderPropertyList[1])
                {
                    noGuidFileDir.Add(DeviceVoiceFolderNo.FolderB, cOldictDB.GetNoGuidFiles(OlDictDBHandler.DBTargetFolder.DB_TARGET_FOLDER_B));
                }
                if (0 == (int)fileOperationMode.folderPropertyList[2])
                {
                    noGuidFileDir.Add(DeviceVoiceFolderNo.FolderC, cOldictDB.GetNoGuidFiles(OlDictDBHandler.DBTargetFolder.DB_TARGET_FOLDER_C));
                }
                if (0 == (int)fileOperationMode.folderPropertyList[3])
                {
                    noGuidFileDir.Add(DeviceVoiceFolderNo.FolderD, cOldictDB.GetNoGuidFiles(OlDictDBHandler.DBTargetFolder.DB_TARGET_FOLDER_D));
                }
                if (0 == (int)fileOperationMode.folderPropertyList[4])
                {
                    noGuidFileDir.Add(DeviceVoiceFolderNo.FolderE, cOldictDB.GetNoGuidFiles(OlDictDBHandler.DBTargetFolder.DB_TARGET_FOLDER_E));
                }
                if (0 == (int)fileOperationMode.folderPropertyList[5])
                {
                    noGuidFileDir.Add(DeviceVoiceFolderNo.FolderF, cOldictDB.GetNoGuidFiles(OlDictDBHandler.DBTargetFolder.DB_TARGET_FOLDER_F));
                }
                if (0 == (int)fileOperationMode.folderPropertyList[6])
                {
                    noGuidFileDir.Add(DeviceVoiceFolderNo.FolderG, cOldictDB.GetNoGuidFiles(OlDictDBHandler.DBTargetFolder.DB_TARGET_FOLDER_G));
                }
            }

            bool unsentOnly = true;
            // Only dictations not yet sent are requested; a null or empty result ends the run
            // below without contacting the service.
            List<IWCSDownloadDictation> downloadList = currentDevice.GetWCSDownloadFiles(noGuidFileDir, unsentOnly);

            // WCSの自動起動判定
            if (null != downloadList && 0 < downloadList.Count)
            {
                // Reachability is checked before the confirm dialog, so the user is asked only
                // when a send can be tried.
                if (false == IsConnectableWCS(wcsDownloadParam.WirelessDownloadSettings))
                {
                    EndProgress();

                    // WCSに接続できない旨のメッセージを表示する
                    ShowWCSConnectionErrorMsg();
                    Logging.Info(method, "IsConnectableWCS : WCSに接続できないため処理終了");
                    return false;
                }

                // WCSのダウンロード確認ダイアログを表示する
                if (false == ShowConfirmWCSDownload())
                {
                    Logging.Info(method, "ShowConfirmWCSDownload : ユーザがWCS経由ダウンロードを非選択");
                    // The read-only attribute has not been touched yet on this or the earlier
                    // exits, so returning directly leaves the device as it was.
                    return false;
                }
            }
            else
            {
                Logging.Info(method, "ダウンロード対象ファイルがないため処理終了");
                return false; // ダウンロードファイルが存在しない場合は終了
            }

            // ダウンロード選択画面を表示する
            if (wcsDownloadParam.SelectDictationWithAutoDownload)
            {
                // The progress display is closed while the selection dialog is open and brought
                // back with RestartProgress once the user confirms a non-empty choice.
                EndProgress();
                // A null or empty result means the user cancelled, the dialog failed, or nothing
                // was selected; in each case the run ends without downloading.
                List<IWCSDownloadDictation> tmpDownloadList = ShowDownloadSelection(downloadList);
                if (tmpDownloadList == null || tmpDownloadList.Count == 0)
                {
                    return false;
                }

                RestartProgress();
                // WCSダウンロードファイルの絞込みを反映(全ダウンロードファイルから絞込み)
                downloadList = tmpDownloadList;
            }

            // 進捗バーの再表示
            if (this.showProgress != null)
            {
                // Switches to a stepped bar now that the total is known. For N files, progressMax
                // becomes 2N: one step before and one after each file.
                this.showProgress.Style = ProgressBarStyle.Blocks;
            }

            // DL＆送信(ダウンロード前提とした初期化)
            Interlocked.Exchange(ref this.progressMax, (long)(downloadList.Count * 2));

            // ReadOnly属性はダウンロード中のみ変更する
            // 終了時、変更していたら元に戻す。
            bool orgReadOnly = false;
            // The device's read-only attribute is cleared only if it could be read and was set,
            // and the same condition governs restoring it after the loop.
            bool getReadOnlyAttrRet = currentDevice.GetReadOnlyAttrAccess(out orgReadOnly);
            if (getReadOnlyAttrRet && orgReadOnly != false)
            {
                currentDevice.SetReadOnlyAttribute(false /*ReadOnly解除*/);
            }

            // Collects one entry per failed file; the download or send failure text tells the two
            // kinds of failure apart.
            List<WCSDownloadErrorInfo> downloadErrorList = new List<WCSDownloadErrorInfo>();

            // 処理件数
            int cnt = 0;

            // Files are processed in list order. A failure on one file is recorded and the loop
            // moves on to the next.
            foreach (IWCSDownloadDictation dictation in downloadList)
            {
                // Checked before each file: on abort or cancel, the files already sent keep their
                // GUIDs and the remaining ones are left untouched.
                if (0 != GetEndFlg(ref endflg))
                {
                    // 中止
                    Logging.Info(method, "ユーザ選択によりダウンロード中止");
                    break;
                }

                // Pre-increment gives odd steps before each file: the first file shows 1/2N and
                // the second 3/2N.
                ReUpdateProgressNotify("", dictation.GetFileName(), 0, ++cnt);

                // When the temp download fails, no send is attempted and CleanUp is not called for
                // this file.
                if (true == dictation.DownloadToTemp())
                {
                    string outGuid = "";

                    // The GUID returned by the service is written back to the dictation, which
                    // keeps it out of later unsent lists built from GUID-less files.
                    if (SendDictationToWCS(dictation, wcsDownloadParam.WirelessDownloadSettings, out outGuid) == true)
                    {
                        dictation.WriteDownloadGUID(outGuid);
                    }
                    else
                    {
                        Logging.Error(method, "WCSへの送信に失敗 : {0}", dictation.GetFileName());
                        // On send failure the dictation's status is restored so it can be picked
                        // up again on a later run.
                        dictation.RestoreStatus();

                        WCSDownloadErrorInfo errorInfo = new WCSDownloadErrorInfo(dictation.GetFileName(), Glossary.GetString(StringId.MESID_SENDING_DICTATION_FAILED));
                        downloadErrorList.Add(errorInfo);
                    }

                    // CleanUp runs after both a successful and a failed send, once the temp file
                    // has been used.
                    dictation.CleanUp();
                }
                else
                {
                    Logging.Error(method, "ローカルへのダウンロードに失敗 : {0}", dictation.GetFileName());

                    WCSDownloadErrorInfo errorInfo = new WCSDownloadErrorInfo(dictation.GetFileName(), Glossary.GetString(StringId.MESID_DOWNLOAD_FAILED));
                    downloadErrorList.Add(errorInfo);
                }

                // Even steps mark each finished file, so after the last file current equals
                // progressMax and the bar shows 100.
                ReUpdateProgressNotify("", dictation.GetFileName(), 0, ++cnt);
            }

            // 獲得したReadOnly属性が有効かつ変更している場合は、元に戻す。
            if (getReadOnlyAttrRet && orgReadOnly != false)
            {
                // Restores the read-only attribute only when it was cleared above; after an early
                // break the loop still falls through to here.
                currentDevice.SetReadOnlyAttribute(true /*ReadOnly復帰*/);
            }

            // Ends the progress display before the result dialogs so it does not sit over them.
            EndProgress();

            if ((null != currentDevice) && (null != currentDevice.storageDev))
            {
                // The device's own download progress is set to 100 even when the loop ended early
                // through abort or cancel.
                currentDevice.storageDev.SetDownloadProgress(100);
            }

            // ダウンロードエラー件数が１件以上であれば、エラー内容表示画面を表示する
            if (downloadErrorList.Count > 0)
            {
                // Any failed file leads to the error list dialog. A run stopped by abort or cancel
                // with no failures gets the finished notice instead.
                ShowWCSDownloadError(downloadErrorList);
            }
            else
            {
                ShowDownloadFinished showFinished = new ShowDownloadFinished();
                showFinished.Show(currentDevice);
            }

            // In security mode, the marker file under the work layout's root folder is deleted
            // after the download.
            if (wcsDownloadParam.AppliedSecurityMode)
            {
                try
                {
                    IOptionManager optMgr = fileOperation.Processor.MyOptionmanager;
                    // The layout is chosen by the option manager's module type; a null layout
                    // skips the deletion.
                    System.Xml.XmlDocument xmlDoc = FileLayoutFactory.Instance.GetLayout(optMgr.GetModuleType());
                    if (xmlDoc != null)
                    {
                        FileLayout workLayout = FileLayout.CreateInstance(xmlDoc);
                        string workDirPath = workLayout.RootPath;
                        string workFilePath = Path.Combine(workDirPath, FileOperation.CHANGE_TO_SECURITY_MODE_INFO_FILE);
                        if (Directory.Exists(workDirPath))
                        {
                            if (File.Exists(workFilePath) == true)
                            {
                                // 削除不能の場合は、握りつぶす
                                // ダウンロード後は WM や FTRプラグインから上書きされる可能性があり、
                                // どちらかが完了すれば良いものとする
                                DSSFileUtil.FileDelete(workFilePath);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception while locating or deleting the marker file is logged and does
                    // not change the method's result.
                    Logging.Error(method, "click", e);
                }
            }

            Logging.Info(method, "-- OUT --");

            // True means the download loop was reached, even if some or all files failed or the
            // run was stopped early.
            return (true);
        }

        /// <summary>
        /// WCSの接続可能確認
        /// </summary>
        /// <param name="wdSettings">ワイヤレスダウンロード設定</param>
        /// <returns>true:接続可能, false:接続不可</returns>
        private bool IsConnectableWCS(AdvancedWirelessDownloadEx wdSettings)
        {
            // A fresh communicator is built from the configured host name and port for each check,
            // and a status request is used to test reachability.
            WCSCommunicatorMain wcsCom = new WCSCommunicatorMain(wdSettings.advancedWirelessDownload.hostName, (int)wdSettings.advancedWirelessDownload.port);
            CommandGetWCSStatus aCommand = new CommandGetWCSStatus();

            WCSResult result = wcsCom.ExecuteGetWCSStatus(aCommand);

            // Any result that WCSErrorCheck does not count as success is treated as unreachable,
            // and the code is logged.
            if (WCSErrorCheck.SUCCEEDED(result))
            {
                Logging.Info(MethodInfo.GetCurrentMethod() as MethodInfo, "ExecuteGetWCSStatus : SUCCESS");
                return (true);
            }

            Logging.Info(MethodInfo.GetCurrentMethod() as MethodInfo, "ExecuteGetWCSStatus : FAILED[{0}]", result.ToString());
            return (false);
    }

        /// <summary>
        /// WCS接続失敗時のメッセージ表示
        /// </summary>
        private void ShowWCSConnectionErrorMsg()
        {
            // The connection-failure message is shown directly from the calling worker thread, as
            // a topmost message box.
            MessageBoxOfTopMost.ShowMessageBox(Glossary.GetString(StringId.MESID_WCS_CONNECT_FAILED), Glossary.GetString(StringId.MESID_TITLE_GENERAL_INFO), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// OLDICT.DBファイルを取得して、接続可能な状態まで準備する。
        /// </summary>
        /// <param name="device">対象デバイス</param>
        /// <returns>DBハンドラ。取得できない場合は null</returns>
        private OlDictDBHandler GetOlDictDB(Device device)
        {
            string tmpPath;
            try
            {
                // The management DB is copied into a fixed subfolder of the user's temp folder,
                // which is created if missing.
                tmpPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), @"Minoza\WCSDL");
                if (System.IO.Directory.Exists(tmpPath) == false)
                {
                    System.IO.Directory.CreateDirectory(tmpPath);
                }

            }
            catch (Exception e)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), "error", e);
                // If the subfolder cannot be made, the temp folder itself is used, so a copy can
                // still be tried.
                tmpPath = System.IO.Path.GetTempPath();
            }

            string dbPath = System.IO.Path.Combine(tmpPath, "OLDICT.DB");
            // The device writes its management DB to dbPath; if that fails the caller gets null
            // and stops the run.
            if (device.GetDictationManageDB(dbPath))
            {
                // The handler is built with autoDeleteDB set to true and is disposed by the
                // caller's using block.
                return new OlDictDBHandler(dbPath, autoDeleteDB: true);
            }

            return null;
        }

        /// <summary>
        /// WCSへの送信処理
        /// </summary>
        /// <param name="dictation">送信するディクテーション</param>
        /// <param name="wdSettings">ワイヤレスダウンロード設定</param>
        /// <param name="guid">WCSから返されたGUID</param>
        /// <returns>true:送信成功, false:送信失敗</returns>
        private bool SendDictationToWCS(IWCSDownloadDictation dictation, AdvancedWirelessDownloadEx wdSettings, out String guid)
        {
            // guid starts empty so the out value is defined even when the service call fails.
            guid = string.Empty;

            WCSCommunicatorMain wcsCom = new WCSCommunicatorMain(wdSettings.advancedWirelessDownload.hostName, (int)wdSettings.advancedWirelessDownload.port);

            CommandDownloadDictation dlCmd = new CommandDownloadDictation();
            DeviceVoiceFolderNo deviceFolder = dictation.GetDeviceFolder();
            // The destination on the service side is looked up by the dictation's device folder in
            // the configured download paths.
            dlCmd.Destination = wdSettings.advancedWirelessDownload.downloadPath[deviceFolder];


            // The service is given the temp file produced by DownloadToTemp, so this must run
            // after a successful temp download and before CleanUp.
            dlCmd.TargetFile = dictation.GetDownloadTempFilePath();
            
            if (wdSettings.advancedWirelessDownload.renameDownload == OnOffSetting.On)
            {
                // Rename options are sent only when renaming is on, as the element array plus the
                // separator value cast to int.
                dlCmd.SetRenameSetting(GetRenameElementArray(wdSettings), (int)wdSettings.advancedWirelessDownload.renameSeparator);
            }

            if (wdSettings.advancedWirelessDownload.wavConversion == OnOffSetting.On)
            {
                String fPass = string.Empty;

                // The password for WAV conversion follows the dictation's folder; a folder other
                // than A to G gets an empty password.
                if (deviceFolder == DeviceVoiceFolderNo.FolderA)
                {
                    fPass = wdSettings.folderPassword.folderA;
                }
                else if (deviceFolder == DeviceVoiceFolderNo.FolderB)
                {
                    fPass = wdSettings.folderPassword.folderB;
                }
                else if (deviceFolder == DeviceVoiceFolderNo.FolderC)
                {
                    fPass = wdSettings.folderPassword.folderC;
                }
                else if (deviceFolder == DeviceVoiceFolderNo.FolderD)
                {
                    fPass = wdSettings.folderPassword.folderD;
                }
                else if (deviceFolder == DeviceVoiceFolderNo.FolderE)
                {
                    fPass = wdSettings.folderPassword.folderE;
                }
                else if (deviceFolder == DeviceVoiceFolderNo.FolderF)
                {
                    fPass = wdSettings.folderPassword.folderF;
                }
                else if (deviceFolder == DeviceVoiceFolderNo.FolderG)
                {
                    fPass = wdSettings.folderPassword.folderG;
                }
                else
                {
                    fPass = string.Empty;
                }

                // Conversion sound quality is passed as an int alongside the chosen folder
                // password.
                dlCmd.SetConversionSetting((int)wdSettings.advancedWirelessDownload.wavConversionSoundQuality, fPass);
            }

            // The service returns the GUID through the out parameter; on failure it is logged and
            // false is returned.
            WCSResult result = wcsCom.ExecuteDownloadDictation(dlCmd, out guid);

            if (WCSErrorCheck.SUCCEEDED(result))
            {
                Logging.Info(MethodInfo.GetCurrentMethod() as MethodInfo, "ExecuteDownloadDictation : SUCCESS");
                return (true);
            }

            Logging.Error(MethodInfo.GetCurrentMethod() as MethodInfo, "ExecuteDownloadDictation : FAILED[{0}]", result.ToString());
            return (false);
        }

        // リネーム設定の各要素を配列にまとめる
        private int[] GetRenameElementArray(AdvancedWirelessDownloadEx wdSettings)
        {
            AdvancedWirelessDownload awd = wdSettings.advancedWirelessDownload;
            // Nineteen values in a fixed order: file name, author, work type, job number, two
            // priority fields, three dates, then option items 1 to 10. SetRenameSetting receives
            // them by position, so the order matters.
            return new int[] {
                awd.ren_fileName,
                awd.ren_authorId,
                awd.ren_workTypeId,
                awd.ren_jobNumber,
                awd.ren_priority,
                awd.ren_priorityLevel,
                awd.ren_createdDate,
                awd.ren_completedDate,
                awd.ren_downloadedDate,
                awd.ren_optionItem1,
                awd.ren_optionItem2,
                awd.ren_optionItem3,
                awd.ren_optionItem4,
                awd.ren_optionItem5,
                awd.ren_optionItem6,
                awd.ren_optionItem7,
                awd.ren_optionItem8,
                awd.ren_optionItem9,
                awd.ren_optionItem10,
            };
         }

        /// <summary>
        /// 自動ダウンロードの確認ダイアログを表示
        /// </summary>
        /// <returns> true:ダウンロード実施, false:ダウンロード中止 </returns>
        private bool ShowConfirmWCSDownload()
        {
            try
            {
                // When the main window is found, the dialog is run on its thread through Invoke;
                // otherwise it is shown straight from the worker thread.
                Form parentForm = GetParentForm();
                if (parentForm == null)
                {
                    return ShowConfirmWCSDownloadDialog(parentForm);
                }
                else
                {
                    Func<Form, bool> ShowConfirmWCSDlg = new Func<Form, bool>(ShowConfirmWCSDownloadDialog);
                    // Invoke blocks the worker until the user closes the dialog and returns the
                    // dialog method's bool as an object.
                    return (bool)parentForm.Invoke(ShowConfirmWCSDlg, new object[] { parentForm });
                }
            }
            catch (Exception e)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), "error", e);
            }
            // Any exception while showing the dialog is logged and counted as declining the
            // download.
            return false;

        }
        /// <summary>
        /// Maps the dialog result: only Yes means download; Cancel and any other result mean stop.
        /// </summary>
        private bool ShowConfirmWCSDownloadDialog(Form parentForm)
        {
            DialogResult ret = DialogResult.None;
            using (ConfirmWCSDownloadDialog dlg = new ConfirmWCSDownloadDialog())
            {
                if (parentForm != null && parentForm.Visible == true)
                {
                    dlg.StartPosition = FormStartPosition.CenterParent;
                }
                else
                {
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                }

                // The progress display is closed before the modal dialog is shown so it does not
                // cover it.
                EndProgress();

                dlg.TopMost = true;
                dlg.ShowInTaskbar = true;
                // With no parent form the dialog is modal without an owner and is centered on the
                // screen.
                if (parentForm == null)
                    ret = dlg.ShowDialog();
                else
                    ret = dlg.ShowDialog(parentForm);

                if (ret == DialogResult.Cancel)
                {
                    return false;
                }
                else
                {
                    bool isDownload = true;
                    if (ret == DialogResult.Yes)
                    {
                        isDownload = true;
                    }
                    else
                    {
                        isDownload = false; // ダウンロード中止
                    }
                    return isDownload;
                }

            }


        }
        private List<IWCSDownloadDictation> ShowDownloadSelection(List<IWCSDownloadDictation> targetList)
        {
            // A null or empty list is returned unchanged without a dialog; the caller treats both
            // as nothing to download.
            if (targetList == null || targetList.Count == 0)
            {
                return targetList;
            }
            try
            {
                Form parentForm = GetParentForm();
                if (parentForm == null)
                {
                    return ShowDownloadSelectionDialog(targetList, parentForm);
                }
                else
                {
                    Func<List<IWCSDownloadDictation>, Form, List<IWCSDownloadDictation>> ShowDownloadSelectionFunc = new Func<List<IWCSDownloadDictation>, Form, List<IWCSDownloadDictation>>(ShowDownloadSelectionDialog);
                    // Runs the selection dialog on the main window's thread and waits for the
                    // chosen list.
                    return (List<IWCSDownloadDictation>)parentForm.Invoke(ShowDownloadSelectionFunc, new object[] { targetList, parentForm });
                }

            }
            catch (Exception e)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), "error", e);
            }
            // Reached only after an exception; null makes the caller end the run.
            return null;
        }
        /// <summary>
        /// Returns the user's selection only on OK; closing the dialog any other way returns null.
        /// </summary>
        private List<IWCSDownloadDictation> ShowDownloadSelectionDialog(List<IWCSDownloadDictation> targetList, Form parentForm)
        {
            using (DownloadSelectionWCSDialog dlg = new DownloadSelectionWCSDialog(targetList))
            {
                if (parentForm != null && parentForm.Visible == true)
                {
                    dlg.StartPosition = FormStartPosition.CenterParent;
                }
                else
                {
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                }

                dlg.TopMost = true;
                dlg.ShowInTaskbar = true;
                DialogResult ret = DialogResult.None;

                if (parentForm == null)
                    ret = dlg.ShowDialog();
                else
                    ret = dlg.ShowDialog(parentForm);

                if (ret == DialogResult.OK)
                {
                    return dlg.SelectedDictationFileList;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// WCSダウンロードの失敗情報を表示
        /// </summary>
        /// <param name="errors"> WCSダウンロードの失敗情報 </param>
        private void ShowWCSDownloadError(List<WCSDownloadErrorInfo> errors)
        {
            // Nothing is shown for a null or empty error list.
            if (errors == null || errors.Count == 0)
            {
                return;
            }
            try
            {
                Form parentForm = GetParentForm();
                if (parentForm == null)
                {
                    ShowWCSDownloadErrorDialog(errors, parentForm);
                }
                else
                {
                    Action<List<WCSDownloadErrorInfo>, Form> ShowWCSDownloadErrorFunc = new Action<List<WCSDownloadErrorInfo>, Form>(ShowWCSDownloadErrorDialog);
                    // Invoke blocks until the error dialog is closed, so the worker waits for the
                    // user before going on.
                    parentForm.Invoke(ShowWCSDownloadErrorFunc, new object[] { errors, parentForm });
                }

            }
            catch (Exception e)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), "error", e);
            }
        }
        /// <summary>
        /// The error dialog is built with the current module type from the option manager and the
        /// list of failed files with their messages.
        /// </summary>
        private void ShowWCSDownloadErrorDialog(List<WCSDownloadErrorInfo> errors, Form parentForm)
        {
            using (WCSDownloadErrorDialog dlg = new WCSDownloadErrorDialog(FileOperation.Instance.Processor.MyOptionmanager.GetModuleType(), errors))
            {
                if (parentForm != null && parentForm.Visible == true)
                {
                    dlg.StartPosition = FormStartPosition.CenterParent;
                }
                else
                {
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                }

                dlg.TopMost = true;
                dlg.ShowInTaskbar = true;

                if (parentForm == null)
                    dlg.ShowDialog();
                else
                    dlg.ShowDialog(parentForm);

            }
        }

        /// <summary>
        /// Finds the open form whose Text equals the current process's main window title; the first
        /// match wins. Returns null if no form matches, and the Process object is disposed either
        /// way.
        /// </summary>
        private Form GetParentForm()
        {
            using (Process currentProcess = Process.GetCurrentProcess())
            {
                string mainWindowTitle = currentProcess.MainWindowTitle;
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Text == mainWindowTitle)
                    {
                        return form;
                    }
                }
            }
            return null;

        }

        #endregion WCS連携ダウンロード用
    }
}
