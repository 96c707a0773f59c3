/*
 * Exports through MEF a plugin that creates the GetDictationStatus command, and implements that
 * command. Execute rejects requests newer than version 1.0 and looks up the web-sending record of
 * each requested GUID to assign a first status code. It then groups the GUIDs whose records point
 * to an existing download folder and refines their codes from each folder's dictation status
 * manager. It returns one status per request entry, in request order. Along the way it collects
 * lowercase GUIDs into unregisterGUIDs, and ExecutePostprocess, run after a successful Execute and
 * response, removes their status files and download records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.IO;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Plugin;
using Minoza.Audio.WCSDictStatusManager;
using Minoza.Audio.WCSCore.WCSLogger;
using System.Reflection;
using System.Globalization;

//----------------------------------------
namespace Minoza.Audio.Command.GetDictationStatus
//----------------------------------------
{

    [Export(typeof(IWCSCommandPlugin))]
    [ExportMetadata("MethodName", "GetDictationStatus")]
    internal class WCSCommandPlugin : IWCSCommandPlugin
    {
        //------------------------------------------------------------------------------
        //! GetDictationStatusコマンドインスタンス生成
        /*!
         *      GetDictationStatus 文字起こし状態取得コマンドインスタンスを生成します
         *
         *      @retval	対象のコマンドインスタンス
         */
         //------------------------------------------------------------------------------
        public IWCSCommand CreateCommand()
        {
            // Each call returns a new command, so unregisterGUIDs starts empty for every request.
            return new CommandGetDictationStatus();
        }

    }

    class CommandGetDictationStatus
        : AbstractWCSCommand<GetDictationStatus, ResponseGetDictationStatus>
    {
        /// <summary>
        /// Lowercase GUIDs whose status tracking is removed after the reply; Execute fills the set
        /// and ExecutePostprocess consumes it, and the set keeps one copy of a GUID reached by
        /// several rules.
        /// </summary>
        private HashSet<string> unregisterGUIDs = new HashSet<string>();

        /// <summary>
        /// 文字起こし状態かコードの定義
        /// </summary>
        private enum DictationProcessStatus
        {
            //=================================================
            // 未反映・異常
            //=================================================
            WebSendingNotFound = 0,   // WS永続的未反映
            /// <summary>
            /// Reported when a successful record has no usable download folder, or when opening or
            /// querying that folder's status manager throws.
            /// </summary>
            WebsendingAccessError = 1,   // WSファイルアクセスエラー

            //=================================================
            // WS録音・文字起こし未完了
            //=================================================
            RecordingFinished = 100,     // WS録音完了
            RecordingPending = 101,     // WS録音中（もしくは録音中断中)
            RecordingInterrupted = 102,     // WS録音中断

            //=================================================
            // 録音完了后データ文字起こし状態
            //=================================================
            TranscriptionFinished = 200,     // 文字起こし完了
            TranscriptionPending = 201,     // 文字起こし処理待ち
            TranscriptionInProgress = 202,     // 文字起こし処理中

            //=================================================
            // 文字起こし全処理完了
            //=================================================
            RecognitionFinished = 300,     // 文字起こし処理全完了         

            //===============================================
            // WebSending反映状态
            //===============================================
            //未定义 500（Defined in another program）          
            WebSendingSuccess = 500,     //WS反映成功

            //未定义 501（Defined in another program）
            WebSendingFailed = 501,     //WS反映失敗

            /// <summary>
            /// Codes 500 to 502 come from the web-sending record alone; codes 200 to 300 are set
            /// only after a folder's status manager is queried.
            /// </summary>
            WebSendingInProgress = 502,     //WS反映中
        }

        public override string CommandVersion
        {
            get
            {
                // Highest request version this command handles; Execute compares it numerically
                // with the request's version.
                return "1.0";
            }
        }

        //----------------------------------------
        protected override void Execute()
        //----------------------------------------
        {
            // The request version is compared as a number, parsed with en-US rules: "1.1" exceeds
            // 1.0 and gives VersionError, while "1.0" or "0.9" proceeds.
            var dataContract = DataContract;

            //
            // バージョンチェック
            //
            if (double.Parse(dataContract.getDictationStatusParams.version,
                CultureInfo.GetCultureInfo("en-US")) > double.Parse(CommandVersion,
                CultureInfo.GetCultureInfo("en-US")))
            {
                Result = CommandResult.VersionError;
                return;
            }

            // One result slot per request entry, duplicates included, so the reply keeps the
            // request's length and order.
            var guidcnt = dataContract.getDictationStatusParams.dictations.Length;

            var retStatusList = new ResponseGetDictationStatus.DictationStatus[guidcnt];

            var guid = new string[guidcnt];
            for (int i = 0; i < guidcnt; i++)
            {
                // GUIDs are passed to the lookup as sent, without lowercasing.
                guid[i] = dataContract.getDictationStatusParams.dictations[i].guid;
            }

            WebSendingStatusData[] Infos = null;
            // Infos is read by the same index i as the request entries in the loop below.
            DownloadFileInfoManager.GetDownloadFileInfo(guid, out Infos, IsWCS());

            // Maps a lowercase GUID to its status object; the default comparer is case-sensitive,
            // so every lookup lowercases first.
            Dictionary<string, ResponseGetDictationStatus.DictationStatus> retdict =
                new Dictionary<string, ResponseGetDictationStatus.DictationStatus>();

            // Groups GUIDs by download folder, ignoring the case of the path, so each folder's
            // status manager is opened and queried once for all of its GUIDs.
            Dictionary<string, HashSet<string>> dictinfo =
                new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);


            //Check Websending
            for (int i = 0; i < guidcnt; ++i)
            {
                ResponseGetDictationStatus.DictationStatus retStatus = new ResponseGetDictationStatus.DictationStatus();
                retStatus.guid = dataContract.getDictationStatusParams.dictations[i].guid;
                // Starts at 500, which stays for a Success record with StatusManagement 0, for a
                // GUID deferred to the folder query and for any status not matched below.
                retStatus.status = (int)DictationProcessStatus.WebSendingSuccess;
                // Mode 1 queues every requested GUID for removal, whatever its status.
                if (dataContract.getDictationStatusParams.removestatusmanagement == 1)
                {
                    unregisterGUIDs.Add(
                        dataContract.getDictationStatusParams.dictations[i].guid.ToLower());
                }

                // NotFound gives 0, InProgressing 502, and Failed 501 plus removal; Success with
                // StatusManagement 0 gives 500 plus removal; any other Success is deferred to its
                // folder, or gives 1 when the path is empty or the directory is missing.
                if (Infos[i].Status == WebSendingStatus.NotFound)
                {
                    // 未反映
                    retStatus.status = (int)DictationProcessStatus.WebSendingNotFound;
                }
                else if (Infos[i].Status == WebSendingStatus.InProgressing)
                {
                    // StatusManagement起動中
                    retStatus.status = (int)DictationProcessStatus.WebSendingInProgress;
                }
                else if (Infos[i].Status == WebSendingStatus.Failed)
                {
                    // StatusManagement起動失敗
                    retStatus.status = (int)DictationProcessStatus.WebSendingFailed;
                    // 状態ファイル削除依頼
                    unregisterGUIDs.Add(
                        dataContract.getDictationStatusParams.dictations[i].guid.ToLower());
                }
                else if (Infos[i].Status == WebSendingStatus.Success)
                {
                    // StatusManagement起動成功
                    if (Infos[i].StatusManagement == 0)
                    {
                        retStatus.status = (int)DictationProcessStatus.WebSendingSuccess;
                        unregisterGUIDs.Add(
                            dataContract.getDictationStatusParams.dictations[i].guid.ToLower());
                    }
                    else
                    {
                        //
                        // 文字起こし状態を取得
                        //
                        if (!string.IsNullOrEmpty(Infos[i].DownloadPath) && Directory.Exists(Infos[i].DownloadPath))
                        {
                            // The lookup uses the lowercased path while the insert below uses the
                            // raw path; the OrdinalIgnoreCase comparer makes both the same key.
                            if (dictinfo.ContainsKey(Infos[i].DownloadPath.ToLower()))
                            {
                                dictinfo[Infos[i].DownloadPath.ToLower()].Add(Infos[i].GUID);
                            }
                            else
                            {
                                var hashSet = new HashSet<string> { Infos[i].GUID };
                                dictinfo.Add(Infos[i].DownloadPath,
                                            hashSet);
                            }
                        }
                        else
                        {
                            // StatusManagement起動成功だがダウンロードパスが取得できない
                            retStatus.status = (int)DictationProcessStatus.WebsendingAccessError;
                        }
                    }
                }

                // For duplicate GUIDs, compared without case, only the first entry's status object
                // is kept, and the later entries' codes from this pass are dropped.
                if (!retdict.ContainsKey(retStatus.guid.ToLower()))
                {
                    retdict.Add(retStatus.guid.ToLower(), retStatus);
                }
            }

            //
            // 文字起こし状態を取得
            foreach (var kv in dictinfo)
            {
                // Any exception while opening or querying one folder sets all of that folder's
                // GUIDs to 1 and moves on to the next folder instead of failing the command.
                try
                {
                    WCSDictationStatusManager wcsmngr = new WCSDictationStatusManager(
                        kv.Key, false);

                    var guids = kv.Value.ToArray();

                    WCSDictStatus[] statuses = null;
                    wcsmngr.QueryDictStatus(guids, out statuses);

                    foreach (var stat in statuses)
                    {
                        // Statuses for GUIDs not in the request are skipped.
                        if (!retdict.ContainsKey(stat.GUID.ToLower()))
                        {
                            continue;
                        }
                        // Transcription Pending gives 201, Inprogress 202 and Finished 200;
                        // SpeechRecognition Finished gives 300; any other combination keeps the
                        // code from the first pass.
                        if (stat.DictationProcess == WCSDictationProcess.Transcription)
                        {
                            // 文字起こし
                            if (stat.DictationStatus == WCSDictationStatus.Pending)
                            {
                                // 文字起こし処理待ち
                                retdict[stat.GUID.ToLower()].status =
                                    (int)DictationProcessStatus.TranscriptionPending;
                            }
                            else if (stat.DictationStatus == WCSDictationStatus.Inprogress)
                            {
                                // 文字起こし処理中
                                retdict[stat.GUID.ToLower()].status =
                                    (int)DictationProcessStatus.TranscriptionInProgress;
                            }
                            else if (stat.DictationStatus == WCSDictationStatus.Finished)
                            {
                                // 文字起こし完了
                                retdict[stat.GUID.ToLower()].status =
                                    (int)DictationProcessStatus.TranscriptionFinished;

                                // Mode 2 queues removal only once transcription has finished.
                                if (dataContract.getDictationStatusParams.removestatusmanagement == 2)
                                {
                                    unregisterGUIDs.Add(stat.GUID.ToLower());
                                }
                            }
                        }
                        else if (stat.DictationProcess == WCSDictationProcess.SpeechRecognition)
                        {
                            // 認識
                            if (stat.DictationStatus == WCSDictationStatus.Finished)
                            {
                                // 認識完了
                                retdict[stat.GUID.ToLower()].status =
                                    (int)DictationProcessStatus.RecognitionFinished;
                            }
                        }
                        else if (stat.DictationProcess == WCSDictationProcess.Delete
                            || stat.DictationProcess == WCSDictationProcess.Recording)
                        {
                            //完了 or 録音中（録音が入ってきてしまった場合は録音失敗のため、ステータスファイルは削除しておく
                            retdict[stat.GUID.ToLower()].status =
                                    (int)DictationProcessStatus.WebSendingNotFound;
                            // Delete or Recording resets the code to 0 and always queues the
                            // GUID's status for removal, whatever the mode.
                            unregisterGUIDs.Add(stat.GUID.ToLower());
                        }
                    }
                }
                catch
                {
                    foreach (var guid2 in kv.Value)
                    {
                        if (retdict.ContainsKey(guid2.ToLower()))
                        {
                            // アクセスエラー発生
                            retdict[guid2.ToLower()].status =
                                (int)DictationProcessStatus.WebsendingAccessError;
                        }
                    }
                }
            }

            //
            // 返却データを構築
            for (int i = 0; i < guidcnt; ++i)
            {
                ResponseGetDictationStatus.DictationStatus retStatus = new ResponseGetDictationStatus.DictationStatus();

                retStatus.guid = dataContract.getDictationStatusParams.dictations[i].guid;
                // Falls back to 0 when retdict has no entry; otherwise the code is copied, so a
                // request with "A" and "a" returns the first entry's code for both.
                retStatus.status = (int)DictationProcessStatus.WebSendingNotFound;
                if (retdict.ContainsKey(dataContract.getDictationStatusParams.dictations[i].guid.ToLower())){
                    retStatus.status = retdict[dataContract.getDictationStatusParams.dictations[i].guid.ToLower()].status;
                }
                retStatusList[i] = retStatus;
            }

            // SetMethodReturn throws on an invalid GUID, so Result becomes Success only after it
            // returns.
            ResponseContract.SetMethodReturn(CommandVersion, retStatusList);
            Result = CommandResult.Success;
        }

        //----------------------------------------
        public override void ExecutePostprocess()
        //----------------------------------------
        {
            // Removal runs only when both Result and ResponseSucceeded report success, so a failed
            // reply leaves status files and records in place for a later request.
            if (Result == CommandResult.Success && ResponseSucceeded)
            {
                if (unregisterGUIDs.Count > 0)
                {

                    var dataContract = DataContract;

                    WebSendingStatusData[] Infos = null;
                    // Records are looked up again for the queued GUIDs, because the Infos from
                    // Execute is indexed by request position rather than by the queued set.
                    DownloadFileInfoManager.GetDownloadFileInfo(unregisterGUIDs.ToArray(),
                        out Infos, IsWCS());

                    for (int i = 0; i < Infos.Length; i++)
                    {
                        // Only directory-missing and access-denied errors are logged and skipped;
                        // any other exception leaves the loop before the download records are
                        // unregistered.
                        try
                        {
                            // An entry without an existing folder skips the status file removal
                            // but is still unregistered below.
                            if (!string.IsNullOrEmpty(Infos[i].DownloadPath) && Directory.Exists(Infos[i].DownloadPath))
                            {
                                WCSDictationStatusManager wcsmngr = new WCSDictationStatusManager(
                                    Infos[i].DownloadPath, false);
                                string[] guids = new string[1] { Infos[i].GUID };
                                // Each GUID is unregistered in its own call, through a manager
                                // opened on that entry's folder.
                                wcsmngr.UnregisterDictStatus(guids);
                            }
                        }
                        catch (DirectoryNotFoundException)
                        {
                            // Logging
                            Logger.LogError(MethodBase.GetCurrentMethod(),
                                "The destination folder cannot be found. " + Infos[i].DownloadPath);
                        }
                        catch (UnauthorizedAccessException)
                        {
                            // Logging
                            Logger.LogError(MethodBase.GetCurrentMethod(),
                                string.Format(CultureInfo.CurrentCulture, "Access to the path '{0}' is denied.", Infos[i].DownloadPath));
                        }
                    }

                    // Download records for the whole queued set are removed in one call, after the
                    // folder loop.
                    DownloadFileInfoManager.UnregisterDownloadFileInfo(unregisterGUIDs.ToArray(),
                        IsWCS());
                }
            }
        }
    }
}
