/*
 * Builds and parses the XML messages exchanged over the pipe, all rooted at ua_service with
 * revision "0001". Account messages (login, logout, get-info) carry acc/name and acc/module, and
 * server messages (registry update, access check) carry lm/address and lm/port. Each kind has one
 * private builder and one private parser, reached through thin public wrappers. JudgmentMessage
 * classifies a raw request by the name attribute of its request element, after which the caller
 * runs the matching Analyze method. The parsers do not throw for bad input; they return a freshly
 * initialised struct instead.
 */
using System;
using System.Security;
using System.Text;
using System.Xml;

namespace UAService
{
	//!電子証書Service-RS間通信のXML文字列管理クラス
	internal class InsideXMLMethod
	{
		#region メンバー変数

		//!XMLノードのタイトル
		//! アカウント情報

		private const string _cNODE_TITLE_OF_NAME = "/ua_service/data/acc/name";
		private const string _cNODE_TITLE_OF_MODULE = "/ua_service/data/acc/module";
		//! LM情報
		private const string _cNODE_TITLE_OF_ADDRESS = "/ua_service/data/lm/address";
		private const string _cNODE_TITLE_OF_PORT = "/ua_service/data/lm/port";
		//! 要求情報
		private const string _cNODE_TITLE_OF_REQUEST = "/ua_service/request";
		//! 応答情報
		private const string _cNODE_TITLE_OF_RESPONSE = "/ua_service/response";

		//! 電子証書Service-RS間のDSS要求メッセージ名

		//! ログイン要求メッセージ名
		private const string _cDSSP_MSG_LOGIN = "dssp_msg_login";
		//! ログアウト通知メッセージ名
		private const string _cDSSP_MSG_LOGOUT = "dssp_msg_logout";
		//! 情報取得要求メッセージ名
		private const string _cDSSP_MSG_GETINFO = "dssp_msg_get_info";
		//! ローカルレジストリ更新要求
		private const string _cDSSP_MSG_REG_LM = "dssp_msg_reg_lm";
		//! 通信監視要求
		private const string _cDSSP_MSG_CHK_LM = "dssp_msg_chk_lm";
		#endregion

		////内部管理用
		private enum _Direction
		{
			Request,
			Response
		}

