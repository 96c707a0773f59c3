/*
 * Holds one module's license state against a license server. LicenseInitWithoutTrial sends INIT
 * once and stores the answer; SetLicenseCheck then re-sends CHECK on a timer, overwriting that
 * state each time; EndLicense stops the timer and sends END only while licensed. Every request
 * rereads the server settings, so a missing setting, an unreadable key or a silent server each
 * count as "not licensed".
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using DSS.UtilityLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// ICライセンスのクライアント。ライセンスキーをUDPでライセンスサーバに確認します。
	/// </summary>
	/// <remarks>
	/// ライセンスサーバは HKLM SOFTWARE\Minoza\ODMSR8\Install の LicenseServer（ホスト）と LicenseServerPort（ポート）です。
	/// 要求は "要求 モジュール ライセンスキー PC名" のUTF-8テキスト（要求は INIT、CHECK、END）で、
	/// 応答が "OK" のときだけライセンスが与えられます。サーバが設定されていない、又は応答がないときは与えられません。
	/// </remarks>
	public class UDPWrapper
	{
		/// <summary>ライセンスを確認するモジュール</summary>
		public enum ModuleType
		{
			DM,
			TM
		}

		private const string cREGKEY_INSTALL = @"SOFTWARE\Minoza\ODMSR8\Install";
		private const string cREGVAL_SERVER = "LicenseServer";
		private const string cREGVAL_PORT = "LicenseServerPort";
		/// <summary>応答の待ち時間(msec)</summary>
		private const int cRECEIVE_TIMEOUT = 3000;
		/// <summary>ライセンスを確認し直す間隔(msec)</summary>
		private const int cCHECK_INTERVAL = 60000;
		private const string cGRANTED = "OK";

		/// <summary>チェックを開始したかどうか（プロセスで一度だけ開始する）</summary>
		private static bool initCheck;

		/// <summary>確認するモジュール</summary>
		private ModuleType module = ModuleType.DM;
		/// <summary>ライセンスが与えられているかどうか</summary>
		private bool licensed;
		/// <summary>ライセンスを確認し直すタイマー</summary>
		private Timer checkTimer;

		/// <summary>
		/// ライセンスのチェックを開始したかどうか
		/// </summary>
		public static bool InitCheck
		{
			get { return initCheck; }
			set { initCheck = value; }
		}

		/// <summary>
		/// ライセンスサーバからライセンスが与えられているかどうか
		/// </summary>
		internal bool Licensed
		{
			get { return licensed; }
		}

		/// <summary>
		/// トライアルなしで、モジュールのライセンスをライセンスサーバに要求します。
		/// </summary>
		/// <returns>ライセンスが与えられたかどうか</returns>
		public bool LicenseInitWithoutTrial(ModuleType moduleType)
		{
			module = moduleType;
			// INIT's answer replaces any earlier state, so a refused INIT clears a previous grant.
			licensed = Request("INIT");
			Log.Output(Log.LogType.Info, "UDPWrapper", "LicenseInitWithoutTrial", "モジュール({0}) 結果({1})", moduleType.ToString(), licensed.ToString());
			return licensed;
		}

		/// <summary>
		/// ライセンスの確認を開始（true）、又は終了（false）します。開始中は一定の間隔で確認し直します。
		/// </summary>
		public void SetLicenseCheck(bool check)
		{
			// Disposing any existing timer first keeps repeated calls from stacking timers that
			// would race on licensed.
			if (checkTimer != null)
			{
				checkTimer.Dispose();
				checkTimer = null;
			}
			if (check)
			{
				// Only switches to TM; module is never set back to DM here.
				if (AppEnvironment.GetComponentType() == ComponentType.TranscriptionModule)
				{
					module = ModuleType.TM;
				}
				// Due time 0 makes the first CHECK run at once on a thread-pool thread, then every
				// 60 s; each answer overwrites licensed, so one missed reply revokes the license
				// until the next check.
				checkTimer = new Timer(delegate { licensed = Request("CHECK"); }, null, 0, cCHECK_INTERVAL);
			}
		}

		/// <summary>
		/// ライセンスを返却し、確認を終了します。
		/// </summary>
		public void EndLicense()
		{
			// The timer is stopped before END so no further CHECK is scheduled after the license
			// is returned.
			SetLicenseCheck(false);
			if (licensed)
			{
				Request("END");
				licensed = false;
			}
		}

		/// <summary>
		/// ライセンスサーバに要求を送り、ライセンスが与えられたかどうかを返します。
		/// </summary>
		private bool Request(string request)
		{
			string licenseKey = AppEnvironment.GetLicenseKey(false);
			string server = null;
			int port = 0;
			try
			{
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(cREGKEY_INSTALL))
				{
					if (key != null)
					{
						server = key.GetValue(cREGVAL_SERVER) as string;
						// A missing port value defaults to 0, which the check below treats as not
						// configured.
						port = Convert.ToInt32(key.GetValue(cREGVAL_PORT, 0));
					}
				}
			}
			catch (Exception ex)
			{
				Log.Output(Log.LogType.Error, "UDPWrapper", "Request", "ライセンスサーバの設定が読めない", ex);
			}
			// Also reached after a registry exception, since server and port keep null and 0.
			if (string.IsNullOrEmpty(licenseKey) || string.IsNullOrEmpty(server) || port <= 0)
			{
				Log.Output(Log.LogType.Info, "UDPWrapper", "Request", "ライセンスキー又はライセンスサーバが設定されていない");
				return false;
			}

			try
			{
				using (UdpClient client = new UdpClient())
				{
					// On timeout Receive throws, which the catch turns into false.
					client.Client.ReceiveTimeout = cRECEIVE_TIMEOUT;
					// For example "CHECK TM <key> <pc>", joined with single spaces.
					byte[] data = Encoding.UTF8.GetBytes(string.Join(" ", request, module.ToString(), licenseKey, AppEnvironment.GetMachineName()));
					client.Send(data, data.Length, server, port);
					IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
					// Trim lets "OK" followed by a line break still match; the compare is
					// case-sensitive.
					string answer = Encoding.UTF8.GetString(client.Receive(ref remote)).Trim();
					Log.Output(Log.LogType.Info, "UDPWrapper", "Request", "{0}: {1}", request, answer);
					return answer == cGRANTED;
				}
			}
			catch (Exception ex)
			{
				Log.Output(Log.LogType.Error, "UDPWrapper", "Request", "ライセンスサーバから応答がない", ex);
				return false;
			}
		}
	}
}
