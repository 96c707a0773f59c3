/*
 * Serves one named-pipe client at a time. ThreadMain creates the pipe, waits for a connection,
 * reads one XML request, dispatches on its type, writes one XML reply and closes, then loops
 * forever. A login is first checked with a get_lm_state exchange against the configured server. It
 * is then queued on the shared AccountQueue, and the thread polls _blnNoticeFlag until
 * LicenseNotice records a status or the timeout passes. Logouts are queued without that check,
 * access checks probe the address in the request, and registry updates rewrite the server address,
 * port and update time under HKLM.
 */
using System;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using NamedPipeMethod = DSS.UpdateManagerLibrary.NamedPipeMethod;

namespace UAService
{
	internal class InsideAccessManager
	{
		private AccountQueue _clsAccountQueue;				//! アカウントキュー
		/// <summary>
		/// Shared with LicenseNotice. ThreadMain clears both fields before queuing a login and then
		/// polls the flag, while LicenseNotice fills the value before raising the flag.
		/// </summary>
		private bool _blnNoticeFlag;						//! ライセンス通知受信フラグ
		private string _strNoticeValue;						//! ライセンス状態

		//! パイプ名
		private const string _cPIPE_NAME = "UAService";
		//! ライセンス状態：未アクセス
		private const string _cNO_ACCESS_RESULT = "20";
		//! ライセンス通知期間中ののタイムアウト値（msec)
		private const int _cNOTICE_TIMEOUT = 10000;

		//! 監視間隔（エラー時）
		private int _intCommunicationErrorDelayTime = UAService.InsideAccessManagerCycleTime;

		//! コンストラクタ
		public InsideAccessManager(AccountQueue clsAccQueue)
		{
			_clsAccountQueue = clsAccQueue;
		}