		//! 要求出力xml生成
		private string MakeDsspMessage(InsideXML MTypeEnum, _Direction DirEnum,
										string strAccountName, string strModuleName, string strResult)
		{
			// After the XML declaration this yields, for example, <ua_service
			// revision="0001"><response
			// name="dssp_msg_login"/><data><acc><name>…</name><module>…</module></acc></data><result>00</result></ua_service>.
			// The request or response element is empty and sits beside data. Types other than
			// Login, Logout and GetInfo leave strName null, which concatenates as an empty name
			// attribute.
			string strReturn = null;
			string strName = null;
			string strMsgDir = null;
			StringBuilder strRequestMessage = new StringBuilder();

			//! インデント用のStringBuilderを生成
			switch (MTypeEnum)
			{
				case InsideXML.Login:
					strName = _cDSSP_MSG_LOGIN;
					break;

				case InsideXML.Logout:
					strName = _cDSSP_MSG_LOGOUT;
					break;

				case InsideXML.GetInfo:
					strName = _cDSSP_MSG_GETINFO;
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
			strRequestMessage.Append("<ua_service revision=\"0001\">");
			strRequestMessage.Append("<" + strMsgDir + " name=\"" + strName + "\"/>");

			strRequestMessage.Append("<data>");
			// アカウント情報 
			strRequestMessage.Append("<acc>");
			// Account and module text is escaped with SecurityElement.Escape; a null value escapes
			// to null and yields an empty element.
			strRequestMessage.Append("<name>" + SecurityElement.Escape(strAccountName) + "</name>");
			strRequestMessage.Append("<module>" + SecurityElement.Escape(strModuleName) + "</module>");
			strRequestMessage.Append("</acc>");
			strRequestMessage.Append("</data>");

			// レスポンス
			if (DirEnum == _Direction.Response)
			{
				// Only responses carry a result element, and strResult is appended as given.
				strRequestMessage.Append("<result>" + strResult + "</result>");
			}

			strRequestMessage.Append("</ua_service>");

			strReturn = strRequestMessage.ToString();

			return strReturn;
		}

		//! 要求入力xml解析
		private AccountInfoStruct AnalyzeDsspMessage(InsideXML MTypeEnum, _Direction DirEnum, string strReadMessage)
		{
			//! 戻り値となるAccountInfoStruct
			AccountInfoStruct accInfoReturn = new AccountInfoStruct(null);
			//! XMLドキュメント
			XmlDocument xmlDoc = new XmlDocument();
			// Disabling the resolver keeps the parser from fetching external DTDs or entities
			// referenced by the message.
			xmlDoc.XmlResolver = null;
			//! XMLの各ノード取得用
			XmlNode xmlNode;
			//! XMLの各属性取得用
			XmlAttribute xmlAttr;

			string strName = null;
			string strMsgDir = null;
			string strDirection = null;

			//!読み取りに成功したか
			bool blnResult = true;

			//!ログイン要求か、情報取得要求かを判断する値を取得
			switch (MTypeEnum)
			{
				case InsideXML.Login:
					strName = _cDSSP_MSG_LOGIN;
					// Status becomes "01" for Login and GetInfo and "10" for Logout, and is stored
					// only once both name and module are found.
					strDirection = "01";
					break;

				case InsideXML.Logout:
					strName = _cDSSP_MSG_LOGOUT;
					strDirection = "10";
					break;

				case InsideXML.GetInfo:
					strName = _cDSSP_MSG_GETINFO;
					strDirection = "01";
					break;
			}

			//リクエストかレスポンスかを判断する値を取得
			switch(DirEnum)
			{
				case _Direction.Request:
					strMsgDir = _cNODE_TITLE_OF_REQUEST;
					break;

				case _Direction.Response:
					strMsgDir = _cNODE_TITLE_OF_RESPONSE;
					break;
			}

			// Null or empty input skips parsing and returns the initial struct, the same value a
			// failed parse returns.
			if (!string.IsNullOrEmpty(strReadMessage))
			{
				// FirstChild must be the XML declaration, whose node name is "xml", so a
				// well-formed message without a leading <?xml ...?> is rejected. The XPath strings
				// are absolute, so a root other than ua_service finds no nodes.
				try
				{
					//XMLへの読み込み
					xmlDoc.LoadXml(strReadMessage);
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
								// A name attribute belonging to another message type fails here;
								// for example, a logout message passed in as a login is rejected.
								blnResult = false;
							}
							else
							{
								//acc<name>の確認
								xmlNode = xmlDoc.SelectSingleNode(_cNODE_TITLE_OF_NAME);
								if (xmlNode == null)
								{
									blnResult = false;
								}
								else
								{
									// AccountName is filled before module is checked, and the
									// reset at the end discards it if a later step fails.
									accInfoReturn.AccountName = xmlNode.InnerText;
									//acc<module>の確認
									xmlNode = xmlDoc.SelectSingleNode(_cNODE_TITLE_OF_MODULE);
									if (xmlNode == null)
									{
										blnResult = false;
									}
									else
									{
										accInfoReturn.ModuleName = xmlNode.InnerText;
										//生存状態
										accInfoReturn.Status = strDirection;
									}
								}
							}
						}
					}
				}
				catch (System.Xml.XmlException)
				{
					// Each catch only marks the parse as failed, so malformed or unexpected input
					// never propagates to the pipe loop.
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
				accInfoReturn = new AccountInfoStruct(null);
			}

			return accInfoReturn;
		}

