/*
 * Copies files from a newly plugged-in device to the configured download folder, and drives a
 * progress dialog, a tray-animation event and caller-registered callbacks along the way.
 * AddDeviceEvent reaches ProcessConnect, which marks the object busy, blocks further device-add
 * events and hands the first connected device to DownloadFolders. DownloadFolders validates the
 * destination, runs ExecuteDownload on the thread pool and passes its DownloadResult to
 * FinalizeDownload, which closes the dialog, reports the outcome and clears the busy state.
 * Progress events raised during the copy open or update the dialog through ParentForm.Invoke under
 * progDlgSyncObj.
 */
using DSS.App.FileDownloader.DeviceUtils;
using DSS.App.FileDownloader.DownloadUtils;
using DSSLogger;
using GlossaryLibrary;
using OptionManager;
using ODTD.Util;
using ODTD.Util.Dialog;
using ODTD.Util.IF;
using ODTD.Util.IF.Config;
using ODTD.Util.Log;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DSS.App.FileDownloader.Properties;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// FileDownloader の本体を集約するクラスです。
    /// とくにデバイス挿入からのダウンロード処理を扱います。
    /// </summary>
    public class FileDownloaderMain
    {
        #region Fields

        /// <summary>
        /// Public so outside code can close the progress dialog; DownloadFolders points it at
        /// ProgressStop before each download starts.
        /// </summary>
        public Action ProgressCancelDelegate;  //ProgressDialogのCancelボタン押下時の動作に設定するデリゲート

        /// <summary>
        /// While true, ExecuteDeviceAddAndRemoveCallback skips its callback; that method reads and
        /// sets it under exclusionSynchronizar, and outside code can also set it through
        /// IsWorkingExclusion.
        /// </summary>
        private bool isWorkingExclusion = false; //デバイスチェック関連（Add,Remove）の実行中かどうかを示すフラグ
        private object exclusionSynchronizar = new object(); //デバイスチェック関連（Add,Remove）の排他をとるためのロックオブジェクト
        /// <summary>
        /// Overwritten from configuration at the start of every DownloadFolders call.
        /// </summary>
        private bool deletesOriginalFile = true; //ファイルダウンロード成功時に元のファイルを削除するかどうかの設定値。true:削除する false:削除しない

        /// <summary>
        /// Written through the write-only IsTerminateProgram property; Wait polls it so it can end
        /// early.
        /// </summary>
        private bool isTerminateProgram = false;

        /// <summary>
        /// Set true on device connect and reset in FinalizeDownload's finally block or on the early
        /// returns in DownloadFolders.
        /// </summary>
        private bool isDownloading = false; //ダウンロード中かどうかを示すフラグ
        private bool isMovingToRegularFolder = false; //生データを生データのフォルダに移動中かどうか
       
        private DeviceUtils.DeviceManager deviceManager; //デバイス関連（Removerや接続済みデバイスリストなど）を管理するクラス

        /// <summary>
        /// Form whose thread owns the progress dialog; every dialog change is marshalled onto it
        /// with Invoke, and it is set as the dialog's owner.
        /// </summary>
        private System.Windows.Forms.Form ParentForm;
        /// <summary>
        /// Null whenever no dialog is open; ProgressStart creates it, and ProgressStop or
        /// progressDialog_FormClosing clears it, all under progDlgSyncObj.
        /// </summary>
        private ProgressDialog progressDialog;
        /// <summary>
        /// Refreshed from configuration by DownloadFolders on each device connect.
        /// </summary>
        private string destinationFolderPath = String.Empty;

        private NotificationResult result = new NotificationResult();  //通知文字列(StringBuilderクラス)を格納するクラス
        
        /// <summary>
        /// These callback fields are multicast: each Add...Callback method appends with +=, so
        /// every registered handler runs on each call, and a field stays null until something is
        /// registered.
        /// </summary>
        private Action<bool> deviceAddAndRemoveCallback = null;
        private Action addDeviceCallback = null;
        private Action startDownloadCallback = null;
        private Action endDownloadCallback = null;
        private Action informDownloadFinishedCallback = null;
        private Action<ErrorType> informErrorOccurredCallback = null;

        private object progDlgSyncObj = new Object(); //プログレスダイアログを排他制御するロックオブジェクト

        /// <summary>
        /// ダウンロード中かどうかを示すイベント
        /// ダウンロードアプリの起動後について、１回でもデバイス認識し、ダウンロード処理を行った場合に利用
        /// ※いずれかの利用者（ツール）が利用中かどうかの判断に利用するため、ログの表示に関するイベントとは別にする
        /// </summary>
        private event DownloadingEventHandler downloadingNotifyEvent = null;

        #endregion //Fields
        #region Properties

        /// <summary>
        /// デバイスチェック関連（Add,Remove）の排他をとるためのロックオブジェクト
        /// </summary>
        public object ExclusionSynchronizar
        {
            // Exposes the same lock that ExecuteDeviceAddAndRemoveCallback takes, so outside code
            // can serialize its work with that callback.
            get { return this.exclusionSynchronizar; }  
        }

        /// <summary>
        /// デバイスチェック関連（Add,Remove）の実行中かどうかを示すフラグ
        /// </summary>
        public bool IsWorkingExclusion
        {
            get { return this.isWorkingExclusion; }
            set { this.isWorkingExclusion = value; }
        }

        public bool IsTerminateProgram
        {
            set { this.isTerminateProgram = value; }
        }

        /// <summary>
        /// ダウンロード中かどうかを示すフラグ
        /// </summary>
        public bool IsDownloading
        { 
            get { return this.isDownloading; }
        }

        public bool IsMovingToRegularFolder
        { 
            get { return this.isMovingToRegularFolder; } 
        }

        public bool IsExistProgress
        {
            get
            {
                // Reads the dialog field under the same lock that ProgressStart and ProgressStop
                // use when they change it, so the answer agrees with them.
                lock (this.progDlgSyncObj)
                {
                    if (this.progressDialog != null)
                    {
                        return true;
                    }

                    return false;
                }
            }
        }

        #endregion //Properties



        /// <summary>
        /// deviceManagerのイベントにProcessConnectを設定
        /// </summary>
        /// <param name="devmgr">DeviceManagerのオブジェクト</param>
        public FileDownloaderMain(DeviceUtils.DeviceManager devmgr, System.Windows.Forms.Form form)
        {
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            this.deviceManager = devmgr;
            // ProcessConnect runs each time the device manager raises AddDeviceEvent, and it
            // starts the whole download sequence.
            this.deviceManager.AddDeviceEvent += this.ProcessConnect;
            this.ParentForm = form;
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// デバイスのプラグイン検出イベントの登録を解除します
        /// </summary>
        ~FileDownloaderMain()
        {
            this.deviceManager.AddDeviceEvent -= this.ProcessConnect;
        }

        /// <summary>
        /// 指定された時間経過もしくは、終了リクエスト発行まで待つ
        /// </summary>
        /// <param name="waitSec">待つ時間（秒）</param>
        private void Wait(int waitSec)
        {
            // Polls every 250 ms. Elapsed seconds are truncated to an int, so with waitSec 2 the
            // loop ends once 2 full seconds have passed, somewhere between 2 and about 2.25 s
            // after the call. A waitSec of 0 or less returns at once, and setting
            // IsTerminateProgram ends the wait at the next poll.
            DateTime dt = DateTime.Now;
            while (true)
            {
                //時間経過または、終了リクエストならブレーク
                if ((int)(DateTime.Now - dt).TotalSeconds >= waitSec || this.isTerminateProgram)
                {
                    break;
                }

                Thread.Sleep(250);
            }
        }

        public delegate void DownloadingEventHandler(Object sender, DownloadingEventArgs e);

        public void ActivateEventNotify(DownloadingEventHandler downloadingEventHandler)
        {
            // Each handler is wrapped and added to downloadingNotifyEvent, which
            // StartNotifyIconAnimation raises with true and EndNotifyIconAnimation raises with
            // false.
            this.downloadingNotifyEvent += new DownloadingEventHandler(downloadingEventHandler);
        }

        public void AddDeviceCallback(Action action)
        {
            this.addDeviceCallback += action;
        }
    
        public void AddDeviceAddAndRemoveCallback(Action<bool> action)
        {
            this.deviceAddAndRemoveCallback += action;
        }

        public void AddStartDownladCallback(Action action)
        {
            this.startDownloadCallback += action;
        }

        public void AddEndDownladCallback(Action action)
        {
            this.endDownloadCallback += action;
        }

        public void AddInformDownloadFinishedCallback(Action function)
        {
            this.informDownloadFinishedCallback += function;
        }


        public void AddInformErrorOccurredCallback(Action<ErrorType> action)
        {
            this.informErrorOccurredCallback += action;
        }

        private void ProgressEvent(object sender, DownloadProgressEventArgs e)
        {
            // 進捗表示
            if (!IsExistProgress)
            {
                ProgressStart(e);
            }
            else
            {
                ProgressUpdate(e);
            }
        }

        private void ProgressStart(DownloadProgressEventArgs e)
        {
            lock (progDlgSyncObj)
            {
                // The dialog object is created on the calling thread while the lock is held, and
                // only its setup and Show run on the UI thread. Invoke blocks until that finishes,
                // so the lock covers the whole start.
                this.progressDialog = new ProgressDialog();
                this.progressDialog.FormClosing += new FormClosingEventHandler(progressDialog_FormClosing);

                ParentForm.Invoke((Action)(() =>
                {
                    progressDialog.FromLabelproperty = string.Format(Glossary.GetString(GlossaryIDConst.IDs.LabelFromFolder), e.FolderName);
                    progressDialog.ToLabelProperty = string.Format(Glossary.GetString(GlossaryIDConst.IDs.LabelToFolder), e.FileName);
                    progressDialog.RemainingLabelProperty = e.RemainSize.ToString();
                    progressDialog.ProgressBarProperty = e.Progress;
                    progressDialog.Text = Glossary.GetString(GlossaryIDConst.IDs.FileMoving);
                    progressDialog.Animation = Resources.Animation_FileMove;
                    progressDialog.Owner = ParentForm;
                    progressDialog.TopMost = true;
                    // The cancel handler is attached only if a download manager is current at this
                    // moment; ExecuteDownload clears that field in its finally block.
                    if (this._currentDownloadManager != null)
                    {
                        progressDialog.CancelButtonClicked += ProgressDialog_CancelButtonClicked;
                    }
                    progressDialog.Show();
                }));
            }
        }

        private void ProgressDialog_CancelButtonClicked(object sender, EventArgs e)
        {
            // Once ExecuteDownload has finished, the manager is null, so a late click has no
            // effect.
            if (this._currentDownloadManager != null)
            {
                //ダウンロード中止
                this._currentDownloadManager.CancelRequest();
            }
            //ここでのプログレスクローズはしない、本処理の終了時にクローズする。
        }

        private void ProgressUpdate(DownloadProgressEventArgs e)
        {
            ParentForm.Invoke((Action)(() =>
                {
                    lock (progDlgSyncObj)
                    {
                        // The dialog may have been closed and cleared between the progress event
                        // and this UI-thread call; in that case the update is dropped.
                        if (this.progressDialog == null)
                        {
                            return;
                        }

                        progressDialog.FromLabelproperty = string.Format(Glossary.GetString(GlossaryIDConst.IDs.LabelFromFolder), e.FolderName);
                        progressDialog.ToLabelProperty = string.Format(Glossary.GetString(GlossaryIDConst.IDs.LabelToFolder), e.FileName);
                        progressDialog.RemainingLabelProperty = e.RemainSize.ToString();
                        progressDialog.ProgressBarProperty = e.Progress;
                    }
                }));
        }

        private void ProgressStop()
        {
            ParentForm.Invoke((Action)(() =>
                {
                    lock (progDlgSyncObj)
                    {
                        // Created is checked so that a dialog whose window was never made, or is
                        // already destroyed, is not closed again.
                        if (this.progressDialog != null && progressDialog.Created)
                        {
                            // Clearing ProgressCancel before Close keeps
                            // progressDialog_FormClosing from disposing and nulling the dialog;
                            // this method does both itself just below.
                            progressDialog.ProgressCancel = false;
                            System.Threading.Thread.Sleep(500);
                            progressDialog.Close();
                            progressDialog.Dispose();
                            progressDialog = null;
                        }
                    }
                }));
        }

        private void progressDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            ProgressDialog progress = sender as ProgressDialog;

            if (progress == null)
            {
                return;
            }

            // Only a close with ProgressCancel set is handled here. It releases the dialog so
            // IsExistProgress turns false and the next progress event opens a fresh one. Closes
            // made by ProgressStop arrive with the flag already cleared.
            if (progress.ProgressCancel)
            {
                lock (progDlgSyncObj)
                {
                    progressDialog.Dispose();
                    progressDialog = null;
                }
            }
        }

        /// <summary>
        /// "DeviceAddAndRemoveCallback"を実行します。
        /// </summary>
        private void ExecuteDeviceAddAndRemoveCallback(bool isBusy)
        {
            bool lockAcquired = false; // ロック取得フラグ
            bool deviceAddAndRemoveProcessing = false; // this.isWorkingExclusionの動作制御に使用  Trueなら一時的に動作許可

            try
            {
                // Monitor is re-entrant, so a call made on the same thread from inside the
                // callback gets the lock again. The isWorkingExclusion check below is what stops
                // such a nested call, which then returns without running the callback.
                Monitor.Enter(this.exclusionSynchronizar);
                lockAcquired = true;  //lock取得
                if(!lockAcquired)
                {
                    return;
                }

                // Trueは、この実行中にExecuteDeviceAddAndRemoveCallback()を呼ばない。
                if (isWorkingExclusion)
                {
                    return;
                }
                // Trueにして実行する。
                this.isWorkingExclusion = true; //排他動作に入ったのでTrueに設定する。
                // Records that this call set the flag, so the finally block resets it only in that
                // case and never clears a flag set elsewhere.
                deviceAddAndRemoveProcessing = true; //排他解除と判定させる

                
                // 排他処理完了時にロックを解放する処理は Exceptionを考えると finallyで別途まとめて実施する。
                
                // デバイスチェック関連（Add,Remove）を行うツールへ通知を行う
                // ※デリゲートが設定されていなければメソッド呼び出ししておこうとしても実行できないので、念のためにチェックを先に行う
                if (this.deviceAddAndRemoveCallback == null)
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "this.deviceAddAndRemoveCallback = null", null);
                    return; //エラー発生ならリターン。ガード節スタイルなのでここでOK。
                }

                this.deviceAddAndRemoveCallback(isBusy);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
            finally
            {
                // 排他解除（停止）
                if (deviceAddAndRemoveProcessing)
                {
                    this.isWorkingExclusion = false; 
                }

                //自分自身で取得したロックを解放
                //※必ずfinallyでロックを解除するようにしておく。
                if (lockAcquired)
                {
                    Monitor.Exit(this.exclusionSynchronizar);
                }
            }
        }

        /// <summary>
        /// 「DeviceAddCallback」を実行します。
        /// </summary>
        private void ExecuteDeviceAddCallback()
        {
            // 通知文字列(StringBuilderクラス)に対し、日時とデバイス挿入された旨の文字列を追加する
            addDeviceCallback();
        }

        /// <summary>
        /// 「StartDownloadCallback」を実行します。
        /// </summary>
        private void ExecuteStartDownloadCallback()
        {
            // ダウンロード開始を通知
            // ※デリゲートが設定されていなければメソッド呼び出ししておこうとしても実行できないので、念のためにチェックを先に行う
            if (this.startDownloadCallback == null)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "this.startDownloadCallback = null", null);
                return; //エラー発生ならリターン。ガード節スタイルなのでここでOK。
            }
            this.startDownloadCallback();
        }

        /// <summary>
        /// 「EndDownloadCallback」を実行します。
        /// </summary>
        private void ExecuteEndDownloadCallback()
        {
            // ProgressStop runs only after this check passes, so the progress dialog is closed
            // here only when an end callback is registered.
            if (this.endDownloadCallback == null)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "this.endDownloadCallback = null", null);
                return; //エラー発生ならリターン。ガード節スタイルなのでここでOK。
            }

            // The dialog is closed before any listener hears that the download ended.
            ProgressStop();
            this.endDownloadCallback();
        }

        /// <summary>
        /// 「InformDownloadFinishedCallback」を実行します。
        /// </summary>
        private void ExecuteInformDownloadFinishedCallback()
        {
            // ダウンロード終了を外部に通知
            // ※デリゲートが設定されていなければメソッド呼び出ししておこうとしても実行できないので、念のためにチェックを先に行う
            if (this.informDownloadFinishedCallback == null)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "this.informDownloadFinishedCallback = null", null);
                return; //エラー発生ならリターン。ガード節スタイルなのでここでOK。
            }
            this.informDownloadFinishedCallback();
        }

        /// <summary>
        /// 「InformErrorOccurredCallback」を実行します。
        /// </summary>
        /// <param name="errorCode">発生したエラー</param>
        private void ExecuteInformErrorOccurredCallback(ErrorType errorCode)
        {
            // エラー発生を通知
            if (this.informErrorOccurredCallback == null)
            {
                // Unlike the other Execute methods, a missing error callback is not logged.
                return;
            }
            this.informErrorOccurredCallback(errorCode);
        }
        #region 読込み処理
        //<summary>
        //デバイスが接続（プラグイン）されたらファイルのダウンロードと通知を行います。
        //</summary>
        private void ProcessConnect(Object Sender, AddDeviceEventArgs e)
        {
            //ダウンロード開始。
            isDownloading = true;

            //ツール利用中をDeviceConnectFunctionに通知（いずれかのツール起動状況をデバイスチェックで確認するため）
            ExecuteDeviceAddAndRemoveCallback(true);

            // Further device-add events are skipped until FinalizeDownload or an early return in
            // DownloadFolders clears this flag, so a single download runs per insertion.
            deviceManager.SetDeviceAddSkip(true);
            // Raises downloadingNotifyEvent with true. The matching false comes from
            // EndNotifyIconAnimation, either in FinalizeDownload or in the early returns of
            // DownloadFolders.
            StartNotifyIconAnimation();

            //通知文字列に対し、日時とデバイス挿入された旨の文字列を追加する
            ExecuteDeviceAddCallback();

            //ダウンロード対象のデバイスを取得
            List<ConnectedDevice> connectedDevices = deviceManager.GetDevices();

            // Only the first device in the manager's list is downloaded. With an empty list, the
            // null device passes folder validation and reaches ExecuteDownload, which returns
            // ErrorNoDownloadDevice to FinalizeDownload.
            DownloadFolders(connectedDevices.FirstOrDefault()); // ツールで共通化したのでデバイスは１つでいいはず。
        }

        /// <summary>
        /// Re-entry guard for ExecuteDownload; it is set inside that method's try block and cleared
        /// in its finally block.
        /// </summary>
        private bool _isExecuteDownload = false;
        /// <summary>
        /// Manager of the running download, kept so the progress dialog's cancel button can reach
        /// it; null when no download runs.
        /// </summary>
        private DownloadManager _currentDownloadManager = null;

        //<summary>
        //ダウンロード対象データをダウンロード指定場所に移し、通知を行います  
        //</summary>
        //<param name="connectedDevice">ダウンロード対象のデバイス</param>
        private async void DownloadFolders(ConnectedDevice connectedDevice)
        {
            // As an async void method, this returns control to ProcessConnect at the await below,
            // while the copy continues on the thread pool.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            ConfigOptionWrapper confOB = new ConfigOptionWrapper();

            //コンフィグに設定されているファイルをダウンロード完了後に削除するかどうかを示すフラグの値をメンバ変数に格納
            this.deletesOriginalFile = confOB.EnableDeleteOriginalFile;

            //コンフィグに指定されているダウンロード先のフォルダパスをメンバ変数に格納
            this.destinationFolderPath = confOB.DownloadDestinationFolderPath;

            // The config values are copied into locals, so the background task works with the
            // settings read in this call.
            string path = this.destinationFolderPath;
            bool isDeleteOrg = this.deletesOriginalFile;

            // Neither the start nor the end download callback runs on this path, so listeners see
            // only the FolderCheckError.
            if (string.IsNullOrEmpty(path))
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "ダウンロード先フォルダパスが空です", null);

                // These early returns skip FinalizeDownload, so they clear isDownloading and the
                // device-add skip themselves.
                ExecuteInformErrorOccurredCallback(ErrorType.FolderCheckError); //ここまでは取得できているのでここでエラーメッセージ出力

                EndNotifyIconAnimation();
                this.isDownloading = false;
                deviceManager.SetDeviceAddSkip(false);
                return;
            }

            // ValidateFolderPath returns one pass or fail answer for existence and write access;
            // isAccessResult is only written to the log.
            bool isAccessResult;
            //目的のフォルダの存在確認とアクセス権限確認
            if (!ODTD.Util.ValidateFolder.ValidateFolderPath(path, out isAccessResult))
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), string.Format("ダウンロード先フォルダパスがないか、書き込み権限がありません：書き込み権限エラー（{0}）", isAccessResult), null);

                ExecuteInformErrorOccurredCallback(ErrorType.FolderCheckError);    //ここまで取得できているのでここでエラーメッセージ出力

                EndNotifyIconAnimation();
                this.isDownloading = false;
                deviceManager.SetDeviceAddSkip(false);
                return;
            }

            //ダウンロード処理
            ProgressCancelDelegate = new Action(ProgressStop);

            //ダウンロードが開始した旨を通知
            ExecuteStartDownloadCallback();

            // Task.Run with an async lambda unwraps the inner task, so the await yields the
            // DownloadResult itself, and FinalizeDownload runs whatever the outcome.
            // DateTime.Today is read once here, so a download that runs past midnight still uses
            // its starting day.
            FinalizeDownload(await Task.Run(() => ExecuteDownload(connectedDevice, path, DateTime.Today, isDeleteOrg)));


            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// 指定したデバイス上の対象データをダウンロードを処理します
        /// </summary>
        /// <param name="connectedDevice">デバイス情報</param>
        /// <param name="destPath">コピー先ドメントパス</param>
        /// <param name="downloadTime">バックアップフォルダ作成に使用する日付</param>
        /// <param name="isDeleteOrg">ダウンロード元のファイルを削除するかどうか</param>
        /// <returns>ダウンロード処理結果</returns>
        private async Task<DownloadResult> ExecuteDownload(ConnectedDevice connectedDevice, string destPath, DateTime downloadTime, bool isDeleteOrg)
        {
            //  処理中再入している場合は処理をキャンセルします
            if (this._isExecuteDownload)
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "ダウンロード中に再入しました。");

                // This return sits before the try block, so the finally does not clear the guard
                // flag or the manager of the download that is already running.
                return DownloadResult.WarnDownloadProcessing;
            }

            try
            {
                this._isExecuteDownload = true; //ダウンロード中

                //ダウンロードマネージャー
                var downloadManager = new DownloadManager();

                //キャンセル用に外部公開
                this._currentDownloadManager = downloadManager;

                //デバイス確認
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "ダウンロード対象デバイス確認");
                // A null device still passes through the finally block, which resets the guard and
                // the manager set above.
                if (connectedDevice == null)
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "ダウンロード対象デバイスが接続されていません", null);

                    return DownloadResult.ErrorNoDownloadDevice;
                }
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), $"ダウンロード対象デバイス:ドライブ={connectedDevice.DriveLetter}, VID={connectedDevice.VendorID:X}, PID={connectedDevice.ProductID:X}");

                //ダウンロードファイル列挙
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "ダウンロード対象取得開始");
                List<string> deviceFiles = new List<string>();
                // For a DriveLetter of E this gives E:\, the drive root that is passed to
                // GetTargetFiles.
                var sourcePath = connectedDevice.DriveLetter + ":\\";
                // Enumeration runs on another pool task; the out list is filled inside the lambda
                // and read only after the await.
                var result = await System.Threading.Tasks.Task.Run(() => downloadManager.GetTargetFiles(sourcePath, out deviceFiles));
                if (result.IsError()) //ダウンロードファイル列挙でエラーが発生
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), $"ダウンロードファイル列挙でエラーが発生しました：{ result}", null);

                    return result;
                }
                // NoTargetFiles here means the device holds nothing to download. It is not treated
                // as an error.
                if (result == DownloadResult.NoTargetFiles) //対象がない
                {
                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), $"ダウンロード対象がありません：{ result}");

                    return result;
                }

                //ダウンロード対象チェック
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "ダウンロード対象チェック開始");
                var targetFiles = new List<string>();
                var downloadPath = destPath;
                // The check receives the destination path and narrows deviceFiles down to
                // targetFiles. Going by the log below, NoTargetFiles here means everything was
                // already downloaded.
                result = await System.Threading.Tasks.Task.Run(() => downloadManager.CheckDownloadTargetFiles(deviceFiles, downloadPath, out targetFiles));
                if (result.IsError()) //ダウンロード対象チェックでエラーが発生
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), $"ダウンロード対象チェックでエラーが発生しました：{ result}", null);

                    return result;
                }
                if (result == DownloadResult.NoTargetFiles) //対象がない
                {
                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), $"すでにダウンロード済みです：{ result}");

                    return result;
                }

                //バックアップディレクトリ作成
                var backupPath = string.Empty;
                // Unlike the steps around it, this runs directly on the current task; the folder
                // is created under FileOperator's backup parent using downloadTime.
                result = downloadManager.CreateBackupFolder(FileOperator.GetBackupParentPath(), downloadTime, out backupPath);
                if (result.IsError()) //バックアップディレクトリ作成でエラーが発生
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), $"バックアップフォルダ作成でエラーが発生しました：{ result}", null);

                    return result;
                }

                //ダウンロード設定
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "ダウンロード開始");
                downloadManager.BackupPath = backupPath;
                downloadManager.DownloadPath = downloadPath;
                downloadManager.DownloadTargetFiles = targetFiles;
                // Path.GetFileName returns the last path segment, so D:\Data\Inbox yields Inbox,
                // while a path ending in a separator yields an empty name.
                downloadManager.DownloadFolderName = Path.GetFileName(downloadPath);
                downloadManager.IsDeleteOriginal = isDeleteOrg;

                // Progress is reported while the manager works inside Task.Run below, which is why
                // the dialog code marshals its changes through ParentForm.Invoke.
                downloadManager.DownloadProgressEvent += this.ProgressEvent;

                //ダウンロード実行
                result = await System.Threading.Tasks.Task.Run(() => downloadManager.ExecuteDownload());
                // Error is checked before cancel, so a result matching both is logged as an error;
                // all three outcomes are returned unchanged.
                if (result.IsError()) //ダウンロードでエラーが発生
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), $"ダウンロードでエラーが発生しました：{ result}", null);
                }
                else if (result.IsCanceld()) //キャンセルされた
                {
                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), $"ダウンロードがキャンセルされました：{ result}");
                }
                else
                {
                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), $"ダウンロードが成功しました：{ result}");
                }
             

                return result;
            }
            finally
            {
                // Runs on every return inside try, including the null-device and no-target paths,
                // so the next insertion can download and a late cancel click finds no manager.
                this._isExecuteDownload = false;
                this._currentDownloadManager = null;
            }
        }

        /// <summary>
        /// 終了時の処理を行い、ダウンロードを停止させます  
        /// </summary>
        /// <param name="result">ダウンロード処理結果</param>
        private void FinalizeDownload(DownloadResult result)
        {
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");
            // Everything runs inside try, so the finally block clears isDownloading and re-enables
            // device-add events even if a callback throws.
            try
            {
                //ダウンロード終了を通知
                ExecuteEndDownloadCallback();

                //タスクトレイアイコンのアニメーション停止
                EndNotifyIconAnimation();

                //本体側のMessageBoxをブロックさせないためにダウンロード終了通知前に待つ
                Thread.Sleep(500);

                //対象ファイルなし
                if (result == DownloadResult.NoTargetFiles)
                {
                    // NoTargetFiles ends here with only the end callback and the animation stop;
                    // no error or finished callback is raised.
                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT result=[{0}]", result.ToString());
                    return;
                }

                //ダウンロード先フォルダがアクセス不能などの場合、エラー通知
                if (result == DownloadResult.ErrorDownloadFolderAccess)
                {
                    // Folder access errors get the same FolderCheckError that the early checks in
                    // DownloadFolders use; every other error becomes Fialed.
                    ExecuteInformErrorOccurredCallback(ErrorType.FolderCheckError);
                }
                else if (result.IsError())
                {
                    //ダウンロードに失敗
                    ExecuteInformErrorOccurredCallback(ErrorType.Fialed);
                }

                // Only Success raises the finished callback; any other result that IsError does
                // not flag ends with no inform callback.
                if (result == DownloadResult.Success)
                {
                    //ダウンロード成功
                    ExecuteInformDownloadFinishedCallback();
                }
           }
            finally
            {
                this.isDownloading = false;
                 
                //コネクトイベント停止解除
                deviceManager.SetDeviceAddSkip(false);
            }
            // Not reached on the NoTargetFiles return, which logs its own OUT line above.
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT result=[{0}], this.result.NoticeList.Count=[{1}]", result.ToString(), this.result.NoticeList.Count.ToString());
        }

        #endregion
        #region アイコンアニメーション

        /// <summary>
        /// アイコンのアニメーション開始
        /// </summary>
        public void StartNotifyIconAnimation()
        {
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            //通知アイコンアニメーション開始
            DownloadingEventArgs eventArgs = new DownloadingEventArgs(true);
            // Raising the event calls every handler registered through ActivateEventNotify, with
            // IsDownloading set to true.
            this.downloadingNotifyEvent(this, eventArgs);

            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }
        /// <summary>
        /// アイコンのアニメーション終了
        /// </summary>
        public void EndNotifyIconAnimation()
        {
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            //通知アイコンアニメーション終了
            DownloadingEventArgs eventArgs = new DownloadingEventArgs(false);
            this.downloadingNotifyEvent(this, eventArgs);

            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }
        #endregion

    }
}