		//! RSクライアント要求待ちループ
		public void ThreadMain()
		{
			NamedPipeMethod namedPipeMethod = new NamedPipeMethod();	//! パイプ管理クラス
			InsideXMLMethod insideXMLMethod = new InsideXMLMethod();	//! RSXML管理クラス


			string strWriteMessage = null;
			string strReadMessage = null;

			//! アカウント管理クラス
			AccountInfoStruct accInfo = new AccountInfoStruct(null);
			//! アカウントキュー
			AccountQueueStruct accQueueStruct = new AccountQueueStruct();
			//! RS本体情報
			LmInfoStruct lm = new LmInfoStruct();

			while (true)
			{
				//パイプ作成
				if (!namedPipeMethod.CreatePipe(_cPIPE_NAME))
				{
					// A failed pipe creation backs off for one cycle before retrying, whereas a
					// failed ConnectOpen below closes and retries at once.
					Thread.Sleep(_intCommunicationErrorDelayTime);
					continue;
				}

				//! RSクライアントのオープンを待って、パイプ接続
				if (!namedPipeMethod.ConnectOpen())
				{
					namedPipeMethod.Close();
					continue;
				}
			
				//xml文字列をパイプから読み込み
				strReadMessage = namedPipeMethod.Read();

				//! 読み込み失敗
				if (strReadMessage == null)
				{
					namedPipeMethod.Close();
					continue;
				}

				// GetInfo and MessageBroken have no case here and fall to default, which produces
				// no reply.
				switch (insideXMLMethod.JudgmentMessage(strReadMessage))
				{
					//!法人登録済み確認のログイン要求
					case InsideXML.Login:
						accInfo = insideXMLMethod.AnalyzeLoginRequest(strReadMessage);

						// If the configured server cannot be reached or answers wrongly, the
						// client gets "20" immediately and nothing is queued.
						if (!AccessCheck())
						{
							strWriteMessage = insideXMLMethod.MakeLoginResponse(accInfo, _cNO_ACCESS_RESULT);
						}
						else
						{
							accQueueStruct.AccInfo = accInfo;
							accQueueStruct.blnAlways = true;

							// Reset before Enqueue so that a notice left from an earlier login
							// cannot end this wait.
							_blnNoticeFlag = false;
							_strNoticeValue = null;

							//登録ログイン依頼をQueueに追加
							_clsAccountQueue.Enqueue(accQueueStruct);

							//! ライセンス状態取得依頼通知が受信されるまで待つ
							int intWaitTime = 0;
							// Blocks this thread, and so every other pipe client, until a notice
							// arrives or the summed sleeps reach 10000 ms. With a 2000 ms cycle,
							// for example, it gives up after the fifth sleep and answers "10", the
							// same code LicenseNotice uses for 1201 and 1222.
							while (!_blnNoticeFlag)
							{
								Thread.Sleep(_intCommunicationErrorDelayTime);
								intWaitTime += _intCommunicationErrorDelayTime;
								//! タイムアウト
								if (intWaitTime >= _cNOTICE_TIMEOUT)
								{
									_strNoticeValue = "10";
									break;
								}
							}

							//!xmlの文字列を返す
							strWriteMessage = insideXMLMethod.MakeLoginResponse(accInfo, _strNoticeValue);
						}
						break;

					//!登録ログアウト通知
					case InsideXML.Logout:
						accInfo = insideXMLMethod.AnalyzeLogoutRequest(strReadMessage);

						accQueueStruct.AccInfo = accInfo;
						// Logout is queued with blnAlways false and answered "00" without waiting
						// for any notice.
						accQueueStruct.blnAlways = false;

						//登録ログアウト依頼をQueueに追加
						_clsAccountQueue.Enqueue(accQueueStruct);

						//!xmlの文字列を返す
						strWriteMessage = insideXMLMethod.MakeLogoutResponse(accInfo, "00");
						break;

					//!通信監視要求通知
					case InsideXML.AccessCheck:
						lm = insideXMLMethod.AnalyzeAccessCheckRequest(strReadMessage);
						// A missing address is answered "20" without any connection attempt.
						if (lm.strAddress == null || !AccessCheck(lm.strAddress, lm.nPort))
						{
							strWriteMessage = insideXMLMethod.MakeAccessCheckResponse(lm, _cNO_ACCESS_RESULT);
						}
						else
						{
							strWriteMessage = insideXMLMethod.MakeAccessCheckResponse(lm, "00");
						}
						break;

					//!ローカルレジストリ更新要求
					case InsideXML.RegUpdate:
						lm = insideXMLMethod.AnalyzeRegistryUpdateRequest(strReadMessage);
						// The cached server info is cleared before the registry write, so it stays
						// cleared even when the write fails and the reply is "10".
						UAService.ClearLMInfo();
						if (!SetRegistryLmInfo(lm.strAddress, lm.nPort))
						{
							strWriteMessage = insideXMLMethod.MakeRegistryUpdateResponse(lm, "10");
						}
						else
						{
							strWriteMessage = insideXMLMethod.MakeRegistryUpdateResponse(lm, "00");
						}
						break;

					default:
						strWriteMessage = null;
						break;
				}

				//! 解釈不能な不正なxml要求
				if (strWriteMessage == null)
				{
					// Reached from the default case. The raw request text is logged and the pipe
					// is closed without writing any reply.
					ApplicationLog.Error(this.ToString(), "Receive message error\n" + strReadMessage);
					namedPipeMethod.Close();
					continue;
				}

				//! xmlの文字列をパイプに書き出して接続を解除する
				namedPipeMethod.Write(strWriteMessage);
				namedPipeMethod.Close();
			}
		}

		//! Lmからのライセンス通知を受け取りフラグをたてる
		public bool LicenseNotice(int ilnNotice)
		{
			// Always returns true. Once the flag is set, later notices are ignored until
			// ThreadMain clears it for the next login. Codes map 0 to "00", 1205 to "30", 1206 to
			// "40", 1201 and 1222 to "10", and anything else to "50". The value is written before
			// the flag is raised.
			bool blnReturn = true;

			if (_blnNoticeFlag == true)
			{
				return blnReturn;
			}

			switch (ilnNotice)
			{
				//! 正常
				case 0:
					_strNoticeValue = "00";
					break;
				//! 利用数が上限に達した
				case 1205:
					_strNoticeValue = "30";
					break;
				//! 利用数の余裕が少ない
				case 1206:
					_strNoticeValue = "40";
					break;
				//! 契約証書が未登録
				case 1201:
				//! 未登録証書を使用
				case 1222:
					_strNoticeValue = "10";
					break;
				default:
					_strNoticeValue = "50";
					break;
			}

			_blnNoticeFlag = true;

			return blnReturn;
		}
		