		//!応答メッセージ生成(レジストリ初期化要求、通信監視要求両方兼用)
		private string MakeDsspResponseMessageForLm(InsideXML MTypeEnum, string strAddress, int nPort, string strResult)
		{
			// Always builds a response whose name is dssp_msg_reg_lm or dssp_msg_chk_lm. data/lm
			// holds the address, appended without escaping, and the port as decimal text, so port
			// 8080 becomes <port>8080</port>.
			string strReturn = string.Empty;
			string strName = string.Empty;
			StringBuilder strRequestMessage = new StringBuilder();

			//! インデント用のStringBuilderを生成
			switch(MTypeEnum)
			{
				case InsideXML.RegUpdate:
					strName = _cDSSP_MSG_REG_LM;
					break;

				case InsideXML.AccessCheck:
					strName = _cDSSP_MSG_CHK_LM;
					break;
			}

			// Profile 情報 
			strRequestMessage.Append( "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" );	// Snus-0055
			strRequestMessage.Append("<ua_service revision=\"0001\">");
			strRequestMessage.Append("<response name=\"" + strName + "\"/>");

			strRequestMessage.Append("<data>");
			strRequestMessage.Append("<lm>");
			strRequestMessage.Append("<address>" + strAddress + "</address>");
			strRequestMessage.Append("<port>" + Convert.ToString(nPort) + "</port>");
			strRequestMessage.Append("</lm>");
			strRequestMessage.Append("</data>");

			strRequestMessage.Append("<result>" + strResult + "</result>");
			strRequestMessage.Append("</ua_service>");

			strReturn = strRequestMessage.ToString();

			return strReturn;
		}

		//!要求解析(レジストリ初期化要求、通信監視要求両方兼用)
		private LmInfoStruct AnalyzeDsspRequestMessageForLm(InsideXML MTypeEnum, string strReadMessage)
		{
			// 戻り値となる LM本体情報構造体 
			LmInfoStruct lmInfoReturn = new LmInfoStruct();
			//! XMLドキュメント
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			//! XMLの各ノード取得用
			XmlNode xmlNode;
			//! XMLの各属性取得用
			XmlAttribute xmlAttr;

			// Accepts only a /ua_service/request element whose name matches the type, then reads
			// lm/address and lm/port.
			string strName = string.Empty;
			bool blnResult = true;

			switch(MTypeEnum)
			{
				case InsideXML.RegUpdate:
					strName = _cDSSP_MSG_REG_LM;
					break;

				case InsideXML.AccessCheck:
					strName = _cDSSP_MSG_CHK_LM;
					break;
			}

			if (!string.IsNullOrEmpty(strReadMessage))
			{
				try
				{
					//XMLへの読み込み
					xmlDoc.LoadXml(strReadMessage);
					//root要素の<xml>を見る
					if (xmlDoc.FirstChild.Name != "xml")
					{
						blnResult = false;
					}
					else
					{
						//<dss_service<revision>><request>の確認
						xmlNode = xmlDoc.SelectSingleNode(_cNODE_TITLE_OF_REQUEST);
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
								//data<lm><address>の確認
								xmlNode = xmlDoc.SelectSingleNode(_cNODE_TITLE_OF_ADDRESS);
								if (xmlNode == null)
								{
									blnResult = false;
								}
								else
								{
									lmInfoReturn.strAddress = xmlNode.InnerText;
									//data<lm><port>の確認
									xmlNode = xmlDoc.SelectSingleNode(_cNODE_TITLE_OF_PORT);
									if (xmlNode == null)
									{
										blnResult = false;
									}
									else
									{
										//xmlNode.InnerTextをint型に変換して
										//構造体に代入
										lmInfoReturn.nPort = Convert.ToInt32(xmlNode.InnerText);
									}
								}
							}
						}
					}
				}
				catch (FormatException)
				{
					blnResult = false;
				}
				catch (OverflowException)
				{
					blnResult = false;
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
				lmInfoReturn = new LmInfoStruct();
			}

