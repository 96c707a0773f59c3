/*
 * Drives one recording session over CoreAudio and keeps a recovery list on disk, so recordings
 * that were not finished can still be turned into output files later by the static Restore. The
 * usual order is Initialize, SetRecordInfo, then Start and Stop (which may alternate), then
 * Finish, and finally Finalize. Each step that changes the session rewrites the recovery XML file
 * through XmlOperator, so the file follows _conferRecInfoList. Every method that changes state
 * first claims a static busy flag shared by all instances, and returns an error instead of waiting
 * if the flag is already taken. Stop notifications from the recording thread are raised again on
 * the thread that ran Initialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

using CSCore.CoreAudioAPI;

using OptionManagement;

using DSS;
using DSS.PlayerLib;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;

using CoreAudioLib.Utility;
using CoreAudioLib.Internal;

namespace CoreAudioLib
{
    /// <summary>
    /// CoreAudioを使用したレコーダ制御クラス
    /// </summary>
    public class CoreRecControl
    {
        #region ORG

        /// <summary>同一性判定用オブジェクト</summary>
        private static readonly object _threadSyncObj = new object();
        /// <summary>処理中フラグ</summary>
        private static bool _threadProcessing = false;

        #endregion====================

        #region PRIVATE MEMBER

        /// <summary>録音処理スレッド</summary>
        private RecordingThread _recordThread = null;
        /// <summary>録音情報リスト</summary>
        private ConferenceRecordingInfoList _conferRecInfoList = null;

        /// <summary><see cref="StoppedEvent"/>発行コントロール</summary>
        private Control _eventInvokeControl = null;

        #endregion====================

        #region PUBLIC METHOD

        /// <summary>
        /// 初期化
        /// </summary>
        public ResultCode Initialize()
        {
            // Every public operation shares one static busy flag, so a call made while any
            // instance is inside such an operation returns UNKNOWN_ERROR at once and does nothing.
            // Only the call that set the flag clears it.
            bool acquired = false;
            // An existing recovery file is loaded, so entries already in it stay in the list and
            // new sessions are added after them. Without a file, an empty list is created and
            // written at once, so the file exists from the first call.
            try
            {
                //------ 処理中状態に遷移 ------
                lock (_threadSyncObj)
                {
                    if (_threadProcessing)
                    {
                        // A re-entrant or concurrent call is reported as an error and nothing is
                        // loaded, so _conferRecInfoList and _eventInvokeControl may
                        // still be null afterwards.
                        return ResultCode.UNKNOWN_ERROR;
                    }
                    _threadProcessing = true;
                    acquired = true;
                }

                //****** 正操作 ******
                //------ 録音復帰情報ファイルパス取得 ------
                string recovefilePath = TemporaryOperator.GetRecoveryInfoFilePath();

                ConferenceRecordingInfoList recordInfoList = null;

                //------ 録音復帰情報ファイル存在チェック ------
                if (File.Exists(recovefilePath))
                {
                    //------ 録音復帰情報ロード ------
                    recordInfoList = XmlOperator.Read<ConferenceRecordingInfoList>(recovefilePath);
                }
                else
                {
                    //------ 録音情報リスト新規作成 ------
                    recordInfoList = new ConferenceRecordingInfoList();

                    //------ 録音復帰情報保存 ------
                    XmlOperator.Write<ConferenceRecordingInfoList>(recovefilePath, recordInfoList);
                }

                //------ 録音情報リスト保持 ------
                _conferRecInfoList = recordInfoList;

                //------ イベント発行コントロール生成 ------
                _eventInvokeControl = new Control();
                // CreateControl makes the control create its window handle on the calling thread.
                // RaiseStoppedEvent later uses BeginInvoke on this control to move StoppedEvent
                // onto that thread, and BeginInvoke needs the handle.
                _eventInvokeControl.CreateControl();

                return ResultCode.SUCCESS;
            }
            catch (Exception e)
            {
                // Any failure, such as a read or write error on the recovery file, is logged and
                // reported as UNKNOWN_ERROR. Fields assigned before the failing step keep their
                // new values.
                Logging.Error(MethodBase.GetCurrentMethod(),"Initialize failed.",e);
                return ResultCode.UNKNOWN_ERROR;
            }
            finally
            {
                //------ 正常終了状態に遷移 ------
                lock (_threadSyncObj)
                {
                    // The finally block clears the flag only when this call set it, so a skipped
                    // call leaves the flag of the running operation in place.
                    if (acquired)
                        _threadProcessing = false;
                }
            }
        }

        /// <summary>
        /// 終期化
        /// </summary>
        public ResultCode Finalize()
        {
            // Finalize uses the same busy flag, so while another operation is running it returns
            // UNKNOWN_ERROR and does no cleanup at all.
            bool acquired = false;
            try
            {
                //------ 処理中状態に遷移 ------
                lock (_threadSyncObj)
                {
                    if (_threadProcessing)
                    {
                        return ResultCode.UNKNOWN_ERROR;
                    }
                    _threadProcessing = true;
                    acquired = true;
                }

                //****** 正操作 ******
                //------ 録音復帰情報ファイルパス取得 ------
                string recordInfoPath = TemporaryOperator.GetRecoveryInfoFilePath();

                // If Initialize never loaded a list, no recovery file is written or deleted here,
                // but the list and thread references below are still cleared.
                if (_conferRecInfoList != null)
                {
                    // Entries that remain, meaning sessions set up by SetRecordInfo but not
                    // removed by a successful Finish, are saved so a later Restore can process
                    // them. An empty list instead deletes the recovery file, then deletes the
                    // recovery folder, the web conference folder and the top folder in that order,
                    // each only if IsEmptyFolder finds no file anywhere inside it.
                    if (_conferRecInfoList.RecordinInfoList.Count > 0)
                    {
                        //------ 録音復帰情報保存 ------
                        XmlOperator.Write<ConferenceRecordingInfoList>(recordInfoPath, _conferRecInfoList);
                    }
                    else
                    {
                        //------ 録音復帰ファイル削除 ------
                        TemporaryOperator.DeleteTemporaryFile(recordInfoPath);

                        //------ 録音復帰フォルダ取得 ------
                        string recoveryfolder = TemporaryOperator.GetTemporaryRecoveryFolderPath();

                        //------ 録音復帰フォルダ空チェック ------
                        if (TemporaryOperator.IsEmptyFolder(recoveryfolder))
                        {
                            //------ 録音復帰フォルダ削除 ------
                            TemporaryOperator.DeleteTemporaryFolder(recoveryfolder);
                        }

                        //------ WEB会議フォルダ取得 ------
                        string webCfolder = TemporaryOperator.GetTemporaryWebConferenceFolderPath();

                        //------ WEB会議フォルダ空チェック ------
                        if (TemporaryOperator.IsEmptyFolder(webCfolder))
                        {
                            //------ WEB会議フォルダ削除 ------
                            TemporaryOperator.DeleteTemporaryFolder(webCfolder);
                        }

                        //------ トップフォルダ取得 ------
                        string topfolder = TemporaryOperator.GetTemporaryTopFolderPath();

                        //------ トップフォルダ空チェック ------
                        if (TemporaryOperator.IsEmptyFolder(topfolder))
                        {
                            //------ トップフォルダ削除 ------
                            TemporaryOperator.DeleteTemporaryFolder(topfolder);
                        }
                    }
                }

                //------ 録音情報リスト参照開放 ------
                _conferRecInfoList = null;

                //------ 録音処理スレッド参照開放 ------
                _recordThread = null;                

                //------ イベント発行コントロール破棄 ------
                _eventInvokeControl.Dispose();

                //------ イベント発行コントロール参照開放 ------
                _eventInvokeControl = null;

                return ResultCode.SUCCESS;
            }
            catch (Exception e)
            {
                // An exception from any step, including disposing the control, is logged and
                // returned as UNKNOWN_ERROR. Steps that already ran are not undone.
                Logging.Error(MethodBase.GetCurrentMethod(), "Finalize failed.", e);
                return ResultCode.UNKNOWN_ERROR;
            }
            finally
            {
                //------ 正常終了状態に遷移 ------
                lock (_threadSyncObj)
                {
                    if (acquired)
                        _threadProcessing = false;
                }
            }
        }

        /// <summary>
        /// スピーカデバイスリスト取得処理
        /// </summary>
        /// <param name="optResult">結果値</param>
        /// <returns>スピーカデバイスリスト</returns>
        public List<CoreAudioDeviceInfo> GetSpeakerDeviceList(out ResultCode optResult)
        {
            // Device listing uses no busy flag and does not depend on Initialize; the call goes
            // straight to DeviceOperator, which enumerates the devices again on each call.
            return DeviceOperator.GetSpeakerDeviceList(out optResult);
        }

        /// <summary>
        /// マイクデバイスリスト取得処理
        /// </summary>
        /// <param name="optResult">結果値</param>
        /// <returns>マイクデバイスリスト</returns>
        public List<CoreAudioDeviceInfo> GetMicDeviceList(out ResultCode optResult)
        {
            // Works like the speaker list, but lists active capture endpoints.
            return DeviceOperator.GetMicDeviceList(out optResult);
        }

        /// <summary>録音情報の設定有無</summary>
        public bool IsSetRecordingInfo
        {
            get
            {
                // True from a successful SetRecordInfo until a successful Finish, or Finalize,
                // sets _recordThread back to null.
                return _recordThread != null;
            }
        }

        /// <summary>
        /// 録音情報設定処理
        /// </summary>
        /// <param name="outputFolderRef">録音出力先フォルダ参照</param>
        /// <param name="outputFileName">録音ファイル名</param>
        /// <param name="format">録音フォーマット</param>
        /// <param name="speakerDevice">スピーカデバイス</param>
        /// <param name="micDevice">マイクデバイス</param>
        /// <param name="jobData">ジョブデータ</param>
        /// <returns>レコーダーメッセージ</returns>
        public ResultCode SetRecordInfo(
            FolderReference outputFolderRef,
            string outputFileName,
            OptionManagement.AudioFormat format,
            CoreAudioDeviceInfo speakerDevice,
            CoreAudioDeviceInfo micDevice,
            JobData jobData)
        {
            // SetRecordInfo has no catch block. An exception from the RecordingThread constructor
            // or from adding the handler reaches the caller, after finally has released the busy
            // flag.
            bool acquired = false;
            try
            {
                //------ 処理中状態に遷移 ------
                lock (_threadSyncObj)
                {
                    if (_threadProcessing)
                    {
                        return ResultCode.UNKNOWN_ERROR;
                    }
                    _threadProcessing = true;
                    acquired = true;
                }

                //------ 録音情報既設定チェック ------
                if (_recordThread != null)
                {
                    // Each instance holds only one session. A second call before Finish returns
                    // UNKNOWN_ERROR and leaves the current session as it is.
                    Logging.Error(MethodBase.GetCurrentMethod(), "Allready recording info sets.");
                    return ResultCode.UNKNOWN_ERROR;
                }

                //------ 録音処理スレッド生成 ------
                RecordingThread recordThread = new RecordingThread(
                    outputFolderRef,
                    outputFileName,
                    format,
                    speakerDevice,
                    micDevice,
                    jobData);

                //------ 録音停止時のイベントハンドラ登録 ------
                recordThread.StoppedEvent += (s, e) =>
                {
                    //------ 録音停止時のイベント呼出 ------
                    RaiseStoppedEvent(e.IsError);
                };

                //------ 録音情報追加 ------
                ConferenceRecordingInfo confRecInfo = recordThread.ConferenceRecInfo;
                // The entry is added to the list before the file is written, so the saved XML
                // already contains it. If saving fails, the entry is removed again, its temporary
                // folder is deleted and _recordThread is not set, so the in-memory list and
                // IsSetRecordingInfo stay as they were before the call.
                try
                {
                    //------ 録音情報リスト更新 ------
                    _conferRecInfoList.RecordinInfoList.Add(confRecInfo);

                    //------ 録音復帰情報保存 ------
                    XmlOperator.Write<ConferenceRecordingInfoList>(
                        TemporaryOperator.GetRecoveryInfoFilePath(),
                        _conferRecInfoList);
                }
                catch (Exception e)
                {
                    //------ 録音情報削除 ------
                    _conferRecInfoList.RecordinInfoList.Remove(confRecInfo);

                    //------ 録音情報Tempフォルダ削除 ------
                    TemporaryOperator.DeleteTemporaryFolder(confRecInfo.TempFolderPath);

                    Logging.Error(MethodBase.GetCurrentMethod(), "Recording info update failed.", e);
                    return ResultCode.ERROR_RECORD_CORE_W_RECORDINGINFO_SET;
                }

                //------ 録音処理スレッド記憶 ------
                _recordThread = recordThread;

                // _recordThread is stored only after the recovery file was written, which is what
                // makes IsSetRecordingInfo true and lets Start, Stop and Finish go ahead.
                return ResultCode.SUCCESS;
            }
            finally
            {
                //------ 正常終了状態に遷移 ------
                lock (_threadSyncObj)
                {
                    if (acquired)
                        _threadProcessing = false;
                }
            }
        }

        /// <summary>
        /// 録音開始処理
        /// </summary>
        /// <returns>レコーダーメッセージ</returns>
        public ResultCode Start()
        {
            // Start runs three steps in order: Prepare on the thread, saving the recovery list,
            // then Start on the thread. A failure in any step returns at once with that step's own
            // result code.
            bool acquired = false;
            try
            {
                //------ 処理中状態に遷移 ------
                lock (_threadSyncObj)
                {
                    if (_threadProcessing)
                    {
                        return ResultCode.UNKNOWN_ERROR;
                    }
                    _threadProcessing = true;
                    acquired = true;
                }
                //------ 録音情報未設定チェック ------
                if (_recordThread == null)
                {
                    // SetRecordInfo must have succeeded before Start, Stop or Finish can do
                    // anything.
                    Logging.Error(MethodBase.GetCurrentMethod(), "Not recording info sets.");
                    return ResultCode.UNKNOWN_ERROR;
                }

                //------ 録音処理スレッド状態が録音中かのチェック ------
                if (_recordThread.RecordingSatetus == RecordingThread.RecordingState.Recording)
                {
                    // 録音中の場合は何もしない
                    return ResultCode.SUCCESS;
                }

                //------ 録音開始準備処理呼出 ------
                ResultCode resVal = _recordThread.Prepare();
                if (resVal != ResultCode.SUCCESS)
                {
                    Logging.Error(MethodBase.GetCurrentMethod(), "Prepare recording failed."
                        + "ResultCode:[" + resVal + "]");
                    return resVal;
                }

                // The recovery file is rewritten after Prepare and before recording begins. If
                // this write fails, Cleanup is called on the recording thread, recording is not
                // started and the update error code is returned.
                try
                {
                    //------ 録音復帰情報更新 ------
                    XmlOperator.Write<ConferenceRecordingInfoList>(
                        TemporaryOperator.GetRecoveryInfoFilePath(),
                        _conferRecInfoList);
                }
                catch (Exception e)
                {
                    //------ 録音用リソース開放処理 ------
                    _recordThread.Cleanup();

                    Logging.Error(MethodBase.GetCurrentMethod(), "Recording info update failed.", e);
                    return ResultCode.ERROR_RECORD_CORE_W_RECORDINGINFO_UPDATE;
                }

                //------ 録音開始処理呼出 ------
                resVal = _recordThread.Start();
                // A failed start is logged and its code is passed to the caller unchanged.
                if (resVal != ResultCode.SUCCESS)
                {
                    Logging.Error(MethodBase.GetCurrentMethod(), "Recording start failed."
                        + "ResultCode:[" + resVal + "]");
                    return resVal;
                }

                return resVal;
            }
            finally
            {
                //------ 正常終了状態に遷移 ------
                lock (_threadSyncObj)
                {
                    if (acquired)
                        _threadProcessing = false;
                }
            }
        }

        /// <summary>
        /// 録音終了処理
        /// </summary>
        /// <returns>レコーダーメッセージ</returns>
        public ResultCode Stop()
        {
            // Stop needs a session set up by SetRecordInfo; it may be called whether or not
            // recording is running.
            bool acquired = false;
            try
            {
                //------ 処理中状態に遷移 ------
                lock (_threadSyncObj)
                {
                    if (_threadProcessing)
                    {
                        return ResultCode.UNKNOWN_ERROR;
                    }
                    _threadProcessing = true;
                    acquired = true;
                }

                //------ 録音情報未設定チェック ------
                if (_recordThread == null)
                {
                    Logging.Error(MethodBase.GetCurrentMethod(), "Not recording info sets.");
                    return ResultCode.UNKNOWN_ERROR;
                }

                //------ 録音処理スレッド状態が停止中かのチェック ------
                if (_recordThread.RecordingSatetus == RecordingThread.RecordingState.Stoped)
                {
                    // 停止中の場合は停止用リソースを解放
                    _recordThread.Cleanup();
                    // A session that is already stopped also returns SUCCESS without rewriting the
                    // recovery file.
                    return ResultCode.SUCCESS;
                }

                //------ 録音終了処理呼出 ------
                ResultCode resVal = _recordThread.Stop();
                // A failed stop is only logged. The recovery file is still rewritten and resVal is
                // returned afterwards. Example: if the thread's Stop returns some error X and the
                // write succeeds, X is returned; if the write throws, Cleanup runs and
                // ERROR_RECORD_CORE_W_RECORDINGINFO_UPDATE is returned in place of X.
                if (resVal != ResultCode.SUCCESS)
                {
                    Logging.Error(MethodBase.GetCurrentMethod(), "Recording stop failed."
                        + "ResultCode:[" + resVal + "]");
                }

                try
                {
                    //------ 録音復帰情報更新 ------
                    XmlOperator.Write<ConferenceRecordingInfoList>(
                        TemporaryOperator.GetRecoveryInfoFilePath(),
                        _conferRecInfoList);
                }
                catch (Exception e)
                {
                    //------ 録音用リソース開放処理 ------
                    _recordThread.Cleanup();

                    Logging.Error(MethodBase.GetCurrentMethod(), "Recording info update failed.", e);
                    return ResultCode.ERROR_RECORD_CORE_W_RECORDINGINFO_UPDATE;
                }

                return resVal;
            }
            finally
            {
                //------ 正常終了状態に遷移 ------
                lock (_threadSyncObj)
                {
                    if (acquired)
                        _threadProcessing = false;
                }
            }
        }

        /// <summary>
        /// 録音完了処理
        /// </summary>
        /// <returns>レコーダーメッセージ</returns>
        public ResultCode Finish()
        {
            // Finish stops first if needed, calling the recording thread directly so the busy
            // flag set by this method stays in place until Finish ends.
            bool acquired = false;
            try
            {
                //------ 処理中状態に遷移 ------
                lock (_threadSyncObj)
                {
                    if (_threadProcessing)
                    {
                        return ResultCode.UNKNOWN_ERROR;
                    }
                    _threadProcessing = true;
                    acquired = true;
                }

                //------ 録音情報未設定チェック ------
                if (_recordThread == null)
                {
                    Logging.Error(MethodBase.GetCurrentMethod(), "Not recording info sets.");
                    return ResultCode.UNKNOWN_ERROR;
                }

                //------ 録音処理スレッド状態が停止中かのチェック ------
                if (_recordThread.RecordingSatetus != RecordingThread.RecordingState.Stoped)
                {
                    //----- 録音終了処理呼出 ------
                    _recordThread.Stop();
                }

                //------ 録音完了処理呼出 ------
                ResultCode resVal = _recordThread.Finish();
                // If the thread's Finish fails, the entry stays in the recovery list and
                // _recordThread is kept, so Finish can be called again or Finalize will save the
                // entry for Restore.
                if (resVal != ResultCode.SUCCESS)
                {
                    Logging.Error(MethodBase.GetCurrentMethod(), "Recording finish failed."
                         + "ResultCode:[" + resVal + "]");
                    return resVal;
                }

                // *** 録音復帰情報削除 ***
                ConferenceRecordingInfo confRecInfo = _recordThread.ConferenceRecInfo;
                // The entry is removed from memory before the file is written. If the write fails,
                // the in-memory list no longer holds the entry while the last saved file may still
                // list it; the temporary folder is deleted, UNKNOWN_ERROR is returned, and
                // _recordThread is not cleared.
                try
                {
                    //------ 録音情報リスト更新 ------
                    _conferRecInfoList.RecordinInfoList.Remove(confRecInfo);

                    //------ 録音復帰情報保存 ------
                    XmlOperator.Write<ConferenceRecordingInfoList>(
                        TemporaryOperator.GetRecoveryInfoFilePath(),
                        _conferRecInfoList);
                }
                catch (Exception e)
                {
                    //------ 録音情報Tempフォルダ削除 ------
                    TemporaryOperator.DeleteTemporaryFolder(confRecInfo.TempFolderPath);

                    Logging.Error(MethodBase.GetCurrentMethod(), "Recording info update failed.", e);
                    return ResultCode.UNKNOWN_ERROR;
                }

                //------ 録音処理スレッド参照開放 ------
                _recordThread = null;

                // Only on this path is _recordThread cleared, which makes IsSetRecordingInfo false
                // and lets SetRecordInfo begin a new session.
                return ResultCode.SUCCESS;
            }
            finally
            {
                //------ 正常終了状態に遷移 ------
                lock (_threadSyncObj)
                {
                    if (acquired)
                        _threadProcessing = false;
                }
            }
        }

        /// <summary>
        /// レベルメータ情報取得処理
        /// </summary>
        /// <param name="optResult">結果値</param>
        /// <returns>レベルメータ情報</returns>
        public CoreAudioMeterInfo GetLevelMeterInfo(out ResultCode optResult)
        {
            // GetLevelMeterInfo does not take the busy flag, so it can be polled while other
            // operations run. Outside the Recording state it returns a zeroed meter together with
            // UNKNOWN_ERROR.
            if (_recordThread == null
                || _recordThread.RecordingSatetus != RecordingThread.RecordingState.Recording)
            {
                optResult = ResultCode.UNKNOWN_ERROR;
                return new CoreAudioMeterInfo();
            }

            return _recordThread.GetLevelMeterInfo(out optResult);
        }
        #endregion====================

        #region PUBLIC STATIC METHOD

        /// <summary>
        /// 復帰処理
        /// </summary>
        /// <returns>復帰したファイルの出力パス</returns>
        public static List<string> Restore(out ResultCode optResult)
        {
            // The list is created before the busy check, so every return path, the early ones
            // included, hands back a list that is never null.
            List<string> outputFileList = new List<string>();
            optResult = ResultCode.UNKNOWN_ERROR;
            bool acquired = false;

            try
            {
                //------ 処理中状態に遷移 ------
                lock (_threadSyncObj)
                {
                    // Restore is static but uses the same busy flag, so it is refused while any
                    // instance is inside a guarded operation.
                    if (_threadProcessing)
                    {
                        optResult = ResultCode.UNKNOWN_ERROR;
                        return outputFileList;
                    }
                    _threadProcessing = true;
                    acquired = true;
                }

                //------ 録音復帰情報ファイルパス取得 ------
                string recovefilePath = TemporaryOperator.GetRecoveryInfoFilePath();

                //------ 録音情報リスト生成 ------
                ConferenceRecordingInfoList recordInfoList = null;

                //------ 録音復帰情報ファイル存在チェック ------
                if (File.Exists(recovefilePath))
                {
                    //------ 録音復帰情報ロード ------
                    recordInfoList = XmlOperator.Read<ConferenceRecordingInfoList>(recovefilePath);
                }
                else
                {
                    //------ 復帰対象なしとし、処理終了 ------
                    optResult = ResultCode.SUCCESS;
                    // With no recovery file there is nothing to restore: SUCCESS is returned with
                    // an empty list, and the temporary folders are left untouched.
                    return outputFileList;
                }

                //------ 録音復帰情報ファイルループ ------
                foreach (ConferenceRecordingInfo confInfo in recordInfoList.RecordinInfoList.ToList())
                {
                    //------ 録音Tempフォルダ存在チェック ------
                    if (Directory.Exists(confInfo.TempFolderPath))
                    {
                        //------ 録音ファイル転送処理クラス生成 ------
                        SoundFileOperator sndFileOperator =
                            SoundFileOperatorCreator.CreateOperator(confInfo.OutputFormat, 0);

                        //------ ODMSファイルシステム転送処理呼出 ------
                        ResultCode resVal = sndFileOperator.TransferDORVETRO(confInfo, null);
                        // A failed transfer skips both the removal and the folder deletion, so the
                        // entry and its temporary files stay for a later Restore. Example: with
                        // entries A (folder present, transfer succeeds), B (transfer fails) and C
                        // (folder missing), the result holds A's final output path, the saved file
                        // keeps only B, and the folders of A and C are deleted.
                        if (resVal != ResultCode.SUCCESS)
                        {
                            //------ 次のイテレータへ ------
                            Logging.Error(MethodBase.GetCurrentMethod(), "Transfer DORVETRO file system failed."
                                + "ResultCode:[" + resVal + "]"
                                + ",TargetFolder[" + confInfo.TempFolderPath + "]");
                            continue;
                        }

                        //------ 録音ファイル出力先記憶 ------
                        outputFileList.Add(confInfo.FinalOutputFilePath);
                    }

                    // The loop runs over a ToList copy, which lets Remove change recordInfoList
                    // without breaking the foreach. Each removal is saved at once, so an exception
                    // thrown later leaves the file showing the entries already finished.
                    try
                    {
                        //------ 録音情報リスト更新 ------
                        recordInfoList.RecordinInfoList.Remove(confInfo);

                        //------ 録音復帰情報保存 ------
                        XmlOperator.Write<ConferenceRecordingInfoList>(recovefilePath, recordInfoList);
                    }
                    catch (Exception e)
                    {
                        //------ 録音復帰情報Tempフォルダ削除 ------
                        TemporaryOperator.DeleteTemporaryFolder(confInfo.TempFolderPath);

                        // A failed save ends the loop. The paths collected so far are returned
                        // with UNKNOWN_ERROR, and the entries not yet reached stay for another
                        // run.
                        Logging.Error(MethodBase.GetCurrentMethod(), "Recording info update failed.", e);
                        optResult = ResultCode.UNKNOWN_ERROR;
                        return outputFileList;
                    }

                    //------ 録音復帰情報Tempフォルダ削除 ------
                    TemporaryOperator.DeleteTemporaryFolder(confInfo.TempFolderPath);
                }

                //------ 録音復帰フォルダ取得 ------
                string recoveryFolder = TemporaryOperator.GetTemporaryRecoveryFolderPath();

                //------ 録音復帰フォルダ空チェック ------
                if (TemporaryOperator.IsEmptyFolder(recoveryFolder))
                {
                    //------ 録音復帰フォルダ削除 ------
                    TemporaryOperator.DeleteTemporaryFolder(recoveryFolder);
                }

                //------ WEB会議フォルダ取得 ------
                string webCfolder = TemporaryOperator.GetTemporaryWebConferenceFolderPath();

                //------ WEB会議フォルダ空チェック ------
                if (TemporaryOperator.IsEmptyFolder(webCfolder))
                {
                    //------ WEB会議フォルダ削除 ------
                    TemporaryOperator.DeleteTemporaryFolder(webCfolder);
                }

                //------ 親フォルダ取得 ------
                string topfolder = TemporaryOperator.GetTemporaryTopFolderPath();

                //------ 親フォルダ空チェック ------
                if (TemporaryOperator.IsEmptyFolder(topfolder))
                {
                    //------ 親フォルダ削除 ------
                    TemporaryOperator.DeleteTemporaryFolder(topfolder);
                }

                // SUCCESS is reported even when some transfers were skipped; those failures show
                // only in the log and as paths missing from the returned list.
                optResult = ResultCode.SUCCESS;
                return outputFileList;
            }
            catch (Exception e)
            {
                // An unexpected exception, for example while reading the recovery file or during a
                // transfer, returns UNKNOWN_ERROR with the paths collected before it.
                Logging.Error(MethodBase.GetCurrentMethod(), "Recovery failed.", e);
                optResult = ResultCode.UNKNOWN_ERROR;
                return outputFileList;
            }
            finally
            {
                //------ 正常終了状態に遷移 ------
                lock (_threadSyncObj)
                {
                    if (acquired)
                        _threadProcessing = false;
                }
            }
        }

        #endregion====================

        #region PUBLIC EVENT

        /// <summary>録音を停止した際に発生するイベントハンドラ</summary>
        public event EventHandler<RecStoppedEventArgs> StoppedEvent;
        /// <summary>
        /// イベント<see cref="StoppedEvent"/>発行処理
        /// </summary>
        /// <param name="isError">エラー有無</param>
        private void RaiseStoppedEvent(bool isError)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot make it null.
            var handler = StoppedEvent;
            // Before Initialize or after Finalize there is no control, and the notification is
            // dropped. Otherwise BeginInvoke queues the handler on the control's thread and
            // returns at once, so the caller raising the stop does not wait for subscribers.
            if ((handler != null)
                && (this._eventInvokeControl != null))
            {
                //------ イベントハンドラ派生型の引数初期化 ------
                var args = new RecStoppedEventArgs(isError);

                //------ 描画スレッド経由でイベント発生 ------
                this._eventInvokeControl.BeginInvoke(new Action(() =>
                {
                    //------ 録音停止時のイベント発火 ------
                    handler(this, args);
                }));
            }
        }

        #region OTHRER
        /// <summary>
        /// 録音が最長時間に達したかを返す
        /// </summary>
        /// <returns>true:録音最長時間に達した / false:達していない</returns>
        public bool IsRecordingLimit()
        {
            if (_recordThread == null)
            {
                //------ 未達とする ------
                return false;
            }

            // The session does the check; like GetLevelMeterInfo, this call skips the busy flag.
            return _recordThread.IsRecordingLimit();
        }

        /// <summary>
        /// 全体の再生時間取得
        /// </summary>
        /// <returns>全体の再生時間(msec)</returns>
        public int GetTotalPlayTimeMilliseconds()
        {
            if (_recordThread == null)
            {
                // With no session, the total is reported as 0 ms.
                return 0;
            }

            return _recordThread.GetTotalPlayTimeMilliseconds();
        }
        #endregion
        #endregion====================
    }
}
