/*
 * Asks a separate license service over IPC to start or stop a license for one login ID and
 * application type. It also hosts a small IPC server so that service can call back. SendStart
 * first publishes the callback server through StartIpcServer, then sends the start request,
 * resending it once a second while the reply says the license check failed or the function is
 * limited. Incoming calls land in OnCalled, which only accepts terminate notices. SendStop sends a
 * single stop request with no retries, and both senders use the account name and application type
 * fixed in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security.Principal;
using System.Security;
using DraneNo;
using SOLLATRA.VelvodorOatCommunicator;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// OATCommを起動・終了する
	/// </summary>
	public class OATComm
	{
		/// <summary>
		/// クラス名
		/// </summary>
		private const string cstrClassName = "OATComm";

		/// <summary>
		/// IPCチャネル：リモートオブジェクト名
		/// </summary>
		private const string cstrObjURI = "OlyOatComIpcMessage";

		/// <summary>
		/// IPCチャネル：ポート名ヘッダ
		/// </summary>
		private const string cstrAppPortNameFormat = "OlyOatComIpcServer_{0}_{1}";

		// リトライ回数
		/// <summary>
		/// ライセンスチェックに失敗した場合にリトライする回数
		/// </summary>
		private const uint cMaxOfRetryCount = 45;

		/// <summary>
		/// OAT接続で使用するユーザ名
		/// </summary>
		private string AccountName;

		/// <summary>
		/// アプリケーション種別
		/// </summary>
		private ocApplicationType ApplicationType;

		/// <summary>
		/// ユーザ名を指定して
		/// </summary>
		/// <param name="strAccountName">ユーザ名</param>
		public OATComm(string strAccountName ,ocApplicationType applicationType)
		{
			// Both values are copied into every request that SendStart and SendStop build, and
			// ApplicationType also picks the IPC port name, so they stay fixed for the life of the
			// object.
			AccountName = strAccountName;
			ApplicationType = applicationType;
		}

		/// <summary>
		/// OATComを起動（livenseで使用）
		/// </summary>
		/// <param name="lResult"></param>
		/// <returns></returns>
		public ocResultCode SendStart(out ocLicenseManagementResultCode lResult)
		{
			Log.Output(Log.LogType.Info, cstrClassName, "SendStart", "Method start.");
			lResult = ocLicenseManagementResultCode.ocLicenseManagementUnknown;
			// The callback server is published before the start request goes out, so it is
			// listening if the other side calls back; errors after port-name generation are only
			// logged, so the request is sent even when registration failed.
			StartIpcServer();
			var response = new IpcResponse();
			// OAT通知 起動要求
			using (var connector = new IpcConnector())
			{
				var communicator = new OATCommunicator(connector);
				var args = new OatRequestArgs();
				args.LoginID = AccountName;
				args.ApplicationType = ApplicationType;
				args.RequestType = ocRequestType.ocRequestTypeLicenseStart;
				Log.Output(Log.LogType.Info, cstrClassName, "SendStart", 
					"LoginID:[{0}]\tApplicationType:[{1}]", args.LoginID, args.ApplicationType);
				// Retry counts failed attempts; the loop stops on any other result code or once
				// Retry exceeds cMaxOfRetryCount, which with 45 means 47 sends and 46 one-second
				// waits, after which the last failing response is kept.
				uint Retry = 0;
				while (true)
				{
					response = communicator.SendStart(args);
					// Only these two codes count as retryable; success and every other error end
					// the loop at once.
					if (response.ResultCode != ocResultCode.ocResultLicenseCheckFaild
						&& response.ResultCode != ocResultCode.ocResultAuthorityFunctionLimitation)
					{
						break;
					}
					else
					{
						if (Retry > cMaxOfRetryCount)
						{
							break;
						}
						Thread.Sleep(1000);
						Retry++;
						Log.Output(Log.LogType.Warn, cstrClassName, "SendStart", "Retry License Start Request: ocResultCode:[{0}]\tocLicenseManagementResultCode:[{1}]",
							 response.ResultCode, response.LicenseResult);
					}
				}
			}
			Log.Output(Log.LogType.Info, cstrClassName, "SendStart", "ocResultCode:[{0}]\tocLicenseManagementResultCode:[{1}]",
					response.ResultCode, response.LicenseResult);
			// The out value and the return value both come from the last response received, so
			// after exhausted retries the caller sees the failure codes rather than the initial
			// unknown value.
			lResult = response.LicenseResult;
			return response.ResultCode;
		}

		/// <summary>
		/// IPCサーバを起動
		/// </summary>
		private void StartIpcServer()
		{
			string portName = string.Empty;
			var dict = new Dictionary<string, string>();
			try
			{
				Log.Output(Log.LogType.Info, cstrClassName, "StartIpcServer",
					"PortNameを生成");
				// The port name joins this process's Windows session ID and the numeric
				// application type, e.g. session 1 and type 2 give OlyOatComIpcServer_1_2, so each
				// session and application type gets its own port.
				portName = string.Format(
					cstrAppPortNameFormat, Process.GetCurrentProcess().SessionId , (int)ApplicationType);
			}
			catch (Exception e)
			{
				Log.Output(Log.LogType.Error, cstrClassName, "StartIpcServer",
					"PortName generate error.");
				Log.Output(Log.LogType.Error, cstrClassName, "StartIpcServer", 
					"Exception", e);
				throw e;
			}
			// Every failure in this block is logged and swallowed, so StartIpcServer returns
			// normally and SendStart carries on; only a port-name error above propagates to the
			// caller.
			try
			{
				Log.Output(Log.LogType.Info, cstrClassName, "StartIpcServer",
					"サーバチャネルを作成して登録");

				dict.Add("portName", portName);

				Log.Output(Log.LogType.Info, cstrClassName, "StartIpcServer",
					"OSの言語に適したSIDを取得");
				// Everyone is looked up through its well-known SID and translated to an account
				// name, so the authorized group name matches the OS language instead of being a
				// fixed English string.
				var wellKnownId = new SecurityIdentifier(
					WellKnownSidType.WorldSid, null);
				NTAccount world = wellKnownId.Translate(typeof(NTAccount)) as NTAccount;
				dict.Add("authorizedGroup", world.Value);

				Log.Output(Log.LogType.Info, cstrClassName, "StartIpcServer",
					"IpcServerChannelを生成");
				var channel = new IpcServerChannel(dict, null);

				Log.Output(Log.LogType.Info, cstrClassName, "StartIpcServer",
					"ChannelServicesでChannelを登録");
				// The second argument true registers the channel with security enabled.
				ChannelServices.RegisterChannel(channel, true);

				Log.Output(Log.LogType.Info, cstrClassName, "StartIpcServer",
					"イベントを登録して公開");
				var server = new IpcServer();
				server.callEvent += OnCalled;
				RemotingServices.Marshal(server, cstrObjURI, typeof(IpcServer));

				Log.Output(Log.LogType.Info, cstrClassName, "StartIpcServer",
					"イベント登録完了");
			}
			catch (RemotingException re)
			{
				Log.Output(Log.LogType.Error, cstrClassName, "StartIpcServer",
					"RemotingException", re);
			}
			catch (SecurityException se)
			{
				Log.Output(Log.LogType.Error, cstrClassName, "StartIpcServer",
					"SecurityException", se);
			}
			catch (NotSupportedException ne)
			{
				Log.Output(Log.LogType.Error, cstrClassName, "StartIpcServer",
					"NotSupportedException", ne);
			}
			catch (IdentityNotMappedException ie)
			{
				Log.Output(Log.LogType.Error, cstrClassName, "StartIpcServer",
					"IdentityNotMappedException", ie);
			}
			catch(Exception e)
			{
				Log.Output(Log.LogType.Error, cstrClassName, "StartIpcServer",
					"Exception", e);
			}
			// This log line runs whether or not registration succeeded.
			Log.Output(Log.LogType.Info, cstrClassName, "StartIpcServer",
				"RegisterChannel[ipc://{0}/{1}]", portName, cstrObjURI);
		}

		/// <summary>
		/// OODTからのリクエスト受取処理
		/// </summary>
		/// <param name="requestArgs"></param>
		/// <returns></returns>
		private static IpcResponse OnCalled(IpcRequestArgs requestArgs)
		{
			// Runs when the other process calls the published server; being static, it reads and
			// changes no instance state.
			string strParam = string.Format(
				  "RequestType:[{0}]\t ApplicationType:[{1}]\t LoginID:[{2}]",
				requestArgs.RequestType,
				requestArgs.ApplicationType,
				requestArgs.LoginID);
			Log.Output(Log.LogType.Info, cstrClassName, "OnCalled", strParam);
			var response = new IpcResponse();

			// Only a terminate notice is answered with success, and nothing else is done for it
			// here; every other request type gets ocResultRequestUnknownError.
			if (requestArgs.RequestType == ocRequestType.ocRequestTypeLicenseTerminate)
			{
				// ライセンス削除通知
				response.ResultCode = ocResultCode.ocResultSuccess;
			}
			else
			{
				response.ResultCode = ocResultCode.ocResultRequestUnknownError;
			}
			return response;
		}

		/// <summary>
		/// OATCommを停止
		/// </summary>
		/// <returns></returns>
		public ocResultCode SendStop()
		{
			Log.Output(Log.LogType.Info, cstrClassName, "SendStop", "Method start.");
			var response = new IpcResponse();
			// OAT通知終了要求
			using (var connector = new IpcConnector(IpcConnector.NOWAIT))
			{
				// The connector is built with the NOWAIT option, and unlike SendStart the stop
				// request is sent once and its result returned as is.
				var communicator = new OATCommunicator(connector);
				var args = new OatRequestArgs();
				args.LoginID = AccountName;
				args.ApplicationType = ApplicationType;

				args.RequestType = ocRequestType.ocRequestTypeLicenseStop;
				Log.Output(Log.LogType.Info, cstrClassName, "SendStop",
					"LoginID:[{0}]\tApplicationType:[{1}]", args.LoginID, args.ApplicationType);
				response = communicator.SendStop(args);
			}
			Log.Output(Log.LogType.Info, cstrClassName, "SendStop", "Method end.");
			return response.ResultCode;
		}
	}
}
