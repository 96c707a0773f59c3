/*
 * Hosts a per-session IPC remoting server that passes profile and license requests from other
 * processes to the events of VelvodorOatCommunicator. The same class also acts as a client that
 * asks another application whether it is running. The constructor must run before any request can
 * arrive. It opens a pipe named after the current session, publishes an IpcServer object and wires
 * its callEvent to OnCalled. OnCalled turns each incoming IpcRequestArgs into RequestEventArgs or
 * LicenseRequestEventArgs, calls the subscriber and packs the returned codes into an IpcResponse.
 * QueryApplicationStatus registers a short-lived client channel, builds the target URL from the
 * session and application type, and waits at most five seconds for one status call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Security.Principal;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

using DraneNo;
using DSS.DSSLogger;
using System.Diagnostics;

namespace ElroTia
{
    /// <summary>
    /// プロファイル選択ダイアログ通信を行うクラスです。
    /// </summary>
    public partial class VelvodorOatCommunicator
    {
        /// <summary>
        /// プロファイル選択ダイアログクラスのデリゲートです。
        /// </summary>
        /// <param name="eventArgs">プロファイル選択ダイアログクラスの引数</param>
        /// <returns>処理結果</returns>
        public delegate ocResultCode OnRequestNotifyEventHandler(RequestEventArgs eventArgs);

        /// <summary>
        /// ライセンス管理連携用情報クラスのデリゲートです。
        /// </summary>
        /// <param name="eventArgs">ライセンス管理連携用情報クラスの引数</param>
        /// <param name="licenseResult">ライセンス管理判定結果</param>
        /// <returns>処理結果</returns>
        public delegate ocResultCode OnLicenseRequestNotifyEventHandler(LicenseRequestEventArgs eventArgs, out ocLicenseManagementResultCode licenseResult);

        /// <summary>
        /// One logger serves all instances. Each call passes the class name and the calling method
        /// name ahead of the message.
        /// </summary>
        private static IDssLog logger = LogManager.GetFileLogger(ComponentType.COMMON);

        /// <summary>
        /// ポート名のフォーマットです。
        /// </summary>
        private const String cstrPortNameFormat = "VelvodorOatComIpcServer_{0}";

        /// <summary>
        /// リモートオブジェクトのURIです。
        /// </summary>
        private const String cstrObjURI = "VelvodorOatComIpcMessage";

        /// <summary>
        /// クラス名です。
        /// </summary>
        private const String cstrClassName = "VelvodorOatCommunicator";

        /// <summary>
        /// アプリケーションのポート名のフォーマットです。
        /// </summary>
        private const String cstrAppPortNameFormat = "ipc://VelvodorOatComIpcServer_{0}_{1}/VelvodorOatComIpcMessage";

        /// <summary>
        /// プロファイル選択ダイアログクラスのデリゲートです。
        /// </summary>
        public event OnRequestNotifyEventHandler OnRequestNotify = null;

        /// <summary>
        /// ライセンス管理連携用情報クラスのデリゲートです。
        /// </summary>
        public event OnLicenseRequestNotifyEventHandler OnLicenseRequestNotify = null;

        /// <summary>
        /// プロファイル選択ダイアログ通信を行うクラス「VelvodorOatCommunicator」のインスタンスを初期化します。
        /// </summary>
        public VelvodorOatCommunicator()
        {
            String              strPortName = String.Empty;
            Dictionary<String, String> properties = new Dictionary<string, string>();

            try
            {
                logger.Info(cstrClassName, cstrClassName, "PortNameを生成");
                // The session ID puts servers in different sessions on different pipes: in session
                // 1 the port becomes VelvodorOatComIpcServer_1. A failure here is logged and
                // rethrown, so the constructor fails.
                strPortName = String.Format(cstrPortNameFormat, Process.GetCurrentProcess().SessionId);
            }
            catch (Exception e)
            {
                logger.Error(cstrClassName, cstrClassName, "PortName generate error.");
                logger.Error(cstrClassName, cstrClassName, "Exception", e);
                throw e;
            }

            try
            {
                logger.Info(cstrClassName, cstrClassName, "サーバチャネルを作成して登録");

                //PipeServerChannelを生成する際に使用出来るプロパティを登録
                properties.Add("portName", strPortName);

                //SecurityIdを取得して、PipeServerChannelのプロパティとして登録
                logger.Info(cstrClassName, cstrClassName, "OSの言語に適したSIDを取得");
                // WorldSid is translated to its account name in the OS language, because
                // authorizedGroup takes a name and that group's name differs by locale. Granting
                // it lets processes of any account open the pipe. IdentityNotMappedException,
                // caught below, is what Translate raises when no name can be found.
                NTAccount objNTAccount = new SecurityIdentifier(WellKnownSidType.WorldSid, null).Translate(typeof(NTAccount)) as NTAccount;
                properties.Add("authorizedGroup", objNTAccount.Value);

                //PipeChannelの名前を指定
                logger.Info(cstrClassName, cstrClassName, "IpcServerChannelを生成");
                // Passing null as the sink provider keeps the default formatter chain.
                IpcServerChannel objServerChannel = new IpcServerChannel(properties, null);

                logger.Info(cstrClassName, cstrClassName, "ChannelServicesでChannelを登録");
                // Secured where the channel can be (Mono's IPC channels cannot).
                ChannelServices.RegisterChannel(objServerChannel, (object)objServerChannel is ISecurableChannel);

                logger.Info(cstrClassName, cstrClassName, "イベントを登録して公開");
                // OnCalled is attached before Marshal publishes the object, because calls can
                // arrive as soon as it is published. Marshal exposes this single instance at the
                // fixed URI, so every client call on this channel lands in this communicator's
                // OnCalled.
                IpcServer ipcServer = new IpcServer();
                ipcServer.callEvent += new IpcServer.CallDelegate(OnCalled);
                RemotingServices.Marshal(ipcServer, cstrObjURI, typeof(IpcServer));
                logger.Info(cstrClassName, cstrClassName, "イベント登録完了");
            }
            catch (RemotingException e)
            {
                // Each handler logs the exception type and rethrows, so the caller receives the
                // exception and no instance is returned.
                logger.Error(cstrClassName, cstrClassName, "RemotingException", e);
                throw e;
            }
            catch (System.Security.SecurityException e)
            {
                logger.Error(cstrClassName, cstrClassName, "SecurityException", e);
                throw e;
            }
            catch (NotSupportedException e)
            {
                logger.Error(cstrClassName, cstrClassName, "NotSupportedException", e);
                throw e;
            }
            catch (IdentityNotMappedException e)
            {
                logger.Error(cstrClassName, cstrClassName, "IdentityNotMappedException", e);
                throw e;
            }
            catch (Exception e)
            {
                logger.Error(cstrClassName, cstrClassName, "Exception", e);
                throw e;
            }

            logger.Info(cstrClassName, cstrClassName, "RegisterChannel succeeded. [ipc://{0}/{1}]", strPortName, cstrObjURI);

            return;
        }

        /// <summary>
        /// アプリケーションの起動状態を確認します。
        /// </summary>
        /// <param name="applicationType">アプリケーション種別</param>
        /// <returns>true:呼出先の応答有り\n
        /// false:呼出先の応答無し
        /// </returns>
        public bool QueryApplicationStatus(ocApplicationType applicationType)
        {
            // This stays false unless the remote side answers S_OC_SUCCESS. Every failure path
            // below returns false.
            bool status = false;

            IpcClientChannel ipcClientChannel = null;
            IpcServer ipcServer = null;

            try
            {
                // A new client channel is registered for each query and removed at the end. If
                // registration fails, only a warning is logged and the query still goes on,
                // relying on any channel already registered.
                ipcClientChannel = new IpcClientChannel();
                ChannelServices.RegisterChannel(ipcClientChannel, true);
            }            
            catch (Exception e)
            {
                logger.Warn(cstrClassName, "QueryApplicationStatus", "IPCチャネルの登録に失敗");
                logger.Warn(cstrClassName, "QueryApplicationStatus", "Exception", e);
            }

            //Remoteオブジェクトを取得
            try
            {
                string remoteObjName = string.Format(cstrAppPortNameFormat,
                    Process.GetCurrentProcess().SessionId, (uint)applicationType);

                // GetObject only builds a proxy. Whether anything listens at that URL shows up
                // later, when Call runs inside the task.
                ipcServer = (IpcServer)Activator.GetObject(
                     typeof(IpcServer), remoteObjName);
            }
            catch (Exception e)
            {
                logger.Error(cstrClassName, "QueryApplicationStatus", "リモートオブジェクトの取得に失敗");
                logger.Error(cstrClassName, "QueryApplicationStatus", "Exception", e);
                ipcServer = null;
            }

            // ipcServer is null only when building the URL or the proxy threw.
            if (ipcServer == null)
                return false;

            #region "各呼出元へ問合せ"

            // The flag is reset before the task starts; the lambda below writes this captured
            // local.
            status = false;

            //タスクを生成
            List<Task> taskList = new List<Task>();

            //サーバごとに呼出を行うため、タスクに登録
            taskList.Add(Task.Factory.StartNew(() =>
            {
                try
                {
                    if (ipcServer != null)
                    {
                        IpcRequestArgs ipcArgs = new IpcRequestArgs();

                        // Only the request type and application type are set; LoginID and
                        // ProfileFilePath go out with whatever IpcRequestArgs holds by default.
                        ipcArgs.RequestType = DraneNo.ocRequestType.OC_REQUEST_TYPE_APPLICATION_STATUS;
                        // The cast keeps the numeric value of the ElroTia enum.
                        ipcArgs.ApplicationType = (DraneNo.ocApplicationType)applicationType;

                        logger.Debug(cstrClassName, "QueryApplicationStatus",
                            string.Format("Send Request\tRequestType:[{0}]\tApplicationType:[{1}]\tLoginID:[{2}]\tProfileFilePath:[{3}]",
                            ipcArgs.RequestType,
                            ipcArgs.ApplicationType,
                            ipcArgs.LoginID,
                            ipcArgs.ProfileFilePath));

                        // This is a blocking remote call. A missing or unreachable server surfaces
                        // as an exception caught below, which leaves status false.
                        IpcResponse ipcResponse = ipcServer.Call(ipcArgs);

                        logger.Debug(cstrClassName, "QueryApplicationStatus", "Receive Responce\tResultCode:[{0}]",
                            ipcResponse.ResultCode);

                        //notifyStatusを格納
                        if (ipcResponse.ResultCode == DraneNo.ocResultCode.S_OC_SUCCESS)
                        {
                            //下記の場合時は、ステータスをtrueに
                            status = true;
                        }
                    }
                    else
                    {
                        logger.Error(cstrClassName, "QueryApplicationStatus", "リモートオブジェクト未取得");
                    }
                }
                catch (Exception e)
                {
                    logger.Error(cstrClassName, "QueryApplicationStatus", "exception", e);
                }

            }));
                        
            // 取得タスクの終了を待つ
            if (!Task.WaitAll(taskList.ToArray(), 5000))
            {
                // After 5000 ms the wait gives up and the method returns the current status, which
                // is false unless the task has already set it. The task itself is not cancelled.
                logger.Error(cstrClassName, "QueryApplicationStatus", "Request timeout.");
            }

            #endregion

            // ipcClientChannel is non-null even when registration failed, so removal is attempted
            // anyway, and its failure is only warned about.
            if (ipcClientChannel != null)
            {
                //チャネルの削除
                try
                {
                    ChannelServices.UnregisterChannel(ipcClientChannel);
                }
                catch (Exception)
                {
                    logger.Warn(cstrClassName, "QueryApplicationStatus", "IPCチャネルの削除に失敗");
                }
            }
            ipcClientChannel = null;
            ipcServer = null;

            return status;
        }

        /// <summary>
        /// サーバに届いた要求を処理します。プロファイルの要求は OnRequestNotify へ、ライセンスの要求は
        /// OnLicenseRequestNotify へ渡し、その結果を呼出元へ返します。
        /// </summary>
        /// <param name="requestArgs">要求の引数</param>
        /// <returns>応答</returns>
        private IpcResponse OnCalled(IpcRequestArgs requestArgs)
        {
            // LicenseResult is set only on the license path; profile requests and missing handlers
            // leave it as IpcResponse creates it.
            IpcResponse response = new IpcResponse();
            ocResultCode result;

            logger.Info(cstrClassName, "OnCalled", "RequestType:[{0}]\tApplicationType:[{1}]", requestArgs.RequestType, requestArgs.ApplicationType);
            // This runs through IpcServer.callEvent each time a client calls the published object.
            // Profile and license requests each need their subscriber, and without one the reply
            // is E_OC_CALLBACK_NOT_SET. Any other request type value gets E_OC_INVALID_ARGUMENT.
            switch (requestArgs.RequestType)
            {
                case DraneNo.ocRequestType.OC_REQUEST_TYPE_PROFILE_GET:
                case DraneNo.ocRequestType.OC_REQUEST_TYPE_PROFILE_SAVE:
                    if (OnRequestNotify == null)
                    {
                        result = ocResultCode.E_OC_CALLBACK_NOT_SET;
                        break;
                    }
                    RequestEventArgs eventArgs = new RequestEventArgs();
                    // The cast carries the DraneNo number across unchanged, so 0 becomes
                    // OC_REQUEST_TYPE_PROFILE_GET and 1 becomes OC_REQUEST_TYPE_PROFILE_SAVE.
                    eventArgs.RequestType = (ocRequestType)requestArgs.RequestType;
                    eventArgs.ApplicationType = (ocApplicationType)requestArgs.ApplicationType;
                    eventArgs.LoginID = requestArgs.LoginID;
                    eventArgs.ProfileFilePath = requestArgs.ProfileFilePath;
                    // The handler's return code is sent back as it is; an exception from the
                    // handler is not caught in this method.
                    result = OnRequestNotify(eventArgs);
                    break;
                case DraneNo.ocRequestType.OC_REQUEST_TYPE_LICENSE_START:
                case DraneNo.ocRequestType.OC_REQUEST_TYPE_LICENSE_STOP:
                    if (OnLicenseRequestNotify == null)
                    {
                        result = ocResultCode.E_OC_CALLBACK_NOT_SET;
                        break;
                    }
                    LicenseRequestEventArgs licenseArgs = new LicenseRequestEventArgs();
                    // The number passes through unchanged here too: 2 becomes
                    // OC_REQUEST_TYPE_LICENSE_START and 3 becomes OC_REQUEST_TYPE_LICENSE_STOP.
                    licenseArgs.LicenseRequestType = (ocLicenseRequestType)requestArgs.RequestType;
                    licenseArgs.ApplicationType = (ocApplicationType)requestArgs.ApplicationType;
                    licenseArgs.LoginID = requestArgs.LoginID;
                    ocLicenseManagementResultCode licenseResult;
                    result = OnLicenseRequestNotify(licenseArgs, out licenseResult);
                    // The out value is copied back even when result reports an error, so a caller
                    // should read it together with ResultCode.
                    response.LicenseResult = (DraneNo.ocLicenseManagementResultCode)licenseResult;
                    break;
                default:
                    result = ocResultCode.E_OC_INVALID_ARGUMENT;
                    break;
            }

            // The code is converted back by number; for example, E_OC_CALLBACK_NOT_SET travels as
            // 3.
            response.ResultCode = (DraneNo.ocResultCode)result;
            logger.Info(cstrClassName, "OnCalled", "ResultCode:[{0}]", response.ResultCode);
            return response;
        }
    }

    /// <summary>
    /// プロファイル選択ダイアログクラスの引数です。
    /// </summary>
    public class RequestEventArgs : EventArgs
    {
        /// <summary>
        /// 要求イベントの引数の設定、取得をします。
        /// </summary>
        public ocRequestType RequestType
        {
            set
            {
                requestType = value;
                return;
            }
            get
            {
                return requestType;
            }
        }

        /// <summary>
        /// アプリケーション情報の設定、取得をします。
        /// </summary>
        public ocApplicationType ApplicationType
        {
            set
            {
                appType = value;
                return;
            }
            get
            {
                return appType;
            }
        }

        /// <summary>
        /// ログイン名の設定、取得をします。
        /// </summary>
        public String LoginID
        {
            // Null is accepted and overwrites the String.Empty default; OnCalled copies the
            // incoming LoginID here unchecked.
            set
            {
                loginID = value;
                return;
            }
            get
            {
                return loginID;
            }
        }

        /// <summary>
        /// プロファイルファイルパスの設定、取得をします。
        /// </summary>
        public String ProfileFilePath
        {
            // As with LoginID, whatever OnCalled copies in, including null, replaces the empty
            // default.
            set
            {
                profileFilePath = value;
                return;
            }
            get
            {
                return profileFilePath;
            }
        }

        #region プライベート

        /// <summary>
        /// 要求イベントの引数を示すメンバ変数です。
        /// </summary>
        private ocRequestType requestType;
        
        /// <summary>
        /// アプリケーション情報を示すメンバ変数です。
        /// </summary>
        private ocApplicationType appType;

        /// <summary>
        /// ログイン名を示すメンバ変数です。
        /// </summary>
        private String loginID = String.Empty;

        /// <summary>
        /// プロファイルファイルパスを示すメンバ変数です。
        /// </summary>
        private String profileFilePath = String.Empty;

        #endregion
    }

    /// <summary>
    /// ライセンス管理連携用情報クラスの引数です。
    /// </summary>
    public class LicenseRequestEventArgs : EventArgs
    {
        /// <summary>
        /// 要求イベントの引数の設定、取得をします。
        /// </summary>
        public ocLicenseRequestType LicenseRequestType
        {
            // The backing field starts as OC_REQUEST_TYPE_LICENSE_START because this enum has no
            // member with value 0, so an unset value would name no member.
            set
            {
                requestType = value;
                return;
            }
            get
            {
                return requestType;
            }
        }

        /// <summary>
        /// アプリケーション情報の設定、取得をします。
        /// </summary>
        public ocApplicationType ApplicationType 
        {
            set
            {
                appType = value;
                return;
            }
            get
            {
                return appType;
            }
        }

        /// <summary>
        /// ログイン名の設定、取得をします。
        /// </summary>
        public String LoginID
        {
            // Null from the request replaces the String.Empty default without any check.
            set
            {
                loginID = value;
                return;
            }
            get
            {
                return loginID;
            }
        }

        #region プライベート

        /// <summary>
        /// 要求イベントの引数を示すメンバ変数です。
        /// </summary>
        private ocLicenseRequestType requestType 
            = ocLicenseRequestType.OC_REQUEST_TYPE_LICENSE_START;

        /// <summary>
        /// アプリケーション情報を示すメンバ変数です。
        /// </summary>
        private ocApplicationType appType;

        /// <summary>
        /// ログイン名を示すメンバ変数です。
        /// </summary>
        private String loginID = String.Empty;

        #endregion
    }
}
