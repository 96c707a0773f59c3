/*
 * Answers an UpdateFirmware request by asking an SCP server whether newer firmware exists for the
 * sending device and, if so, returning the firmware file as a multipart part. WCSCommandPlugin is
 * exported through MEF under the method name, and each CreateCommand call builds a new
 * CommandUpdateFirmware, so per-request fields start empty. Execute checks the request's interface
 * version, initializes the SCP communicator under a named lock, queries with retries while the
 * device is busy, and sets Result and the response contract. ExecutePostprocess then confirms the
 * update to the server only when the data was delivered, and disposes the command handle that
 * Execute kept.
 */
using Minoza.Audio.SCPCommunicator;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Plugin;
using Minoza.Audio.WCSCore.Util;
using Minoza.Audio.WCSCore.WCSLogger;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Reflection;
using System.Threading;

namespace Minoza.Audio.Command.UpdateFirmware
{
    [Export(typeof(IWCSCommandPlugin))]
    [ExportMetadata("MethodName", "UpdateFirmware")]
    class WCSCommandPlugin : IWCSCommandPlugin
    {
        public IWCSCommand CreateCommand()
        {
            return new CommandUpdateFirmware();
        }
    }

    class CommandUpdateFirmware : AbstractWCSCommand<UpdateFirmware, ResponseUpdateFirmware>
    {
        /// <summary>
        /// ファーム更新用SCP通信インスタンス。
        /// </summary>
        private SCPCommunicator.SCPCommunicator scpComm = SCPCommunicator.SCPCommunicator.Instance();

        /// <summary>
        /// SCPCommands層にdispatchしたコマンドのハンドル。
        /// </summary>
        private SCPCommandFirmwareUpdate updateFirmwareCommand;

        /// <summary>
        /// 取得した更新ファームファイルのファイル名。
        /// </summary>
        private const string firmFileName = "olfirm.bin";

        /// <summary>
        /// 取得した更新ファームファイルのバージョン。
        /// </summary>
        private string newFirmVer = string.Empty;

        /// <summary>
        /// 実行時に「複数回分のレスポンス」を返却する場合、true。
        /// </summary>
        public override bool IsMultiResponse
        {
            get
            {
                // True because a successful run returns the firmware file through
                // MultipartResponseData rather than in a single body.
                return true;
            }
        }

        /// <summary>
        /// コマンドのインターフェースバージョン。
        /// </summary>
        public override string CommandVersion
        {
            // Execute compares this with the request's params version and rejects requests that
            // ask for a newer interface.
            get { return "1.0"; }
        }

