/*
 * Turns the four OAT operations into requests sent through an injected IConnector, setting
 * RequestType on the caller's object before each send. Fetch and push first validate the login ID
 * and profile file, and on failure return the validation code without sending; on success they
 * return only the ResultCode. Start and stop send without validation and return the whole
 * response.
 */
using System;
using System.IO;
using System.Reflection;
using SOLLATRA.SOLLATRALogger;
using SOLLATRA.VelvodorOatCommunicator.Interface;
using DraneNo;

namespace SOLLATRA.VelvodorOatCommunicator
{
    public class OATCommunicator : ICommunicator
    {
        static ISollatraLog logger = LogManager.GetFileLogger(ComponentType.SYSMON);

        /// <summary>
        /// Connector取得 or 設定
        /// </summary>
        public IConnector connector { get; private set; }

        /// <summary>
        /// OAT通信コミュニケーター生成
        /// </summary>
        /// <param name="connector">通信コネクター</param>
        public OATCommunicator(IConnector connector)
        {
            // The connector is stored without a null check, and every operation calls through it.
            this.connector = connector;
        }

        /// <summary>
        /// 設定情報取得
        /// </summary>
        /// <param name="request">リクエスト引数</param>
        /// <returns>戻り値</returns>
        public ocResultCode FetchConfigFile(IRequestArgs request)
        {
            // リクエスト引数チェック
            ocResultCode retCode = ValidateRequest(request);
            // On failure, nothing is sent; the name of the validation code is logged and the code
            // is returned.
            if (retCode != ocResultCode.OK)
            {
                logger.Error(MethodBase.GetCurrentMethod().DeclaringType.Name, "FetchConfigFile", retCode.ToString());
                return retCode;
            }
            
            // リクエスト準備
            OatRequestArgs ipcArgs = request as OatRequestArgs;
            // The request must be an OatRequestArgs; for any other IRequestArgs the cast gives
            // null and this assignment throws. The caller's object is changed in place, so its
            // RequestType stays CmdFetch after the call.
            ipcArgs.RequestType = ocRequestType.CmdFetch;
            
            // リクエスト送信
            IpcResponse response = connector.SendRequest(ipcArgs);
            // Only the result code is passed on; the rest of the response is dropped, unlike in
            // SendStart and SendStop.
            return response.ResultCode;
        }

        public ocResultCode PushConfigFile(IRequestArgs request)
        {
            // リクエスト引数チェック
            ocResultCode retCode = ValidateRequest(request);
            if (retCode != ocResultCode.OK)
            {
                logger.Error(MethodBase.GetCurrentMethod().DeclaringType.Name, "PushConfigFile", retCode.ToString());
                return retCode;
            }
            
            // リクエスト準備
            OatRequestArgs ipcArgs = request as OatRequestArgs;
            // The steps are the same as in FetchConfigFile, except that CmdPush is set.
            ipcArgs.RequestType = ocRequestType.CmdPush;
            
            // リクエスト送信
            IpcResponse response = connector.SendRequest(ipcArgs);
            return response.ResultCode;
        }

        /// <summary>
        /// Checks run in order and the first failure is returned. A null or empty login ID gives
        /// InvalidAccount. A path that is not an existing file gives InvalidProfile; File.Exists is
        /// false for null, empty or a directory. A read-only file gives InvalidProfileNoRW. A null
        /// request throws.
        /// </summary>
        private ocResultCode ValidateRequest(IRequestArgs request)
        {
            // ログインID
            if (String.IsNullOrEmpty(request.LoginID))
                return ocResultCode.InvalidAccount;

            // INIファイルパス
            // 指定されたパスに存在するか
            if (!File.Exists(request.ProfileFilePath))
                return ocResultCode.InvalidProfile;

            // 指定されたパスがReadOnlyになっていないか
            if ((File.GetAttributes(request.ProfileFilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                return ocResultCode.InvalidProfileNoRW;

            return ocResultCode.OK;
        }
        
        public IpcResponse SendStart(IRequestArgs request)
        {
            IpcResponse response = new IpcResponse();

            // リクエスト準備
            OatRequestArgs ipcArgs = request as OatRequestArgs;
            // Start is not validated, so the login ID and path are sent as they are. The cast rule
            // in FetchConfigFile applies here too.
            ipcArgs.RequestType = ocRequestType.CmdStart;

            // リクエスト送信
            response = connector.SendRequest(ipcArgs);

            return response;
        }

        public IpcResponse SendStop(IRequestArgs request)
        {
            IpcResponse response = new IpcResponse();

            // リクエスト準備
            OatRequestArgs ipcArgs = request as OatRequestArgs;
            // This mirrors SendStart, with CmdStop set instead.
            ipcArgs.RequestType = ocRequestType.CmdStop;

            // リクエスト送信
            response = connector.SendRequest(ipcArgs);

            return response;
        }
    }
}
