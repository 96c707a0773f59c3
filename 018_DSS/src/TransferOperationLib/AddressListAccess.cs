/*
 * Builds the address list handed to the send/receive personal address book from the default email
 * profile held by OptionManager. GetAddressList first asks GetEmailDefaultProfile for the profile
 * whose default flag is on, then fills a MailConnect through GetMailServerConfig. It then picks a
 * source by the profile's protocol. For the four S_* protocols it connects through the SOLLATRA
 * mail library and reads the server's address list. For any other protocol it reads the stored
 * POP/SMTP address entries from OptionManager. Each stage that fails maps to its own
 * AddressBookResult and is logged through TransferOperationExec.myInstance.LogObject.
 */
using System;
using System.Collections;

using OptionManagement;

using SOLLATRA.Mail;
using DSSMail = SOLLATRA.Mail.SOLLATRAMail;
using EnumDSSMailResult = SOLLATRA.Mail.EnumSOLLATRAMailResult;

namespace DSS.TransferOperationLib
{
	/// <summary>
	/// 送受信個人連絡帳へ渡すアドレス一覧の取得クラス
	/// </summary>
	public class AddressListAccess
	{
		#region MemberVariable
		/// <summary>
		/// 起動時に作成されたTransferOperationLibのOptionManagerのインスタンス
		/// </summary>
		private OptionManager optionManagerObject;
		#endregion

		#region Constructor
		/// <summary>
		/// Keeps the OptionManager reference that every later lookup goes through; if it is null,
		/// the first call on it in GetEmailDefaultProfile throws NullReferenceException outside any
		/// try block.
		/// </summary>
		public AddressListAccess(OptionManager optionManager)
		{
			this.optionManagerObject = optionManager;
		}
		#endregion