        /// <summary>
        /// 処理実行を行います。
        /// </summary>
        protected override void Execute()
        {
            UpdateFirmware df = DataContract;

            //バージョンチェック
            double compCommandVer = double.Parse(df.updateFirmwareParams.version);
            double myVer = double.Parse(this.CommandVersion);
            // Example: a request version "1.1" parses to 1.1, which is greater than 1.0, so the
            // call is rejected with CASE_1002; "1.0" or "0.9" continue.
            if (compCommandVer > myVer)
            {
                // IsWCS() only selects which of two host applications the message and
                // countermeasure name.
                ErrorReportIns.Info.Message = IsWCS() ? "The function is not supported in this version of Wireless Communication Service." : "The function is not supported in this version of Wireless Downloader.";
                ErrorReportIns.Info.Countermeasure = IsWCS() ? "Upgrade to the latest version of Wireless Communication Service." : "Upgrade to the latest version of Wireless Downloader.";
                ErrorReportIns.Error(MethodInfo.GetCurrentMethod());
                this.Result = CommandResult.CASE_1002_VERSION_NOT_SUPPORTED;
                return;
            }

            //レスポンスデータを初期化する
            this.MultipartResponseData = new List<WCSMultiPartResponse>();

            //デバイス管理機能無効の場合
            if (settings.EnableDeviceManagement == false)
            {
                // With device management disabled, the call still succeeds without contacting the
                // server, and reports the command version with an empty firmware version.
                Result = CommandResult.CASE_SUCCESS_NO_DATA;
                this.ResponseContract.SetMethodReturn(CommandVersion, string.Empty, string.Empty);
                return;
            }

            SCPResult scpRes;
            SCPDeviceInfo deviceInfo;
            FirmwareInfo firmObj;

            //通信モジュール未初期化の場合
            using (new ExclusiveLock("SCPCommunicator_Initialize"))
            {
                // IsInitialized is checked and the communicator initialized inside the same named
                // lock, so concurrent commands that take this lock cannot both initialize it; once
                // it is initialized, later commands go straight to the query.
                if (scpComm.IsInitialized == false)
                {
                    //初回SCP通信情報の取得
                    SCPServerInfo info = GetSCPServerInfo();

                    //SCP通信モジュールを初期化する
                    scpRes = scpComm.Initialize(info);

                    //失敗の場合
                    if (scpRes != SCPResult.SUCCEED)
                    {
                        // Remarks holds the configured address, so the error report shows which
                        // server setting failed.
                        ErrorReportIns.Info.Message = string.Format("Failed to connect to SCP Server.({0})", scpRes.ToString());
                        ErrorReportIns.Info.Countermeasure = "Please confirm whether the server address are correct.";
                        ErrorReportIns.Info.Remarks = settings.SCPAddress;
                        ErrorReportIns.Error(MethodInfo.GetCurrentMethod());

                        Result = CommandResult.CASE_3000_SCPSERVER_CONNECT_FAILURE;
                        return;
                    }
                }
            }

            //デバイス情報取得
            deviceInfo = new SCPDeviceInfo();
            // Device identity comes from the request: author ID and main firmware version from
            // params, model name and serial number from the sender block.
            deviceInfo.AuthorID = df.updateFirmwareParams.authorid;
            deviceInfo.ModelName = df.sender.modelname;
            deviceInfo.SerialNo = df.sender.serialno;
            deviceInfo.FirmwareVersion = df.updateFirmwareParams.firmmainversion;

            //"COMMAND-INFO"取得が通信中で失敗した場合に、リトライを実行する【最大5回まで実行】
            scpRes = SCPResult.DOWNLOAD_COMMAND_INFO_FAILURE;
            // The do-while runs at least once, so CheckFirmware overwrites both initial values
            // before they are read.
            firmObj = new FirmwareInfo();
            int retryCount = 0;
            // Each DEVICE_IS_USED result disposes the handle, counts one retry and waits one
            // second; the count is tested after the increment, so at most five CheckFirmware calls
            // are made, and five busy replies end the loop after about five seconds with the
            // handle null.
            do
            {
                //更新判定コマンドオブジェクト生成
                updateFirmwareCommand = scpComm.GetUpdateFirmwareCommand(deviceInfo);

                //更新判定処理実施
                scpRes = updateFirmwareCommand.CheckFirmware(out firmObj);

                //通信中の場合
                if (scpRes == SCPResult.DEVICE_IS_USED)
                {
                    //リトライ前の処理
                    updateFirmwareCommand.Dispose();
                    // Clearing the field matters when the last attempt is still busy, because
                    // ExecutePostprocess then finds null and does nothing.
                    updateFirmwareCommand = null;
                
                    //リトライ回数文カウントup
                    retryCount = retryCount + 1;

                    //次回の実行までに1000ミリ秒間、スレッドをスリープさせる
                    Thread.Sleep(1000);
                }

            } while ((scpRes == SCPResult.DEVICE_IS_USED) && (retryCount < 5));

            //OK、ファームコマンド解析情報あり、かつ、ファーム情報は取得されている場合
            //コマンド解析成功＆ファーム更新有の場合
            if (scpRes == SCPResult.SUCCEED && firmObj != null && firmObj.Path != null && firmObj.FileName != null && firmObj.FirmVersion != null)
            {
                //ファームファイルの存在をチェック
                string fileFullPath = Path.Combine(firmObj.Path, firmObj.FileName);
                // Stored before the existence check; it becomes firmmainversion in the response
                // and the version passed to SyncFirmware.
                newFirmVer = firmObj.FirmVersion;

                //ファイルがない場合
                if (File.Exists(fileFullPath) == false)
                {
                    ErrorReportIns.Info.Message = "The file or directory doesn't exist.";
                    ErrorReportIns.Info.Remarks = fileFullPath;
                    ErrorReportIns.Error(MethodInfo.GetCurrentMethod());

                    // The command handle stays open on this path; ExecutePostprocess disposes it
                    // without syncing, because Result is not CASE_SUCCESS_OK.
                    Result = CommandResult.CASE_2002_FIRMUPDATE_FILE_UNDETECTED;
                    return;
                }
                //ファイルのバイナリ直接返却
                try
                {
                    WCSMultiPartResponse mpr = new WCSMultiPartResponse();
                    // The part is always named by the fixed firmFileName, whatever file name the
                    // server reported.
                    mpr.Set(firmFileName, fileFullPath);
                    this.MultipartResponseData.Add(mpr);

                    Result = CommandResult.CASE_SUCCESS_OK;
                }
                catch (System.Exception ex)
                {
                    ErrorReportIns.Info.Message = "An unexpected error occurred.";
                    ErrorReportIns.Info.Countermeasure = "Check the application log for more information.";
                    ErrorReportIns.Error(MethodInfo.GetCurrentMethod(), ex);

                    Logger.LogError(MethodInfo.GetCurrentMethod(), "Access to the path '{0}' is denied.", fileFullPath);

                    // A failure while attaching the file is reported as a file-open failure, and
                    // the path is logged for diagnosis.
                    Result = CommandResult.CASE_2001_FILE_OPEN_FAILURE;
                    return;
                }
            }
            //ビジー
            else if (scpRes == SCPResult.DEVICE_IS_USED)
            {
                // Reached only when all five attempts found the device busy.
                Result = CommandResult.CASE_3001_SCPSERVER_IS_BUSY;
                return;
            }
            //SCP通信エラー
            else if (scpRes == SCPResult.SCP_CONNECT_ERROR)
            {
                Result = CommandResult.CASE_3000_SCPSERVER_CONNECT_FAILURE;
                return;
            }
            //解析成功、ファーム情報空
            else
            {
                // Any other outcome, such as a successful check without complete firmware info,
                // ends here with newFirmVer still empty.
                Result = CommandResult.CASE_SUCCESS_NO_DATA;
            }

            if (Result == CommandResult.CASE_SUCCESS_OK || Result == CommandResult.CASE_SUCCESS_NO_DATA)
            {
                // The response carries the command version and newFirmVer, which is empty on the
                // no-data path.
                this.ResponseContract.SetMethodReturn(CommandVersion, newFirmVer, string.Empty);
            }
        }

