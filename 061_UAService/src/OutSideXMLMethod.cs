/*
 * Builds and parses the dss_service messages exchanged with the server over HTTP. MakeMessage and
 * AnalyzeMessage serve both send_reg_account_R6 and query_reg_account, taking the name from the
 * message type and request or response from the direction. get_lm_state has its own fixed builder
 * and a lighter checker, used by InsideAccessManager's access checks. Parsing a registration
 * response also writes any destination it carries into the registry. The parsers catch their own
 * exceptions and report failure as a -1 result, empty account fields or false.
 */
using System;
using System.Security;
using System.Text;
using System.Xml;
using Microsoft.Win32;

namespace UAService
{
	//outsideXMLを要求するクラス
	internal class OutsideXMLMethod
	{
		#region メンバー変数

		#region データ構造に関するXMLノードの名称
		// 要求情報 
		private const string _cNODE_TITLE_OF_REQUEST = "/dss_service/request";
		// 応答情報 
		private const string _cNODE_TITLE_OF_RESPONSE = "/dss_service/response";
		// アカウント情報 
		private const string _cNODE_TITLE_OF_NAME = "/dss_service/data/acc/name";
		private const string _cNODE_TITLE_OF_MODULE = "/dss_service/data/acc/module";
		private const string _cNODE_TITLE_OF_STATUS = "/dss_service/data/acc/status";
		private const string _cNODE_TITLE_OF_DESTINATION = "/dss_service/data/destination";
		// 結果情報 
		private const string _cNODE_TITLE_OF_RESULT = "/dss_service/result";
		#endregion

		#region 電子証書Serverとのメッセージ名

		// アカウント登録要求通知
		private const string _cDSSMSG_SEND_REG = "send_reg_account_R6";
		// アカウント登録要求
		private const string _cDSSMSG_QUERY_REG = "query_reg_account";
		
		/// <summary>
		/// Result used whenever no number was parsed; AnalyzeSendResponse hands it to the caller on
		/// any failure.
		/// </summary>
		private const int _cUNKNOWN_RESULT = -1;
		#endregion

		#endregion

		private struct AnalyzeResult
		{
			public AccountInfoStruct AccountInfo;
			public int Result;

			/// <summary>
			/// Sets every account field to strInitValue, which is null in every call here, and
			/// Result to -1.
			/// </summary>
			public AnalyzeResult(string strInitValue)
			{
				AccountInfo.AccountName = strInitValue;
				AccountInfo.ModuleName = strInitValue;
				AccountInfo.Status = strInitValue;
				Result = _cUNKNOWN_RESULT;
			}
		}

		////内部管理用
		private enum _Direction
		{
			Request,
			Response
		}

		private string MakeMessage(OutsideXML MTypeEnum, _Direction DirEnum, AccountInfoStruct AccountStruct)
		{
			// Output is dss_service revision "0001" with an empty request or response element
			// naming the message, then data/acc holding name, pc, ip_address, port, module and
			// status. pc, ip_address and port come from UAService, not from AccountStruct, and
			// only name and module are escaped.
			string strReturn = null;		//戻り値となる文字列
			string strName = null;			//XMLのrequest and response name文字列
			string strMsgDir = null;		//request or response

			//! インデント用のStringBuilderを生成
			StringBuilder strRequestMessage = new StringBuilder();

			//! 電子証書ライセンスサーバーとの通信メッセージ名
			switch (MTypeEnum)
			{
				case OutsideXML.SendReg:
					strName = _cDSSMSG_SEND_REG;
					break;

				case OutsideXML.QueryReg:
					strName = _cDSSMSG_QUERY_REG;
					break;
			}

			switch (DirEnum)
			{
				case _Direction.Request:
					strMsgDir = "request";
					break;

				case _Direction.Response:
					strMsgDir = "response";
					break;
			}

			// Profile 情報 
			strRequestMessage.Append( "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" );	// Snus-0055
			strRequestMessage.Append("<dss_service revision=\"0001\">");
			strRequestMessage.Append("<" + strMsgDir + " name=\"" + strName + "\"/>");

			strRequestMessage.Append("<data>");
			// アカウント情報 
			strRequestMessage.Append("<acc>");

			strRequestMessage.Append("<name>" + SecurityElement.Escape(AccountStruct.AccountName) + "</name>");
			strRequestMessage.Append("<pc>" + UAService.ComputerName + "</pc>");
			strRequestMessage.Append("<ip_address>" + UAService.IPAddress + "</ip_address>");
			strRequestMessage.Append("<port>" + UAService.Port + "</port>");
			strRequestMessage.Append("<module>" + SecurityElement.Escape(AccountStruct.ModuleName) + "</module>");
			strRequestMessage.Append("<status>" + AccountStruct.Status + "</status>");
			
			strRequestMessage.Append("</acc>");
			strRequestMessage.Append("</data>");

			// レスポンス
			if (DirEnum == _Direction.Response)
			{
				// Responses always report result 0, whatever the account data.
				strRequestMessage.Append("<result>0</result>");
			}

			strRequestMessage.Append("</dss_service>");

			strReturn = strRequestMessage.ToString();

			return strReturn;
		}