		#region Public Method
		/// <summary>
		/// 送受信個人連絡帳へ渡す送信先情報の取得
		/// optionManagerから送信連絡先情報を取得し送受信個人連絡帳へ受け渡す
		/// </summary>
		/// <param name="moduleType">送受信個人連絡帳の種類</param>
		/// <param name="arrayAddressList">Option から取得した送信先</param>
		/// <returns>AddressBookResult.Success - 取得処理成功
		/// AddressBookResult.E_Invalid_Mail_AddrList - メールアドレス一覧の取得処理に失敗
		/// AddressBookResult.E_Invalid_Mail_Connect - メールサーバへのConnectに失敗
		/// AddressBookResult.E_Invalid_OptionManager_EmailProfileList - OptionManagerのEmailProfileList情報取得処理に失敗
		/// AddressBookResult.E_Invalid_EmptyEmailProfile - OptionManagerのEmailProfileList情報のデータが存在しない
		/// AddressBookResult.E_Invalid_EmptyDefaultEmailProfile - デフォルト設定されているプロファイルが存在しない
		/// AddressBookResult.Error - 想定外のエラー</returns>
		public AddressBookResult GetAddressList(ModuleType moduleType, out AddressList arrayAddressList)
		{
			TransferOperationExec.myInstance.LogObject.Info(StaticValues.TO_ADDRESSLIST_CLASSNAME, "GetAddressList", StaticValues.INFO_TO_METHOD_START);

			// 戻り値変数
			AddressBookResult result = AddressBookResult.Error;

			// 送受信個人連絡帳へ渡すAddresslist情報
			arrayAddressList = null;

			// サーバ情報 
			string mailServerName = string.Empty;

			// Email情報(配列情報) 
			ArrayList arrayEmailProfile = new ArrayList();

			// Email情報 
			CfgMfEmailProfile optionEmailProfile = null;

			// 送受信連絡帳へ受け渡すAddressList情報
			AddressList addressList = new AddressList();

			// OptionManagerからデフォルト設定されているEmailProfile情報を取得 
			result = this.GetEmailDefaultProfile(this.optionManagerObject, out optionEmailProfile);
			// Any non-Success code from the profile lookup is passed back unchanged, with
			// arrayAddressList still null.
			if (result != AddressBookResult.Success)
			{
				return result;
			}

			// メール送信サーバへの接続情報設定
			MailConnect sendMailConnectInfo = new MailConnect();
			// Fills host, port and SSL for the Send direction. The next two lines set the user
			// name and password again from the profile, so for S_MIME the profile name that
			// GetMailServerConfig put in userName is replaced by the account name. For the S_*
			// protocols the host, port and SSL are then overwritten below as well.
			this.GetMailServerConfig(optionEmailProfile, SendReceiveType.Send, ref sendMailConnectInfo);

			// アカウント名
			sendMailConnectInfo.userName = optionEmailProfile.strAccountName;
			// パスワード
			sendMailConnectInfo.password = optionEmailProfile.strPassword;

			// DssMailの場合
			if ( (optionEmailProfile.uiProtocol == (uint)MAIL_TYPE.S_MIME)
				|| (optionEmailProfile.uiProtocol == (uint)MAIL_TYPE.S_IND_MIME)
				|| (optionEmailProfile.uiProtocol == (uint)MAIL_TYPE.S_ID_MIME)
				|| (optionEmailProfile.uiProtocol == (uint)MAIL_TYPE.S_ID_IND_MIME) )
			{// DssMailのみで使うのでPOP設定のHostNameはいらない

				// 送信メールサーバドメイン
				sendMailConnectInfo.hostName = String.Empty;

				// メール送信ポートをセット
				sendMailConnectInfo.port = StaticValues.PORT_DEFAULT;

				// ＳＳＬタイプ（ＳＳＬ使用外）を指定
				sendMailConnectInfo.SetSSLType(enumSSLType.NONE);

				// DssMailのインスタンスを生成
				DSSMail DMail = new DSSMail();

				// DssMailへの接続
				EnumMailType mailtype = EnumMailType.POP3;
				// Maps the profile protocol to the library's connection type. The POP3 start value
				// would survive only if none of the four tests matched, which cannot happen here
				// because the enclosing if admits just these four protocols.
				if ( optionEmailProfile.uiProtocol == (uint)MAIL_TYPE.S_MIME )
				{
					mailtype = EnumMailType.MAPI;
				}
				else if ( optionEmailProfile.uiProtocol == (uint)MAIL_TYPE.S_IND_MIME )
				{
					mailtype = EnumMailType.ODBC;
				}
				else if ( optionEmailProfile.uiProtocol == (uint)MAIL_TYPE.S_ID_MIME )
				{
					mailtype = EnumMailType.MAPI_ID;
				}
				else if ( optionEmailProfile.uiProtocol == (uint)MAIL_TYPE.S_ID_IND_MIME )
				{
					mailtype = EnumMailType.ODBC_ID;
				}

				// A failed connect returns before the try block, so no Disconnect is attempted for
				// a connection that was never opened.
				if ( DMail.Connect( mailtype, sendMailConnectInfo ) != EnumDSSMailResult.SUCCESS )
				{
					// メールサーバへの接続失敗
					result = AddressBookResult.E_Invalid_Mail_Connect;
					TransferOperationExec.myInstance.LogObject.Error(StaticValues.TO_ADDRESSLIST_CLASSNAME, "GetAddressList", "メールサーバへのConnectに失敗");
					// 戻り値を返す
					return result;
				}

				// メール送信サーバから送信先情報を取得
				MailAddresses addresses = new MailAddresses();

				// An exception here sets E_Invalid and returns it once the finally block has
				// closed the connection.
				try
				{
					// メール送信サーバから送信先を取得
					if ( DMail.Addrlist( ref addresses ) != EnumDSSMailResult.SUCCESS )
					{
						// メールアドレス一覧の取得失敗
						result = AddressBookResult.E_Invalid_Mail_AddrList;
						// 取得に失敗
						TransferOperationExec.myInstance.LogObject.Error(StaticValues.TO_ADDRESSLIST_CLASSNAME, "GetAddressList", "メールアドレス一覧の取得処理失敗");

						// 戻り値を返す
						return result;
					}
				}
				catch(System.Exception e)
				{
					// The error text goes in first and the fatal entry follows with the exception
					// object attached, so the stack trace is kept in the log.
					TransferOperationExec.myInstance.LogObject.Error(StaticValues.TO_ADDRESSLIST_CLASSNAME, "GetAddressList", StaticValues.ERROR_TO_67);
					TransferOperationExec.myInstance.LogObject.Fatal(StaticValues.TO_ADDRESSLIST_CLASSNAME, "GetAddressList", StaticValues.FATAL_TO_20, e);
					result = AddressBookResult.E_Invalid;
					return result;
				}
				finally
				{
					// メールサーバとの接続を切断
					if ( DMail.Disconnect() != EnumDSSMailResult.SUCCESS )
					{
						// A failed disconnect is only logged and does not change result, so a
						// successful fetch still ends in Success.
						TransferOperationExec.myInstance.LogObject.Error(StaticValues.TO_ADDRESSLIST_CLASSNAME, "GetAddressList", "メールサーバ接続の切断処理失敗");
					}

				}

				AddressData addressData = new AddressData();
				// 取得した送信先情報を送受信個人連絡帳に渡す形式に変換
				foreach (MailAddress address in addresses)
				{

					// A fresh AddressData is made for each address so every list entry is its own
					// object; reusing one instance would leave every entry showing the last
					// address read.
					addressData = new AddressData();
					addressData.Name = address.Name;
					addressData.Address = address.Address;
					addressList.Add(addressData);
				}

				// 取得したアドレス情報があれば設定
				if (addressList.Count > 0)
				{
					// When the server returns no addresses, the out parameter stays null while the
					// method still returns Success, so callers must treat null as an empty list.
					arrayAddressList = addressList;
				}

				// 変換に成功
				result = AddressBookResult.Success;
			}
			// SMTPの場合
			else
			{
				CfgMfPopSmtpAddress cfgMfSmtpAddress = null;
				// Reads the stored POP/SMTP address entries. A failure returns
				// E_Invalid_Mail_AddrList, the same code as a failed server fetch in the S_*
				// branch, and arrayAddressList stays null.
				if ( ((IOptionManager)this.optionManagerObject).GetCfgMfPopSmtpAddress( out cfgMfSmtpAddress) != OptionManagement.Return.SUCCESS )
				{
					// 送信連絡先情報の取得処理失敗
					result = AddressBookResult.E_Invalid_Mail_AddrList;

					TransferOperationExec.myInstance.LogObject.Error(StaticValues.TO_ADDRESSLIST_CLASSNAME, "GetAddressList", StaticValues.ERROR_TO_66);
					return result;
				}

				// optionMailAddress情報を送受信個人連絡帳に受け渡す形式に変換
				ArrayList arrayMailAddress = new ArrayList();
				// Replaces the empty ArrayList just created. The foreach below casts each element
				// to CfgMfMailAddress, so a null list or an element of another type throws.
				arrayMailAddress = cfgMfSmtpAddress.arrMailAddress;

				AddressData addressData = new AddressData();
				// 取得した送信先情報を送受信個人連絡帳に渡す形式に変換
				foreach (CfgMfMailAddress address in arrayMailAddress)
				{
					addressData = new AddressData();
					addressData.Name = address.strName;
					addressData.Address = address.strAddress;
					addressList.Add(addressData);
				}

				// 取得したアドレス情報があれば設定
				if (addressList.Count > 0)
				{
					// As in the S_* branch, an empty stored list yields Success with a null out
					// value.
					arrayAddressList = addressList;
				}

				// 変換に成功
				result = AddressBookResult.Success;
			}

			// Only reached on success; every early return above skips this end entry, so a start
			// without an end in the log marks a failure path.
			TransferOperationExec.myInstance.LogObject.Info(StaticValues.TO_ADDRESSLIST_CLASSNAME, "GetAddressList", StaticValues.INFO_TO_METHOD_END);
			return result;
		}
		#endregion