		////! 通信監視
		private bool AccessCheck()
		{
			//HTTP管理クラス
			HTTPMethod http = new HTTPMethod();
			// Sends one get_lm_state request to the server configured in UAService. Returns true
			// only if the connection, write and read all succeed and the reply is a get_lm_state
			// response; any failing step returns false at once.
			OutsideXMLMethod outsideXmlMethod = new OutsideXMLMethod();

			string strWriteMessage = string.Empty;
			string strReadMessage = string.Empty;

			ApplicationLog.AccessCheck();									//「A7U-12-014-09,A6.13-01-005-09」を解消

			strWriteMessage = outsideXmlMethod.MakeGetLmState();

			ApplicationLog.Info( "Access Check", string.Format( "http.Connect(LMIPAddress:{0}, LMPort:{1})", UAService.LMIPAddress, UAService.LMPort ) );
			//HTTPで接続
			if (!http.Connect(UAService.LMIPAddress, UAService.LMPort))
			{
				return false;
			}

			//!requestを書き込む
			if (!http.Write(strWriteMessage))
			{
				return false;
			}
			ApplicationLog.SendGetLmStateLog(strWriteMessage);

			//! レスポンスを読み込む 
			strReadMessage = http.Read();
			if (strReadMessage == null)
			{
				return false;
			}

			//その後、dssmsgの"get_lm_state"でもう一度srvrと通信を行う。
			ApplicationLog.RecvGetLmStateLog(strReadMessage);
			if (!outsideXmlMethod.AnalyzeGetLmStateResponse(strReadMessage))
			{
				return false;
			}

			ApplicationLog.Info( "Access Check", "Access Check Success" );

			return true;
		}

		/// <summary>
		/// Same exchange as the parameterless overload, but against the address and port from an
		/// access-check request and without logging.
		/// </summary>
		private bool AccessCheck(string strAddress, int nPort)
		{
			//! HTTP管理クラス
			HTTPMethod http = new HTTPMethod();
			OutsideXMLMethod outsideXmlMethod = new OutsideXMLMethod();

			//!送信受信メッセージバッファー
			string strWriteMessage = string.Empty;
			string strReadMessage = string.Empty;

			strWriteMessage = outsideXmlMethod.MakeGetLmState();

			//!HTTPで接続
			if (!http.Connect(strAddress, nPort))
			{
				return false;
			}

			//!requestを書き込み
			if (!http.Write(strWriteMessage))
			{
				return false;
			}

			//! レスポンスを読み込み
			strReadMessage = http.Read();
			if (strReadMessage == null)
			{
				return false;
			}

			//! その後、dssmsgの"get_lm_state"でもう一度srvrと通信を行う。
			if (!outsideXmlMethod.AnalyzeGetLmStateResponse(strReadMessage))
			{
				return false;
			}

			return true;
		}

		private bool SetRegistryLmInfo(string strAddress, int nPort)
		{
			// Opens the UAService registry path under HKLM for writing and stores the address, the
			// port as an integer value and the current time as text. A missing key returns false
			// without being created, and any exception is logged and returns false.
			RegistryKey rKey = null;
			try
			{
				rKey = Registry.LocalMachine.OpenSubKey(UAService._cRegPath, true);
				if (rKey == null)
				{
					return false;
				}

				rKey.SetValue(UAService._cRegKeyServerName, strAddress);
				rKey.SetValue(UAService._cRegKeyServerPort, nPort);
				rKey.SetValue(UAService._cRegKeyUpdateTime, GetStringFromDateTime(DateTime.Now));

				rKey.Close();
			}
			catch (Exception e)
			{
				ApplicationLog.Error("InsideAccessManager", e.Message.ToString());
				return false;
			}

			return true;
		}

		//! 日時情報 → 文字列情報 変換
		private string GetStringFromDateTime(DateTime dateTime)
		{
			// DateTime.MinValue is treated as no time and gives an empty string.
			if (dateTime == DateTime.MinValue)
			{
				return string.Empty;
			}

			// The "s" pattern gives yyyy-MM-ddTHH:mm:ss with no fraction, so milliseconds are
			// appended padded to three digits; 7 ms becomes ".007".
			StringBuilder stringBuilder = new StringBuilder(dateTime.ToString("s"));
			stringBuilder.Append('.');
			stringBuilder.Append(string.Format("{0:D03}", dateTime.Millisecond));

			return stringBuilder.ToString();
		}
	}
}