        /// <summary>
        /// 処理実行の後処理を行います。
        /// </summary>
        public override void ExecutePostprocess()
        {
            try
            {
                // A null handle means Execute returned before creating one, all retries were busy,
                // or the handle was already released.
                if (updateFirmwareCommand == null)
                {
                    return;
                }

                // データ返却が正常終了した場合のみ更新。
                if (this.Result == CommandResult.CASE_SUCCESS_OK && this.ResponseSucceeded == true)
                {
                    // The server is confirmed only after the response was delivered, so no update
                    // is recorded for a device that never received the file.
                    updateFirmwareCommand.SyncFirmware(true, newFirmVer);
                }

                //ファームコマンドインスタンス開放。
                updateFirmwareCommand.Dispose();
                updateFirmwareCommand = null;
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 初回SCP通信情報を取得する
        /// </summary>
        private SCPServerInfo GetSCPServerInfo()
        {
            SCPServerInfo info = new SCPServerInfo();
            try
            {
                string address = settings.SCPAddress;
                if (address.IndexOf("://") < 0)
                {
                    address = "http://" + address;
                }
                System.Uri myUri = new System.Uri(address);
                info.Address = myUri.Host;
                info.Port = (ushort)myUri.Port;
                info.Https = (string.Compare(myUri.Scheme, "https", true) == 0) ? true : false;
                // "user:pw@host" yields the two parts "user" and "pw"; an address with no user
                // info yields one empty part, so the credentials stay unset.
                string[] userInfo = myUri.UserInfo.Split(':');
                if (userInfo.Length == 2)
                {
                    info.UserName = userInfo[0];
                    info.Password = userInfo[1];
                }
                // Set only if parsing succeeded; if anything above throws, the partly filled info
                // is returned and passed to Initialize.
                info.MaxConnections = 50;
            }
            catch (System.Exception)
            {
            }
            return info;
        }
    }
}
