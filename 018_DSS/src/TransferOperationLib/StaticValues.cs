/*
 * Holds the shared values of the transfer code: class and method labels and message texts for
 * LogObject, timing and format values, and user-facing strings looked up from Glossary. In the
 * shown callers the class name is the first logger argument and the text the third. FATAL texts go
 * alongside an exception where there is one. SRThread multiplies MINUTE_DEFAULT (60) by
 * SECOND_DEFAULT (1000) into 60000, its one-minute step in milliseconds. PORT_DEFAULT (0) is the
 * port set for the S_* protocols and for unmatched ones. The non-const fields are public static
 * and writable, so an assignment anywhere changes them for every user.
 */
using DSS.GUIResourceLib;

namespace DSS.TransferOperationLib
{
	/// <summary>
	/// 送受信管理者が使う静的な設定値の集合
	/// </summary>
	public class StaticValues
	{
		#region ToClassName
		/// <summary>
		/// AddressListAccess and SRThread pass the matching entry as the first argument of each log
		/// call. These are fixed texts, so renaming a class does not change them.
		/// </summary>
		public const string TO_TRANSFEROPERATION_CLASSNAME = "TransferOperationExec";
		public const string TO_THREAD_CLASSNAME = "SRThread";
		public const string TO_ADDRESSLIST_CLASSNAME = "AddressListAccess";
		#endregion

		#region ToMethodString
		/// <summary>
		/// Logged at method start and end. In AddressListAccess, a start with no matching end means
		/// the method returned early.
		/// </summary>
		public const string INFO_TO_METHOD_START = "Method_Start";
		public const string INFO_TO_METHOD_END = "Method_End";
		public const string INFO_TO_LOCKSTART = "lock start";
		#endregion

		#region LOG LEVEL ERROR
		/// <summary>
		/// Const strings are copied into calling code at compile time, so a changed text reaches
		/// other assemblies only after they are rebuilt. The numeric suffixes only name each
		/// message; related messages are grouped together, not kept in number order.
		/// </summary>
		public const string ERROR_TO_1 = "引数：OptionManagerの値が不正";
		public const string ERROR_TO_65 = "引数：senderNameの値が不正";
		public const string ERROR_TO_70 = "引数：profileNameの値が不正";

		/// <summary>
		/// ERROR_TO_37, ERROR_TO_60 and ERROR_TO_66 are the ones AddressListAccess logs when the
		/// profile list or the stored address entries cannot be read or are empty.
		/// </summary>
		public const string ERROR_TO_2 = "OptionManagerのSendReceive情報取得処理失敗";
		public const string ERROR_TO_10 = "OptionManagerのFTPProfileList情報取得処理失敗";
		public const string ERROR_TO_15 = "OptionManagerのAuthorRule情報取得処理失敗";
		public const string ERROR_TO_16 = "OptionManagerのFolderList情報取得処理失敗";
		public const string ERROR_TO_34 = "OptionManagerのEmail情報取得処理失敗";
		public const string ERROR_TO_35 = "OptionManagerのEmail情報のデータが存在しない";
		public const string ERROR_TO_36 = "OptionManagerのSendReceive情報のデータが存在しない";
		public const string ERROR_TO_37 = "OptionManagerのEmailProfileList情報取得処理失敗";
		public const string ERROR_TO_46 = "OptionManagerのReceive情報取得処理失敗";
		public const string ERROR_TO_58 = "OptionManagerのEmailProfile情報更新処理失敗";
		public const string ERROR_TO_60 = "OptionManagerのEmailProfileList情報のデータが存在しない";
		public const string ERROR_TO_66 = "OptionManagerのPopSmtpAddress取得処理失敗";
		public const string ERROR_TO_69 = "OptionManagerのFTPProfile情報更新処理失敗";

		/// <summary>
		/// Failures of starting or stopping the automatic send and receive threads.
		/// </summary>
		public const string ERROR_TO_3 = "sendThreadのStartProcess処理失敗";
		public const string ERROR_TO_4 = "sendThreadのTerminate処理失敗";
		public const string ERROR_TO_5 = "receiveThreadのStartProcess処理失敗";
		public const string ERROR_TO_8 = "receiveThreadのTerminate処理失敗";
		public const string ERROR_TO_25 = "自動送受信のThreadへの設定に失敗";