		private AnalyzeResult AnalyzeMessage(OutsideXML MTypeEnum, _Direction DirEnum, string strMessage)
		{
			//戻り値となるAnalyzeResult
			AnalyzeResult analyzeResult = new AnalyzeResult(null);
			//XMLドキュメント
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			//XMLの各ノード取得用
			XmlNode xmlNode;
			//XMLの各属性取得用
			XmlAttribute xmlAttr;

			//電子証書サーバーからの受信・解析先情報
			string strName = null;
			string strMsgDir = null;

			//電子証書ライセンスサーバーからリザルトコード受信値代入文字列
			string strResult = null;
			//上記を数値に変換したもの
			int nResult = _cUNKNOWN_RESULT;

			//!読み取りに成功したか
			bool blnResult = true;

			// Empty input skips parsing and returns the initial AnalyzeResult, whose Result is -1.
			if (!string.IsNullOrEmpty(strMessage))
			{
				//! 電子証書ライセンスサーバーとの通信メッセージ名
				switch (MTypeEnum)
				{
					case OutsideXML.SendReg:
						strName = _cDSSMSG_SEND_REG;
						break;

					case OutsideXML.QueryReg:
						strName = _cDSSMSG_QUERY_REG;
						break;
				}

				//!request or responseを見る
				switch(DirEnum)
				{
					case _Direction.Request:
						strMsgDir = _cNODE_TITLE_OF_REQUEST;
						break;

					case _Direction.Response:
						strMsgDir = _cNODE_TITLE_OF_RESPONSE;
						break;
				}

				try
				{
					//XMLへの読み込み
					xmlDoc.LoadXml(strMessage);
					//root要素の<xml>を見る
					if (xmlDoc.FirstChild.Name != "xml")
					{
						blnResult = false;
					}
					else
					{
						//<dss_service<revision>><request>の確認
						xmlNode = xmlDoc.SelectSingleNode(strMsgDir);
						if (xmlNode == null)
						{
							blnResult = false;
						}
						else
						{
							//name属性の確認
							xmlAttr = xmlNode.Attributes["name"];
							if (xmlAttr == null)
							{
								blnResult = false;
							}
							else if (xmlAttr.Value != strName)
							{
								blnResult = false;
							}
							else
							{
								//「要求」のみの処理
								if (DirEnum == _Direction.Request)
								{
									//acc<name>の確認
									xmlNode = xmlDoc.SelectSingleNode(_cNODE_TITLE_OF_NAME);
									if (xmlNode == null)
									{
										blnResult = false;
									}
									else
									{
										analyzeResult.AccountInfo.AccountName = xmlNode.InnerText;
										//acc<module>の確認
										xmlNode = xmlDoc.SelectSingleNode(_cNODE_TITLE_OF_MODULE);
										if (xmlNode == null)
										{
											blnResult = false;
										}
										else
										{
											analyzeResult.AccountInfo.ModuleName = xmlNode.InnerText;
											xmlNode = xmlDoc.SelectSingleNode(_cNODE_TITLE_OF_STATUS);
											//data<status>確認
											if (xmlNode == null)
											{
												blnResult = false;
											}
											else
											{
												analyzeResult.AccountInfo.Status = xmlNode.InnerText;
											}
										}
									}
								}

								// Responses read only result and destination; account fields are
								// read only for requests.
								if (DirEnum == _Direction.Response)
								{
									//result<result>の確認
									xmlNode = xmlDoc.SelectSingleNode(_cNODE_TITLE_OF_RESULT);
									if (xmlNode == null)
									{
										blnResult = false;
									}
									else
									{
										strResult = xmlNode.InnerText;
										//xmlNode.InnerTextをint型に変換して
										//構造体に代入
										if (Int32.TryParse(strResult, out nResult))
										{
											analyzeResult.Result = nResult;
										}
										else
										{
											blnResult = false;
										}

										// The destination lookup runs even when the result text
										// failed to parse, so the registry can be written for a
										// response that is then reported as failed. A missing
										// destination element is ignored.
										xmlNode = xmlDoc.SelectSingleNode(_cNODE_TITLE_OF_DESTINATION);
										if (xmlNode != null)
										{
											RegisterDestination(xmlNode.InnerText);
										}
									}
								}
							}
						}
					}
				}
				catch (System.Xml.XmlException)
				{
					blnResult = false;
				}
				catch (NullReferenceException)
				{
					blnResult = false;
				}
				catch (ArgumentException)
				{
					blnResult = false;
				}
				catch (InvalidOperationException)
				{
					blnResult = false;
				}
			}

			if (!blnResult)
			{
				analyzeResult = new AnalyzeResult(null);
			}

			return analyzeResult;
		}

		#region メンバー関数 パブリックアクセスのみ