		#region Private Method
		/// <summary>
		/// OptionManagerからデフォルト設定されているEmailProfile情報の取得
		/// </summary>
		/// <param name="optionManagerObject">TransferOperationLibのoptionManager</param>
		/// <param name="optionEmailProfile">デフォルト設定されているプロファイル情報</param>
		/// <returns>AddressBookResult.Success - 取得処理成功
		/// AddressBookResult.E_Invalid_OptionManager_EmailProfileList - OptionManagerのEmailProfileList情報取得処理に失敗
		/// AddressBookResult.E_Invalid_EmptyEmailProfile - OptionManagerのEmailProfileList情報のデータが存在しない
		/// AddressBookResult.E_Invalid_EmptyDefaultEmailProfile - デフォルト設定されているプロファイルが存在しない</returns>
		private AddressBookResult GetEmailDefaultProfile(OptionManager optionManagerObject, out CfgMfEmailProfile optionEmailProfile)
		{
			TransferOperationExec.myInstance.LogObject.Info(StaticValues.TO_ADDRESSLIST_CLASSNAME, "GetEmailDefaultProfile", StaticValues.INFO_TO_METHOD_START);

			// 戻り値変数
			AddressBookResult result = AddressBookResult.Error;

			// Email情報(配列情報) 
			ArrayList arrayEmailProfile = new ArrayList();

			// その他 
			optionEmailProfile = null;

			// OptionManagerからEmailProfileList情報を取得
			if ( ((IOptionManager)optionManagerObject).GetCfgMfEmailProfileList( out arrayEmailProfile ) != OptionManagement.Return.SUCCESS )
			{
				// EmailProfileList情報の取得失敗
				result = AddressBookResult.E_Invalid_OptionManager_EmailProfileList;

				TransferOperationExec.myInstance.LogObject.Error(StaticValues.TO_ADDRESSLIST_CLASSNAME, "GetEmailDefaultProfile", StaticValues.ERROR_TO_37);

				return result;
			}

			// A list that was read but is empty gets its own code, separate from a failed read.
			if ( arrayEmailProfile.Count == 0 )
			{
				// EmailProfileList情報に一覧が無い
				result = AddressBookResult.E_Invalid_EmptyEmailProfile;

				TransferOperationExec.myInstance.LogObject.Error(StaticValues.TO_ADDRESSLIST_CLASSNAME, "GetEmailDefaultProfile", StaticValues.ERROR_TO_60);

				return result;
			}
			else
			{
				// デフォルト設定されているプロファイルを探す
				foreach ( CfgMfEmailProfile temp in arrayEmailProfile )
				{
					// The first profile in list order whose flag equals PROFILE_DEFAULT_ON wins;
					// if several are marked, the later ones are ignored.
					if (temp.uiProfileDefault == (uint)ProfileDefaultSetting.PROFILE_DEFAULT_ON)
					{
						optionEmailProfile = temp;
						result = AddressBookResult.Success;
						// Returning here skips the end-of-method log entry.
						return result;
					}
				}

				// デフォルト設定されているプロファイルが無い
				if ( result == AddressBookResult.Error )
				{
					// Reached only when the loop found no default, and result is then still Error.
					// This test therefore always passes and the code becomes
					// E_Invalid_EmptyDefaultEmailProfile.
					result = AddressBookResult.E_Invalid_EmptyDefaultEmailProfile;

					TransferOperationExec.myInstance.LogObject.Error(StaticValues.TO_ADDRESSLIST_CLASSNAME, "GetEmailDefaultProfile", StaticValues.ERROR_TO_61);
				}
			}

			TransferOperationExec.myInstance.LogObject.Info(StaticValues.TO_ADDRESSLIST_CLASSNAME, "GetEmailDefaultProfile", StaticValues.INFO_TO_METHOD_END);
			return result;
		}

