/*
 * Holds the mail-server settings used by the E-mail/FTP options. Small wrapper classes carry the
 * single values, and IMailServerConfig groups them with the two SSL modes.
 * WebMailServiceInfoProvider turns a web mail type into the fixed server, port and send-encryption
 * values for that service. Each getter hands out a fresh wrapper built from those values.
 */
namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// E-mail/FTP 設定で使うメールサーバーの情報です。Web メール（Gmail・Outlook.com・Yahoo!）は
	/// サービスごとに決まったサーバー・ポート・暗号化方式を持ちます。
	/// </summary>
	public static class EmailFTP
	{
		/// <summary>
		/// Web メールの種類（値はプロファイルの uiWebMailType、ラジオボタンの位置）
		/// </summary>
		public enum WebMailType
		{
			/// <summary>
			/// The numeric values are stored in profiles as uiWebMailType, and 0 (None) is what
			/// marks a profile as not web mail when the protocol text is chosen.
			/// </summary>
			None = 0,
			Gmail = 1,
			Outlook = 2,
			Yahoo = 3,
		}

		/// <summary>サーバーのアドレス</summary>
		public class ServerInfo
		{
			public string Address;
			public ServerInfo(string address) { Address = address; }
		}

		/// <summary>ポート番号</summary>
		public class PortInfo
		{
			/// <summary>
			/// The port is unsigned, and the provider returns 0 here for None because its port
			/// fields are never assigned in that case.
			/// </summary>
			public uint PortNum;
			public PortInfo(uint portNum) { PortNum = portNum; }
		}

		/// <summary>アカウント名</summary>
		public class AccountInfo
		{
			public string Name;
			public AccountInfo(string name) { Name = name; }
		}

		/// <summary>パスワード</summary>
		public class PasswordInfo
		{
			public string Passwords;
			public PasswordInfo(string passwords) { Passwords = passwords; }
		}

		/// <summary>電子メールアドレス</summary>
		public class MailAddressInfo
		{
			public string Address;
			public MailAddressInfo(string address) { Address = address; }
		}

		/// <summary>
		/// メールサーバーの設定（受信・送信サーバー、ポート、アカウント、暗号化方式）
		/// </summary>
		public interface IMailServerConfig
		{
			ServerInfo IncomingServer { get; }
			ServerInfo OutgoingServer { get; }
			PortInfo IncomingPort { get; }
			PortInfo OutgoingPort { get; }
			AccountInfo AccountName { get; }
			PasswordInfo Password { get; }
			MailAddressInfo EMailAddress { get; }
			/// <summary>送信の暗号化方式（SOLLATRA.Mail.enumSSLMode の値）</summary>
			uint SMTPSSLMode { get; }
			/// <summary>受信の暗号化方式（SOLLATRA.Mail.enumSSLMode の値）</summary>
			uint POPSSLMode { get; }
		}

		/// <summary>
		/// IMAP のメールサーバーの設定
		/// </summary>
		public class MailServerConfigImap : IMailServerConfig
		{
			/// <summary>
			/// Every property is settable and has no initializer, so the wrapper properties stay
			/// null and the SSL modes stay 0 until a caller assigns them.
			/// </summary>
			public ServerInfo IncomingServer { get; set; }
			public ServerInfo OutgoingServer { get; set; }
			public PortInfo IncomingPort { get; set; }
			public PortInfo OutgoingPort { get; set; }
			public AccountInfo AccountName { get; set; }
			public PasswordInfo Password { get; set; }
			public MailAddressInfo EMailAddress { get; set; }
			public uint SMTPSSLMode { get; set; }
			public uint POPSSLMode { get; set; }
		}

		/// <summary>
		/// Web メールのサービスが決めているサーバーの情報
		/// </summary>
		public class WebMailServiceInfoProvider
		{
			/// <summary>使うアプリケーション</summary>
			public enum AppType
			{
				DM,
				TM,
			}

			/// <summary>
			/// The values are set once in the constructor and only read afterwards.
			/// </summary>
			private readonly string incomingServer;
			private readonly string outgoingServer;
			private readonly uint incomingPort;
			private readonly uint outgoingPort;
			private readonly uint smtpSSLMode;

			/// <summary>
			/// コンストラクタ（None のときはサーバーの情報を持ちません）
			/// </summary>
			public WebMailServiceInfoProvider(WebMailType webMailType, AppType appType)
			{
				// All three services receive on port 993. Gmail and Yahoo send on 465 with
				// implicit SSL, and Outlook sends on 587 with explicit SSL.
				switch (webMailType)
				{
					case WebMailType.Gmail:
						incomingServer = "imap.gmail.com";
						incomingPort = 993;
						outgoingServer = "smtp.gmail.com";
						outgoingPort = 465;
						smtpSSLMode = (uint)SOLLATRA.Mail.enumSSLMode.SSLMODE_IMPLICIT;
						break;
					case WebMailType.Outlook:
						incomingServer = "outlook.office365.com";
						incomingPort = 993;
						outgoingServer = "smtp.office365.com";
						outgoingPort = 587;
						smtpSSLMode = (uint)SOLLATRA.Mail.enumSSLMode.SSLMODE_EXPLICIT;
						break;
					case WebMailType.Yahoo:
						incomingServer = "imap.mail.yahoo.com";
						incomingPort = 993;
						outgoingServer = "smtp.mail.yahoo.com";
						outgoingPort = 465;
						smtpSSLMode = (uint)SOLLATRA.Mail.enumSSLMode.SSLMODE_IMPLICIT;
						break;
					// None, and any other value cast to WebMailType, leaves both servers empty and
					// both ports and smtpSSLMode at their default of 0.
					default:
						incomingServer = "";
						outgoingServer = "";
						break;
				}
			}

			/// <summary>
			/// Each call builds a new wrapper, so changing a returned object does not affect the
			/// provider or later calls.
			/// </summary>
			public ServerInfo GetIncomingServerInfo() { return new ServerInfo(incomingServer); }
			public PortInfo GetIncomingPortInfo() { return new PortInfo(incomingPort); }
			public ServerInfo GetOutgoingServerInfo() { return new ServerInfo(outgoingServer); }
			public PortInfo GetOutgoinPortInfo() { return new PortInfo(outgoingPort); }
			/// <summary>
			/// For None this returns 0. GetAuthentication below gives 1 when outgoingServer is
			/// non-empty, which means 1 for Gmail, Outlook and Yahoo and 0 for None.
			/// </summary>
			public uint GetSMTPSSLModeInfo() { return smtpSSLMode; }

			/// <summary>送信に認証が要るか（1:要る）。Web メールはすべて要ります</summary>
			public uint GetAuthentication() { return (outgoingServer.Length > 0) ? 1u : 0u; }

		}
	}
}
