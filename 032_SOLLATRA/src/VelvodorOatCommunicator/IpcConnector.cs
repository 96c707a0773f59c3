/*
 * Sends OAT requests to a per-session IPC server through .NET Remoting and limits each call with a
 * timeout. Each constructor first fixes the timeout, from the registry in seconds or passed in
 * milliseconds, and then calls GetRemoteObject. GetRemoteObject registers a client channel and
 * gets a proxy whose URI is built from the current process's session ID. SendRequest copies the
 * request into an IpcRequestArgs, runs the remote Call on a task, and turns a missing proxy, an
 * exception or a timeout into a result code. Dispose unregisters the channel and clears the proxy,
 * after which SendRequest returns IPCErrorUnknown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using SOLLATRA.SOLLATRALogger;
using SOLLATRA.VelvodorOatCommunicator.Interface;
using Microsoft.Win32;
using DraneNo;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading.Tasks;

namespace SOLLATRA.VelvodorOatCommunicator
{
    /// <summary>
    /// Each instance registers its own client channel in GetRemoteObject, so Dispose should be
    /// called to unregister it.
    /// </summary>
    public class IpcConnector : IConnector, IDisposable
    {
        static ISollatraLog logger = LogManager.GetFileLogger(ComponentType.SYSMON);

        /// <summary>
        /// When the timeout equals this value, SendRequest treats a call that is still running as
        /// OK rather than as a timeout. The registry path cannot produce 100, because it only gives
        /// multiples of 1000, so only the millisecond constructor can select this.
        /// </summary>
        public static int NOWAIT = 100;

        /* 定数値定義エリア */
        /// <summary>
        /// リモートオブジェクトにアクセスするためのURI
        /// </summary>
        const string cstrUriFormat = "ipc://VelvodorOatComIpcServer_{0}/VelvodorOatComIpcMessage";

        /// <summary>
        /// ユーザーアプリケーションからサービスアプリケーションへのリクエストタイムアウト
        /// </summary>
        private int timeout;       //[msec]
        const int kDefaultTimeout = 20000;  //20sec

        /// <summary>
        /// 設定情報取得・送信タイムアウトのレジストリパス
        /// </summary>
        const string kRegPathOfSCPClient = @"SOFTWARE\Minoza\ODMSR7";
        const string kRegNameOfTimeoutSec = "IpcTimeout";

        /* メンバー変数エリア */
        private IpcClientChannel clientChannel = null;
        private IpcServer ipcServer = null;

        public IpcConnector()
        {
            timeout = kDefaultTimeout;
            // The key is opened read-only under HKLM. A missing key gives null, and the
            // null-conditional below then leaves the 20-second default in place.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(kRegPathOfSCPClient, false))
            {
                object value = key?.GetValue(kRegNameOfTimeoutSec);
                if (value != null)
                {
                    // The value is read as whole seconds. For example, 30 gives 30000 ms, while 0
                    // or a negative value gives less than 1000 and falls back to the default.
                    timeout = (int)value * 1000;
                    if (timeout < 1000) timeout = kDefaultTimeout;
                }
            }
            // The channel and proxy are obtained now, so SendRequest can be used right after
            // construction.
            GetRemoteObject();
        }

        public IpcConnector(int millisecondsTimeout)
        {
            // The value is taken as is, with no lower bound. Passing NOWAIT (100) selects the
            // behaviour in SendRequest that returns OK without waiting for the reply.
            timeout = millisecondsTimeout;
            GetRemoteObject();
        }

        public IpcResponse SendRequest(IRequestArgs request)
        {
            // The response object is created up front, so the timeout branches below have an
            // object to set the code on even if the task never assigns one.
            IpcResponse ipcResponse = new IpcResponse();
            List<Task> tasks = new List<Task>();
            // The remote call runs on a task so that the wait below can give up after timeout
            // milliseconds. Every exception is caught inside the task, so WaitAll does not throw
            // for a failed call.
            tasks.Add(Task.Factory.StartNew(new Action(() =>
            {
                try
                {
                    if (ipcServer != null)
                    {
                        // IPC応答待ち
                        IpcRequestArgs reqArgs = new IpcRequestArgs();
                        // The fields are copied because the remote Call takes an IpcRequestArgs,
                        // not the caller's IRequestArgs.
                        reqArgs.RequestType = request.RequestType;
                        reqArgs.ApplicationType = request.ApplicationType;
                        reqArgs.LoginID = request.LoginID;
                        reqArgs.ProfileFilePath = request.ProfileFilePath;
                        logger.Debug("IpcConnector", "SendRequest",
                            $"Send Request\tRequestType:[{reqArgs.RequestType}]\tApplicationType:[{reqArgs.ApplicationType}]\tLoginID:[{reqArgs.LoginID}]\tProfileFilePath:[{reqArgs.ProfileFilePath}]");
                        ipcResponse = ipcServer.Call(reqArgs);
                        logger.Debug("IpcConnector", "SendRequest", "Receive Responce\tResultCode:[{0}]", ipcResponse.ResultCode);
                    }
                    else
                    {
                        logger.Error("IpcConnector", "SendRequest", "リモートオブジェクト未取得");
                        // This branch is reached when GetRemoteObject failed to get the proxy, or
                        // after Dispose.
                        ipcResponse.ResultCode = ocResultCode.IPCErrorUnknown;
                    }
                }
                catch (Exception e)
                {
                    logger.Error("IpcConnector", "SendRequest", "exception", e);
                    ipcResponse.ResultCode = ocResultCode.IPCErrorUnknown;
                }
            })));

            // タイムアウト監視
            if (!Task.WaitAll(tasks.ToArray(), timeout))
            {
                // Only an exact match with NOWAIT counts as success. With timeout 100 and the call
                // still running, OK is returned; with timeout 20000, IPCErrorOutOfTimeout is
                // returned.
                if (timeout == NOWAIT)
                {
                    ipcResponse.ResultCode = ocResultCode.OK;
                }
                else
                {
                    logger.Error(MethodBase.GetCurrentMethod().DeclaringType.Name, "SendRequest", "Request timeout.");
                    ipcResponse.ResultCode = ocResultCode.IPCErrorOutOfTimeout;
                }
            }
            return ipcResponse;
        }
        
        /// <summary>
        /// The fields are cleared even if unregistering fails, so later SendRequest calls report
        /// IPCErrorUnknown instead of using the old proxy.
        /// </summary>
        public void Dispose()
        {
            // IPC通信エラーはユーザアプリでは無視する
            // IPCセッションIDの異なるユーザはSCPと通信できない
            if (clientChannel != null)
            {
                try
                {
                    ChannelServices.UnregisterChannel(clientChannel);
                }
                catch (Exception)
                {
                    logger.Warn(MethodBase.GetCurrentMethod().DeclaringType.Name, "Dispose", "IPCチャネルの削除に失敗");
                }
            }
            clientChannel = null;
            ipcServer = null;
        }

        /// <summary>
        /// Both constructors call this method. It registers the client channel first, then gets the
        /// proxy for the server of the current Windows session.
        /// </summary>
        public void GetRemoteObject()
        {
            // IPC通信エラーはユーザアプリでは無視する
            // IPCセッションIDの異なるユーザはSCPと通信できない
            try
            {
                clientChannel = new IpcClientChannel();
                // A registration failure is only logged, because Activator.GetObject below may
                // still succeed through a channel that is already registered.
                // Secured where the channel can be (Mono's IPC channels cannot).
                ChannelServices.RegisterChannel(clientChannel, (object)clientChannel is ISecurableChannel);
            }
            catch (Exception e)
            {
                logger.Warn(MethodBase.GetCurrentMethod().DeclaringType.Name, "GetRemoteObject", "IPCチャネルの登録に失敗");
                logger.Warn(MethodBase.GetCurrentMethod().DeclaringType.Name, "GetRemoteObject", "Exception", e);
            }

            // SessionIdはプロセスから取得可能。
            // 例外は発生しない
            int sessionId = Process.GetCurrentProcess().SessionId;

            // ユーザーアプリケーションが使用するリモートオブジェクト取得
            try
            {
                // Session 1, for example, gives the server name VelvodorOatComIpcServer_1, so only
                // a server for the same session is reached. GetObject only builds a proxy; if the
                // server cannot be reached, the error shows up later as an exception in Call,
                // which SendRequest catches.
                ipcServer = (IpcServer)System.Activator.GetObject(
                    typeof(IpcServer),
                    string.Format(cstrUriFormat, sessionId));
            }
            catch (Exception e)
            {
                logger.Error(MethodBase.GetCurrentMethod().DeclaringType.Name, "GetRemoteObject", "リモートオブジェクトの取得に失敗");
                logger.Error(MethodBase.GetCurrentMethod().DeclaringType.Name, "GetRemoteObject", "Exception", e);
                // Setting the proxy to null makes SendRequest take its error branch instead of
                // calling a broken proxy.
                ipcServer = null;
            }
        }
    }
}