		///<summary>
		///プロファイルの設定からメールサーバへの接続情報を設定する
		///</summary>
		/// <param name="optionEmailProfile">optionManagerから取得したemailの情報</param>
		/// <param name="type">送信か、受信かの判断基準</param>
		/// <param name="mailConnectionData">送信メール情報</param>
		private void GetMailServerConfig(CfgMfEmailProfile optionEmailProfile, SendReceiveType type, ref MailConnect mailConnectionData)
		{
			// Starts from empty names, PORT_DEFAULT, no SSL and mode None. A protocol that matches
			// none of the branches below keeps these values, and the password is taken from the
			// profile in every case.
			TransferOperationExec.myInstance.LogObject.Info(StaticValues.TO_ADDRESSLIST_CLASSNAME, "GetMailServerConfig", StaticValues.INFO_TO_METHOD_START);
			// アカウント名
			string accountName = string.Empty;
			// 送信サーバドメイン
			string hostName = string.Empty;
			// ポート番号
			uint portNo = StaticValues.PORT_DEFAULT;
			// SSL使用可否
			enumSSLType ssl_enable = enumSSLType.NONE;

			// SSLモード
			enumSSLMode ssl_mode = enumSSLMode.None;

			// POP3/IMAP4の場合、ポートとSSLをセット
			if ( optionEmailProfile.uiProtocol == (uint)MAIL_TYPE.POP3 || optionEmailProfile.uiProtocol == (uint)MAIL_TYPE.IMAP4 )
			{
				// ユーザ名 
				accountName = optionEmailProfile.strAccountName;
				// 送信サーバドメイン
				hostName = optionEmailProfile.strServerInformationOutgoing;
				// 送信の場合
				if ( type == SendReceiveType.Send )
				{
					// Send uses the SMTP port and SSL settings. The host is
					// strServerInformationOutgoing for both directions, so a Receive call pairs
					// the outgoing host with the POP port.
					portNo = optionEmailProfile.clsDetail.uiPortSettingSMTPPort;

					// An SSL setting other than DETAIL_NONE or DETAIL_USE leaves ssl_enable at
					// NONE.
					if ( optionEmailProfile.clsDetail.uiPortSettingSMTPSSL == (uint)ProfileDetailSSL.DETAIL_NONE )
					{
						ssl_enable = enumSSLType.NONE;
					}
					else if ( optionEmailProfile.clsDetail.uiPortSettingSMTPSSL == (uint)ProfileDetailSSL.DETAIL_USE)
					{
						ssl_enable = enumSSLType.SSL;
					}

					// The stored number is cast straight to enumSSLMode, so it must use the same
					// numeric values; an unknown number is kept as an undefined enum value.
					ssl_mode = (enumSSLMode)optionEmailProfile.clsDetail.uiPortSettingSMTPSSLMode;

				}
					// 受信の場合
				else if ( type == SendReceiveType.Receive )
				{
					// Mirrors the Send branch, using the POP port, SSL flag and SSL mode.
					portNo = optionEmailProfile.clsDetail.uiPortSettingPOPPort;
					if ( optionEmailProfile.clsDetail.uiPortSettingPOPSSL == (uint)ProfileDetailSSL.DETAIL_NONE )
					{
						ssl_enable = enumSSLType.NONE;
					}
					else if ( optionEmailProfile.clsDetail.uiPortSettingPOPSSL == (uint)ProfileDetailSSL.DETAIL_USE )
					{
						ssl_enable = enumSSLType.SSL;
					}

					ssl_mode = (enumSSLMode)optionEmailProfile.clsDetail.uiPortSettingPOPSSLMode;
				}
			}
			// DssMail(MAPI I(NON-ID))の場合
			else if ( optionEmailProfile.uiProtocol == (uint)MAIL_TYPE.S_MIME )
			{
				// プロファイル名をセット
				accountName = optionEmailProfile.strProfileName;

				// For S_MIME both the user name and the host carry the profile name rather than
				// the account name.
				hostName = optionEmailProfile.strProfileName;

				portNo = StaticValues.PORT_DEFAULT;
				ssl_enable = enumSSLType.NONE;
			}
			// DssMail(ODBC I)の場合
			else if ( optionEmailProfile.uiProtocol == (uint)MAIL_TYPE.S_IND_MIME )
			{
				// The ODBC and ID variants use the account name with an empty host and no SSL.
				accountName = optionEmailProfile.strAccountName;
				hostName = string.Empty;

				portNo = StaticValues.PORT_DEFAULT;
				ssl_enable = enumSSLType.NONE;
			}
			// DssMail(MAPI I(ID))の場合
			else if ( optionEmailProfile.uiProtocol == (uint)MAIL_TYPE.S_ID_MIME )
			{
				accountName = optionEmailProfile.strAccountName;
				hostName = string.Empty;

				portNo = StaticValues.PORT_DEFAULT;
				ssl_enable = enumSSLType.NONE;
			}
			// DssMail(ODBC I(ID))の場合
			else if ( optionEmailProfile.uiProtocol == (uint)MAIL_TYPE.S_ID_IND_MIME )
			{
				accountName = optionEmailProfile.strAccountName;
				hostName = string.Empty;

				portNo = StaticValues.PORT_DEFAULT;
				ssl_enable = enumSSLType.NONE;
			}

			// userName
			mailConnectionData.userName = accountName;

			// hostName
			mailConnectionData.hostName = hostName;

			// SSLの設定
			mailConnectionData.SetSSLParam(ssl_enable, ssl_mode);

			// port
			mailConnectionData.port = portNo;

			// pass
			mailConnectionData.password = optionEmailProfile.strPassword;

			TransferOperationExec.myInstance.LogObject.Info(StaticValues.TO_ADDRESSLIST_CLASSNAME, "GetMailServerConfig", StaticValues.INFO_TO_METHOD_END);
		}
		#endregion
	}
}