			return lmInfoReturn;
		}

		#region メンバー関数 パブリックアクセスのみ

		//!取得要求メッセージ構成
		public string MakeGetInfoRequest(AccountInfoStruct SendDataStruct)
		{
			string strReadMessage = null;
			// Only the request form of get-info is built, so no result element is added.
			strReadMessage = MakeDsspMessage(InsideXML.GetInfo, _Direction.Request,
												SendDataStruct.AccountName, SendDataStruct.ModuleName, null);
			return strReadMessage;
		}

		//! ログイン応答メッセージ構成
		public string MakeLoginResponse(AccountInfoStruct SendDataStruct, string strResult)
		{
			string strReturn = null;

			// Login and logout replies echo the parsed account and module back with the given
			// status code.
			strReturn = MakeDsspMessage(InsideXML.Login, InsideXMLMethod._Direction.Response,
											SendDataStruct.AccountName, SendDataStruct.ModuleName, strResult);

			return strReturn;
		}

		//! ログアウト応答メッセージ構成
		public string MakeLogoutResponse(AccountInfoStruct SendDataStruct, string strResult)
		{
			string strReturn = null;

			strReturn = MakeDsspMessage(InsideXML.Logout, InsideXMLMethod._Direction.Response,
											SendDataStruct.AccountName, SendDataStruct.ModuleName, strResult);

			return strReturn;
		}

		//!ログイン要求解析
		public AccountInfoStruct AnalyzeLoginRequest(string strReadMessage)
		{
			AccountInfoStruct AnalyzeReturn = new AccountInfoStruct(null);

			// On any parse failure the caller receives AccountInfoStruct(null) rather than an
			// exception.
			AnalyzeReturn = AnalyzeDsspMessage(InsideXML.Login, InsideXMLMethod._Direction.Request, strReadMessage);

			return AnalyzeReturn;
		}

		//! ログアウト要求解析
		public AccountInfoStruct AnalyzeLogoutRequest(string strReadMessage)
		{
			AccountInfoStruct AnalyzeReturn = new AccountInfoStruct(null);

			AnalyzeReturn = AnalyzeDsspMessage(InsideXML.Logout, InsideXMLMethod._Direction.Request, strReadMessage);

			return AnalyzeReturn;
		}

		//! 応答メッセージ構成(レジストリ初期化要求メッセージ)
		public string MakeRegistryUpdateResponse(LmInfoStruct SendDataStruct, string strResult)
		{
			string strReturn = MakeDsspResponseMessageForLm(InsideXML.RegUpdate, 
						SendDataStruct.strAddress, SendDataStruct.nPort, strResult);

			return strReturn;
		}

		//! 応答メッセージ構成(通信監視要求メッセージ)
		public string MakeAccessCheckResponse(LmInfoStruct SendDataStruct, string strResult)
		{
			// Echoes the address and port from the access-check request alongside the result code.
			string strReturn = MakeDsspResponseMessageForLm(InsideXML.AccessCheck, 
						SendDataStruct.strAddress, SendDataStruct.nPort, strResult);

			return strReturn;
		}

		//! ローカルレジストリ更新要求解析
		public LmInfoStruct AnalyzeRegistryUpdateRequest(string strReadMessage)
		{
			LmInfoStruct lmInfo = AnalyzeDsspRequestMessageForLm(InsideXML.RegUpdate, 
					strReadMessage);

			return lmInfo;
		}

		//! 通信監視要求解析
		public LmInfoStruct AnalyzeAccessCheckRequest(string strReadMessage)
		{
			LmInfoStruct lmInfo = AnalyzeDsspRequestMessageForLm(InsideXML.AccessCheck, 
					strReadMessage);

			return lmInfo;
		}

		//!判別
		public InsideXML JudgmentMessage(string strReadMessage)
		{
			// Starts as MessageBroken and keeps it for empty input, unparseable XML, a missing
			// request element or name attribute (the NullReferenceException is caught), or an
			// unknown name. Unlike the Analyze methods it does not require the XML declaration, so
			// a message can be classified here and still fail analysis.
			InsideXML eReturn = InsideXML.MessageBroken;
			//! XMLドキュメント
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;

			if (!string.IsNullOrEmpty(strReadMessage))
			{
				try
				{
					xmlDoc.LoadXml(strReadMessage);
					XmlNode xmlNode = xmlDoc.SelectSingleNode(_cNODE_TITLE_OF_REQUEST);
					XmlAttribute xmlAttr = xmlNode.Attributes["name"];

					switch (xmlAttr.Value)
					{
						case _cDSSP_MSG_LOGIN:
							eReturn = InsideXML.Login;
							break;

						case _cDSSP_MSG_LOGOUT:
							eReturn = InsideXML.Logout;
							break;

						case _cDSSP_MSG_GETINFO:
							eReturn = InsideXML.GetInfo;
							break;

						case _cDSSP_MSG_REG_LM:
							eReturn = InsideXML.RegUpdate;
							break;

						case _cDSSP_MSG_CHK_LM:
							eReturn = InsideXML.AccessCheck;
							break;
						default:
							break;
					}
				}
				catch (NullReferenceException)
				{
				}
				catch (ArgumentException)
				{
				}
				catch (InvalidOperationException)
				{
				}
				catch (XmlException)
				{
				}
			}

			return eReturn;
		}
		#endregion
	}
}