		//! 通信開始時のRT情報をサーバーに送物の要求送信
		public string MakeSendRequest(AccountInfoStruct SendDataStruct)
		{
			string strReadMessage = null;
			// The request is built from the caller's account struct plus this machine's values
			// from UAService.
			strReadMessage = MakeMessage(OutsideXML.SendReg, _Direction.Request, SendDataStruct);
			return strReadMessage;
		}

		//! RTの状態を聞かれたことに対する抽象的(電子証書)返答送信
		public string MakeQueryResponse(AccountInfoStruct SendDataStruct)
		{
			string strReadMessage = null;
			strReadMessage = MakeMessage(OutsideXML.QueryReg, _Direction.Response, SendDataStruct);
			return strReadMessage;
		}

		//! LMライセンス取得要求送信
		public string MakeGetLmState()
		{
			// Builds a fixed request named get_lm_state with an empty data element; it carries no
			// account or machine values.
			StringBuilder strRequestMessage = new StringBuilder();

			//! インデント用のStringBuilderを生成
			// Profile 情報 
			strRequestMessage.Append( "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" );	// Snus-0055
			strRequestMessage.Append("<dss_service revision=\"0001\">");
			strRequestMessage.Append("<request name=\"get_lm_state\"/>");

			strRequestMessage.Append("<data/>");

			strRequestMessage.Append("</dss_service>");

			return strRequestMessage.ToString();
		}

		//! RTからの接続要求に指示を与える場合
		public int AnalyzeSendResponse(string strReadMessage)
		{
			// Returns the parsed result code, or -1 when the response is empty, malformed, has a
			// different name or has a non-numeric result.
			int nReturn = AnalyzeMessage(OutsideXML.SendReg, _Direction.Response, strReadMessage).Result;
			return nReturn;
		}

		//! RTからの抽象的(電子証書)確認要求を解析構造体に代入するクラスライブラリーを呼ぶ
		public AccountInfoStruct AnalyzeQueryRequest(string strReadMessage)
		{
			// Reads name, module and status from a query_reg_account request; if any field is
			// missing, all fields come back null.
			AccountInfoStruct accInfoReturn = new AccountInfoStruct(null);
			accInfoReturn = AnalyzeMessage(OutsideXML.QueryReg, _Direction.Request, strReadMessage).AccountInfo;
			return accInfoReturn;
		}

		//! LMからの接続確認応答メッセージを解析する
		public bool AnalyzeGetLmStateResponse(string strReadMessage)
		{
			//XMLドキュメント
			XmlDocument xmlDoc = new XmlDocument();
			// Returns true once the declaration, /dss_service/response and its name get_lm_state
			// are present; data and result are not examined. Every exception, including the one
			// raised for null input, returns false.
			xmlDoc.XmlResolver = null;
			//XMLの各ノード取得用
			XmlNode xmlNode;
			//XMLの各属性取得用
			XmlAttribute xmlAttr;

			try
			{
				//! XMLへの読み込み
				xmlDoc.LoadXml(strReadMessage);
				//! root要素の<xml>を見る
				if (xmlDoc.FirstChild.Name != "xml")
				{
					return false;
				}

				//! <dss_service<revision>><response>の確認
				xmlNode = xmlDoc.SelectSingleNode(_cNODE_TITLE_OF_RESPONSE);
				//! <dss_service<revision>><response> があるか
				if (xmlNode == null)
				{
					return false;
				}

				//! name属性の確認
				xmlAttr = xmlNode.Attributes["name"];
				//! name属性の存在確認
				if (xmlAttr == null)
				{
					return false;
				}

				//! name属性の値はget_lm_stateか？
				if (xmlAttr.Value != "get_lm_state")
				{
					return false;
				}
			}
			catch (System.Exception)
			{
				return false;
			}
			return true;
		}
		#endregion


		//!レジストリの書き込みを行う。
		//!レジストリが正常な場合はESPから渡された値を直接書き込む
		//!書き込み内容は以下の通り
		//! destination = ESPから渡された値
		//!ただし、上の条件が１つでも満たさない場合は何もしない
		//!下の条件を満たさない場合は例外を上げるがcatchしてここで握りつぶしてしまう。
		//!異常実行取りはここでcatchしてしまう
		private void RegisterDestination(string destination)
		{
			// Opens the install key under HKLM for writing and stores destination as a string
			// value. A missing key is skipped, and any exception is swallowed so the response
			// parse carries on.
			try
			{
				//!レジストリキーを開く。
				//!起動ユーザーがAdministratorsのばあいはinstallerによって
				//!7を超える新規のレジストリ
				//!登録が進入不可な仕様になっている可能性が高いシステム管理者権限を
				//!持たせればいけるかもしれない。
				RegistryKey rKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Minoza\ODMSR6\Install", true);

				//!レジストリキーが正常に空いた場合
				if (rKey != null)
				{
					rKey.SetValue("Destination", destination, RegistryValueKind.String);
					//!レジストリを閉じる
					rKey.Close();
				}
			}
			catch (Exception)
			{
				//ログイン通知の失敗となるだけなので処理を抜ける
				return;
			}
		}
	}
}