		/// <summary>
		/// Texts logged when a step throws. AddressListAccess logs ERROR_TO_67 just before the
		/// fatal entry when the address fetch throws.
		/// </summary>
		public const string ERROR_TO_7 = "TransferOperationのインスタンス作成失敗";
		public const string ERROR_TO_6 = "自動送受信Threadの開始処理で例外";
		public const string ERROR_TO_9 = "Terminate処理時に例外";
		public const string ERROR_TO_17 = "受信ルール取得時に例外";
		public const string ERROR_TO_13 = "FTPサーバでの処理で例外";
		public const string ERROR_TO_19 = "送受信Threadの起動時に例外";
		public const string ERROR_TO_23 = "メールサーバの切断時に例外";
		public const string ERROR_TO_26 = "自動送受信のThreadへの設定で例外";
		public const string ERROR_TO_28 = "メール送信時に例外";
		public const string ERROR_TO_32 = "送信処理時に例外";
		public const string ERROR_TO_45 = "FTP送信時に例外";
		public const string ERROR_TO_48 = "受信処理時に例外";
		public const string ERROR_TO_54 = "FTP受信時に例外";
		public const string ERROR_TO_59 = "メール受信時に例外";
		public const string ERROR_TO_67 = "メールサーバ接続時の例外";

		/// <summary>
		/// Each FTP step has its own text, so the log shows which stage failed.
		/// </summary>
		public const string ERROR_TO_11 = "FTPサーバへのConnectに失敗";
		public const string ERROR_TO_12 = "FTPサーバからのFileListの取得失敗";
		public const string ERROR_TO_14 = "FTPサーバ接続の切断処理失敗";
		public const string ERROR_TO_44 = "FTPサーバへのファイルのアップロードの処理に失敗";
		public const string ERROR_TO_49 = "FTP受信ファイル一覧の取得に失敗";
		public const string ERROR_TO_50 = "FTPダウンロードに処理に失敗";
		public const string ERROR_TO_72 = "FTPファイル削除処理に例外";

		public const string ERROR_TO_18 = "手動での送信または受信実行中";
		public const string ERROR_TO_20 = "GetEmailDefaultProfile処理失敗";
		public const string ERROR_TO_29 = "SendFtpDocument処理失敗";
		public const string ERROR_TO_30 = "SendMail処理失敗";
		public const string ERROR_TO_31 = "sendFtpDictation処理失敗";
		public const string ERROR_TO_43 = "SendFtpFiles処理失敗";
		public const string ERROR_TO_51 = "GetRouting処理失敗";
		public const string ERROR_TO_57 = "receiveMail処理失敗";

		/// <summary>
		/// ERROR_TO_21, ERROR_TO_22 and ERROR_TO_68 have the same wording as literals that
		/// AddressListAccess logs directly, so editing them here does not change those entries.
		/// </summary>
		public const string ERROR_TO_21 = "メールサーバへのConnectに失敗";
		public const string ERROR_TO_22 = "メールサーバ接続の切断処理失敗";
		public const string ERROR_TO_27 = "メール送信処理に失敗";
		public const string ERROR_TO_56 = "メールサーバからのRecvlistの取得失敗";
		public const string ERROR_TO_64 = "メールサーバからのRecvfileの取得失敗";
		public const string ERROR_TO_68 = "メールアドレス一覧の取得処理失敗";
		public const string ERROR_TO_71 = "メールサーバのメール削除処理失敗";

		public const string ERROR_TO_33 = "FileOperationのGetSendItems処理失敗";
		public const string ERROR_TO_42 = "FileOperationのSaveSentItem処理失敗";
		public const string ERROR_TO_53 = "FileOperationのSaveReceiveFile処理失敗";

		/// <summary>
		/// ERROR_TO_61 is logged when the profile list has entries but none is marked as default.
		/// </summary>
		public const string ERROR_TO_38 = "送信ファイルオープンに失敗";
		public const string ERROR_TO_39 = "管理ファイルオープンに失敗";
		public const string ERROR_TO_40 = "InstructionCommentファイルオープンに失敗";
		public const string ERROR_TO_75 = "音声認識ドキュメントファイルオープンに失敗";
		public const string ERROR_TO_41 = "1ファイルで添付可能なサイズを超えています";
		public const string ERROR_TO_47 = "受信処理に失敗";
		public const string ERROR_TO_52 = "ファイルの復号に失敗";
		public const string ERROR_TO_61 = "デフォルト設定されているプロファイルが存在しない";
		public const string ERROR_TO_62 = "MailAttachedFileCryptのDecrypt処理失敗";
		public const string ERROR_TO_63 = "DssCryptのDecryptFile処理失敗";
		public const string ERROR_TO_73 = "管理ファイルの操作に失敗";
		public const string ERROR_TO_74 = "ファイル名の解析に失敗";
		#endregion

		#region  LOG LEVEL WARN
		/// <summary>
		/// Warning-level texts for situations that do not stop processing.
		/// </summary>
		public const string WARN_TO_1 = "既にTransferOperationは初期化済み";
		public const string WARN_TO_2 = "一致するデータが存在しない";
		public const string WARN_TO_3 = "Reply-toが指定されていない";
		#endregion

		#region LOG LEVEL FATAL
		/// <summary>
		/// Most FATAL texts end with a colon because they are written next to an exception object,
		/// as FATAL_TO_20 is in AddressListAccess. Those without a colon, such as FATAL_TO_3, are
		/// logged on their own.
		/// </summary>
		public const string FATAL_TO_1 = "自動送受信Threadの初期設定時：";
		public const string FATAL_TO_2 = "Terminate処理時:";
		/// <summary>
		/// Logged by all three SRThread mode switches when the mode is none of Send, Recv or All.
		/// </summary>
		public const string FATAL_TO_3 = "modeの値異常";
		public const string FATAL_TO_4 = "FTPサーバでの処理時：";
		public const string FATAL_TO_5 = "受信ルール取得時：";
		public const string FATAL_TO_6 = "MyModuleTypeの値異常";
		public const string FATAL_TO_7 = "送受信Thread起動時";
		public const string FATAL_TO_8 = "メールサーバの切断時：";
		public const string FATAL_TO_9 = "自動送受信設定時：";
		public const string FATAL_TO_10 = "メールの送信時：";
		public const string FATAL_TO_11 = "送信処理時：";
		public const string FATAL_TO_12 = "管理ファイルオープン時：";
		public const string FATAL_TO_13 = "送信ファイルオープン時：";
		public const string FATAL_TO_14 = "InstructionCommentファイルオープン時：";
		public const string FATAL_TO_76 = "音声認識ドキュメントファイルオープン時：";
		public const string FATAL_TO_15 = "optionの値異常";
		public const string FATAL_TO_16 = "FTPのアップロード処理時：";
		public const string FATAL_TO_17 = "受信処理時：";
		public const string FATAL_TO_18 = "FTPファイル受信時：";
		public const string FATAL_TO_19 = "メール受信時：";
		public const string FATAL_TO_20 = "メールサーバ接続時：";
		#endregion

		#region 処理で使い回しする静的な値
		/// <summary>
		/// プロトコルが持つデフォルトポート
		/// </summary>
		public static uint PORT_DEFAULT = 0;
		/// <summary>
		/// FTPパス使用ドット
		/// </summary>
		public static string PIRIOD = ".";
		/// <summary>
		/// 1分
		/// </summary>
		public static int MINUTE_DEFAULT = 1 * 60;
		/// <summary>
		/// 1秒
		/// </summary>
		public static int SECOND_DEFAULT = 1000;
		/// <summary>
		/// 管理ファイルのフォーマット設定
		/// </summary>
		public static string MANAGEMENT_EXTENSION = ".xml";

		/// <summary>
		/// Byte変換を行うための変数
		/// 1024byte(キロバイト)
		/// </summary>
		public static long BYTE_CHANGING_SIZE = 1024L;

		/// <summary>
		/// 日時形式
		/// </summary>
		public static string DATETIME_FORMAT = "yyyyMMddHHmmss";
		#endregion

		#region 中旬者へ送出する文言
		/// <summary>
		/// Resolved through Glossary.GetString when the type is initialized, so each field keeps
		/// the glossary text from that moment. CONNECT and FINISHED are fragments rather than full
		/// sentences.
		/// </summary>
		public static string CONNECT = Glossary.GetString(1334);  //Connect中
		public static string FINISHED = Glossary.GetString(2890);  //が完了しました

		/// <summary>
		/// Operation names for the messages sent upward.
		/// </summary>
		public static string SENDRECEIVE = Glossary.GetString(1236);  //送受信
		public static string DOC_SEND = Glossary.GetString(2891);  //ファイル送信
		public static string DIC_SEND = Glossary.GetString(2892);  //音声認識送信
		public static string DOC_RECEIVE = Glossary.GetString(1443);  //ファイル受信
		public static string DIC_RECEIVE = Glossary.GetString(2893);  //音声認識受信

		/// <summary>
		/// Error texts for the connect, directory-list and disconnect steps.
		/// </summary>
		public static string E_CONNECT = Glossary.GetString(2894);  //接続でエラーが発生しました
		public static string E_DIRLIST = Glossary.GetString(2895);  //ディレクトリリストの取得でエラーが発生しました
		public static string E_DISCONNECT = Glossary.GetString(2896);  //接続の切断でエラーが発生しました

		/// <summary>
		/// E_ATTACH_OVER_SIZE is a reason fragment, not a full sentence.
		/// </summary>
		public static string E_DIC_SEND_ERROR = Glossary.GetString(1759);  //音声認識送信でエラーが発生しました。
		public static string E_DIC_RECEIVE_ERROR = Glossary.GetString(2897);  //音声認識受信でエラーが発生しました。
		public static string E_DOC_SEND_ERROR = Glossary.GetString(2898);  //ファイル送信でエラーが発生しました。
		public static string E_DOC_RECEIVE_ERROR = Glossary.GetString(1444);  //ファイル受信でエラーが発生しました。
		public static string E_ATTACH_OVER_SIZE = Glossary.GetString(1421); //サイズが大きすぎるため
		#endregion
	}
}
