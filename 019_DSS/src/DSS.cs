/*
 * Holds the plain data objects passed around for dictation jobs: who edited (UserInfo), what an
 * edit was (EditJobHistory and its two kind enums), how a reply is encrypted, and where a
 * dictation is delivered. E-mail recipients are EMailAddress items in an EMailAddressList, which
 * reads and writes the "name(address)" text form and joins items with a separator character. Three
 * such lists plus sender, subject and body make an EMailData. FTPProfile and FTPProfileList repeat
 * that list pattern for named profiles, and FTPData wraps one list and exposes its first profile.
 * Delivery holds the e-mail data or the FTP data, and setting either one through its property
 * clears the other.
 */
using System;
using System.Collections.Generic;

namespace DSS
{
	/// <summary>
	/// Pairs a host name with a user name; EditJobHistory.Editor holds one. The parameterless
	/// constructor leaves both null until the setters fill them.
	/// </summary>
	[Serializable]
	public class UserInfo
	{
		private string hostName;
		private string userName;
		public UserInfo()
		{
		}

		public UserInfo(string hostName, string userName )
		{
			this.hostName = hostName;
			this.userName = userName;
		}

		/// <summary>
		/// ホスト名を取得・設定プロパティ
		/// </summary>
		public string HostName
		{
			get{ return hostName; }
			set{ hostName = value; }
		}

		/// <summary>
		/// ユーザー名を取得・設定プロパティ
		/// </summary>
		public string UserName
		{
			get{ return userName; }
			set{ userName = value; }
		}
	}

	/// <summary>
	/// One entry of a job's edit history: a JobKind for what happened, a HistoryKind that groups
	/// it, the editor, the time, the value before and after, and one extra value. No member checks
	/// that the values fit the kind; each property stores whatever it is given.
	/// </summary>
	[Serializable]
	public class EditJobHistory
	{
		/// <summary>
		/// Names with the same number are one value: JOB_EDIT, Setting and PropertyChanged are all
		/// 2, and Status is 1. Such names compare equal, only one of them can be a case label in a
		/// switch, and ToString may print any of the names that share the number.
		/// </summary>
		public enum HistoryKind
		{
			Unknown										= 0,									//不明
			ProcessChanged								= 1,									//処理内容の変更
			PropertyChanged								= 2,									//値の変更

			// Values the callers name that the list above lacks
			DORVETRO = 3,
			DSS_DICTATION = 4,
			EDIT_DELETE = 5,
			EDIT_SELF = 6,
			EDIT_SYSTEM = 7,
			FileAccess_Move = 8,
			FileOperation = 9,
			History_DSS = 10,
			Job = 11,
			JOB_CREATE = 12,
			Manual = 13,
			Modify = 14,
			Normal = 15,
			Operation = 16,
			Other = 17,
			TimeStamp = 18,
			USER = 19,

			// Other names the callers give the values above
			JOB_EDIT = PropertyChanged, Setting = PropertyChanged,
			Status = ProcessChanged,
		}
		/// <summary>
		/// Numbers are grouped by hundreds: 11xx are steps of the dictation itself, 12xx
		/// transcription, 1300 exported transcription, 14xx speech recognition, 15xx comments and
		/// 20xx changes to job attributes. The added values continue these runs (1116 to 1119 after
		/// 1115, 1403 to 1405 after 1402), so no number in this block is held twice except through
		/// the alias names further down.
		/// </summary>
		public enum JobKind
		{
			Unknown										= 0,									//不明

			DictationWasCreated							= 1100,									//データが登録された
			DictationWasPended							= 1101,									//録音を中止した
			DictationWasCompleted						= 1102,									//録音を完了した
			DictationWasDownloaded						= 1103,									//IDVR からのデータのダウンロード
			DictationWasImported						= 1104,									//ファイルインポート
			DictationWasExported						= 1105,									//ファイルエクスポート
			DictationWasReviewed						= 1106,									//校正を開始した
			DictationReviewWasPended					= 1107,									//校正を中止した
			DictationReviewWasCompleted					= 1108,									//校正を完了した
			DictationWasArchived						= 1109,									//アーカイブを行った
			DictatonReadyForTyping						= 1110,									//タイピストがＤＬできる状態にした
			DictationWasSent							= 1111,									//ルーティング送信を行った
			DictationWasTransferred						= 1112,									//外部出力を行った
			DictationWasReceived						= 1113,									//外部入力を行った

			DictationWasMovedToRecycleBox				= 1114,									//個人のゴミ箱へ移動
			DictatoinWasRestoredFromRecycleBox			= 1115,									//個人のゴミ箱から復元
                                                                     	
			TranscriptionistsWasAssigned				= 1200,									//タイピスト決定
			TypistDownloadedDictationForTranscription	= 1201,									//タイピストがＤＬした
			TranscriptionWasStarted						= 1202,									//浄書を開始した
			TranscriptionWasPended						= 1203,									//浄書を中止した
			TranscriptionWasFinished					= 1204,									//浄書を完了した
			TranscriptionWasRejected					= 1205,									//浄書を却下した
			TranscriptionWasExported					= 1206,									//タイピストがファイルエクスポート
			
			ExportedTranscriptionWasFinished			= 1300,									//エクスポート浄書を完了した

			VoiceRecognitionWasStarted					= 1400,									//認識処理を開始した
			VoiceRecognitionWasPended					= 1401,									//認識処理を中止した
			VoiceRecognitionWasFinished					= 1402,									//認識処理を完了した

			CommentsWasAdded							= 1500,									//コメントを追加
			CommentsWasChanged 							= 1501,									//コメントを編集
                                                                     	
			PriorityWasChanged							= 2000,		//優先順位の変更
			PriorityLevelWasChanged						= 2001,		//優先度の変更
			WriteProtectionWasChanged					= 2002,		//書込み禁止設定の変更
			ProcessStatusWasChanged						= 2003,		//処理状況の変更
			AuthorWasChanged							= 2004,		//Authorの変更
			TranscriptionistsWasChanged					= 2005,		//Transcriptionsの変更
			WorktypeWasChanged							= 2006,		//Worktypeの変更
			OptionItemWasChanged						= 2007,		//オプションアイテムの変更

			// Values the callers name that the list above lacks
			JOB_CREATE_DICTATION_ENCRYPTION_KEY = 1116,
			JobKind_Edit = 1117,
			MovementRecord = 1118,
			ST_DELETE = 1119,
			ProcExec = 1403,
			ProcFinish = 1404,
			Restore = 1405,

			// Other names the callers give the values above
			JOB_CREATE_DICTATION_RECORDING = DictationWasCreated, JobKind_Create = DictationWasCreated,
			RECORD = DictationWasCreated,
			DictationUserCanceled = DictationWasPended, JOB_END_DICTATION_RECORDING = DictationWasPended,
			NEW_INTERRUPT = DictationWasPended, STOP_INTERRUPT = DictationWasPended,
			DictationCompleted = DictationWasCompleted, JOB_CREATE_DICTATION_RECORDING_FINISHED = DictationWasCompleted,
			JOB_END_DICTATION_RECORDING_FINISHED = DictationWasCompleted, NEW_COMPLETE = DictationWasCompleted,
			STOP_COMPLETE = DictationWasCompleted,
			DownloadFromDevice = DictationWasDownloaded,
			ImportDictation = DictationWasImported, OCA_IMPORT = DictationWasImported,
			SendData = DictationWasSent, Sended = DictationWasSent,
			Tranferred = DictationWasTransferred,
			ReceiveByTransfer = DictationWasReceived,
			AtMoveToRecycler_EmptyAdditionalValue = DictationWasMovedToRecycleBox,
			EDITITEM_MOVE_INTO_TRASHCAN = DictationWasMovedToRecycleBox, MoveToRecycleBin = DictationWasMovedToRecycleBox,
			EDITITEM_MOVE_FROM_TRASHCAN = DictatoinWasRestoredFromRecycleBox, Recover = DictatoinWasRestoredFromRecycleBox,
			Close = TranscriptionWasPended, DSS_SAVED = TranscriptionWasPended,
			CloseComplete = TranscriptionWasFinished, DSS_END = TranscriptionWasFinished,
			JOB_NOTES = CommentsWasChanged, Note = CommentsWasChanged,
			JOB_PRIORITY_STATUS_TURNON = PriorityWasChanged, PriorityStatus = PriorityWasChanged,
			JOB_PRIORITY_LEVEL = PriorityLevelWasChanged, Priority = PriorityLevelWasChanged,
			LinesOted = WriteProtectionWasChanged,
			Status = ProcessStatusWasChanged,
			Author = AuthorWasChanged, JOB_AUTHOR = AuthorWasChanged,
			Transcriptionist = TranscriptionistsWasChanged,
			JOB_WORK_TYPE = WorktypeWasChanged, WorkType = WorktypeWasChanged,
			JOB_DICTATION_OPTION = OptionItemWasChanged, OptionItem = OptionItemWasChanged,

			// Kinds of other product lines that 041's job history names, grouped as above: 30xx
			// work files and documents, 31xx stored files, 32xx adaptation, 33xx categories, 34xx
			// tags, 35xx the server's reservations
			WP_Create = 3000, WP_File_Create, WP_File_OverWrite, WP_File_Add, WP_File_Merge, WP_File_Apend,
			WP_File_Delete, WP_File_Read, WP_File_ETC, WP_File_Transform, WP_File_TransformSpecified,
			WP_Document_Save, WP_Document_Copy, WP_Document_Delete, WP_File_AttributeChanged,
			WP_File_Extended_Attibute_Changed,
			ST_Create = 3100, ST_File_Created, ST_File_Add, ST_File_Extended_Attibute_Changed, ST_File_Delete,
			ST_File_DeleteAll, ST_File_ChangeNumber,
			AD_WaitingListCreate = 3200,
			CT_Attribute = 3300, CT_Difine, CT_Other,
			CM_Create = 3400, CM_Delete,
			UtsWP_Get = 3500, UtsWP_ResearveExpired, UtsWP_ResearveExpired_unLock, UtsWP_DeleteExpired,
			UtsWP_ResearveAutoDelete, UtsWP_LockByAnother, UtsWP_ResearveDelayed, UtsWP_ReserveReady,
		}

		private JobKind			jobKind;
		private HistoryKind		category;
		private UserInfo		editor;
		/// <summary>
		/// DateTime.MinValue stands for a date not set. DateTimeString.GetString turns it into
		/// null, and DateTimeString.GetValue turns empty or unreadable text back into it.
		/// </summary>
		private DateTime		editDate = DateTime.MinValue;
		/// <summary>
		/// These three values are typed object, so any value can be stored and readers must cast
		/// back to the type that was put in; a wrong cast throws InvalidCastException. With
		/// formatters that honor [Serializable], whatever object is stored here must itself be
		/// serializable, or serializing the entry fails.
		/// </summary>
		private object			originalValue;
		private object			afterValue;
		private object			additionalValue;				// HistoryKind.ProcessChanged 時は Main Action 情報
		public JobKind Kind
		{
			get{ return jobKind; }
			set{ jobKind = value; }
		}

		public HistoryKind Category
		{
			get{ return category; }
			set{ this.category = value; }
		}

		public UserInfo Editor
		{
			get{ return editor; }
			set{ editor = value; }
		}

		public DateTime EditDate
		{
			get{ return editDate; }
			set{ this.editDate = value; }
		}

		public object OriginalValue
		{
			get{ return originalValue; }
			set{ originalValue = value; }
		}

		public object AfterValue
		{
			get{ return afterValue; }
			set{ this.afterValue = value; }
		}

		public object AdditionalValue
		{
			get{ return additionalValue; }
			set{ this.additionalValue = value; }
		}
	}

	/// <summary>
	/// Pairs where encryption applies with its password. The parameterless constructor leaves
	/// EncryptionType at 0 (NoUse) and Password null.
	/// </summary>
	[Serializable]
	public class ReplyEncryption
	{
		public enum EncryptionPlace
		{
			NoUse = 0,										//暗号化を使わない
			Routing = 1,									//Routing時に暗号化を行う
			Folder = 2,										//フォルダ保存時に暗号化を行う

			// Values the callers name that the list above lacks
			Attachment = 3,
			DSSING = 4,
			Manual = 5,
			OnDSS = 6,
			Reply = 7,
			ThisPC = 8,
		}

		private EncryptionPlace encryptionType;
		private string password;

		public ReplyEncryption()
		{
		}

		public ReplyEncryption( ReplyEncryption.EncryptionPlace routingEncryption , string routingPassword )
		{
			encryptionType = routingEncryption;
			password = routingPassword;
		}

		public EncryptionPlace EncryptionType
		{
			set{ encryptionType = value; }
			get{ return encryptionType; }
		}

		public string Password
		{
			set{ password = value; }
			get{ return password; }
		}
	}

	/// <summary>
	/// Carries e-mail failures through the three usual Exception constructors and adds no fields of
	/// its own.
	/// </summary>
	[Serializable]
	public class EMailException : Exception
	{
		public EMailException()
		{
		}
		public EMailException(string message) : base(message)
		{
		}
		public EMailException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// One recipient: a display name and an address, which Set and Get read and write as
	/// "name(address)". The other identifiers (ID, AddressPath, EntryID, AddressType, ProfileID)
	/// are kept alongside them and are not part of that text.
	/// </summary>
	[Serializable]
	public class EMailAddress
	{
		private string		_dispName;
		private string		_address;
		private uint		_id;
		private string		_addressPath;
		private byte[]		_entryID;
		private string		_type;
		private uint		_uiProfileId;

		// constructors
		public EMailAddress()
		{}
		/// <summary>
		/// Copies every field through the properties. EntryID is a byte array, so the copy holds
		/// the same array object, and changing its bytes shows in both. A null src throws
		/// NullReferenceException.
		/// </summary>
		public EMailAddress(EMailAddress src)
		{
			DispName		= src.DispName;
			Address			= src.Address;
			ID				= src.ID;
			AddressPath		= src.AddressPath;
			AddressType		= src.AddressType;
			EntryID			= src.EntryID;
			ProfileID		= src.ProfileID;
		}

		/// <summary>
		/// Splits on '(' and takes the last piece, with trailing ')' trimmed, as Address; DispName
		/// is the text before that piece's '('. For "ab(cd)" the pieces are "ab" and "cd)", so
		/// Address is "cd" and DispName is the first 6 - (2 + 2) = 2 characters, "ab". For
		/// "a(b)(c)", Address is "c" and DispName is "a(b)". Text without '(' becomes both Address
		/// and DispName. A null str throws NullReferenceException.
		/// </summary>
		public void Set(string str)
		{
			string[] outAddrs = str.Split('(');
			if( 1 < outAddrs.Length )
			{
				Address	= outAddrs[outAddrs.Length-1].TrimEnd(')');
				DispName	= str.Substring(0,str.Length - (Address.Length+2));
				return;
			}

			Address	= str;
			DispName = str;
		}

		/// <summary>
		/// Rebuilds the "name(address)" form that Set reads, or returns Address alone when DispName
		/// is null or empty. Set("cd") puts "cd" in both fields, so Get then returns "cd(cd)", not
		/// "cd".
		/// </summary>
		public string Get()
		{
			if( DispName != null && 0 < DispName.Length )
			{
				return string.Format("{0}({1})",DispName,Address);
			}
			return Address;
		}

		/// <summary>
		/// Returns DispName only, which may be null; Get gives the text that includes the address.
		/// </summary>
		public override string ToString()
		{
			return DispName;
		}

		/// <summary>
		/// Compares DispName, Address, ID and AddressPath only, not EntryID, AddressType or
		/// ProfileID. Two nulls are equal, and null never equals an address. Equals and
		/// GetHashCode are not overridden.
		/// </summary>
		public static bool operator==(EMailAddress a, EMailAddress b)
		{
			if( object.ReferenceEquals(a, b) )	return true;
			if( object.ReferenceEquals(a, null) || object.ReferenceEquals(b, null) )	return false;
			if( a.DispName != b.DispName )		return false;
			if( a.Address != b.Address )		return false;
			if( a.ID != b.ID )					return false;
			if( a.AddressPath != b.AddressPath )return false;
			return true;
		}
		public static bool operator!=(EMailAddress a, EMailAddress b)
		{
			return !(a == b);
		}

		// properties
		public string DispName
		{
			get { return _dispName; }
			set { _dispName = value; }
		}

		public string Address
		{
			get { return _address; }
			set { _address = value; }
		}

		public uint ID
		{
			get { return _id; }
			set { _id = value; }
		}

		public string AddressPath
		{
			get { return _addressPath; }
			set { _addressPath = value; }
		}

		public byte[] EntryID
		{
			get { return _entryID; }
			set { _entryID = value; }
		}

		public string AddressType
		{
			get { return _type; }
			set { _type = value; }
		}

		public uint ProfileID
		{
			get { return _uiProfileId; }
			set { _uiProfileId = value; }
		}
	}

	/// <summary>
	/// A CollectionBase list of EMailAddress items. _spritChar is ';' unless a constructor or
	/// SpritChar changes it, and it joins the items in AddressCSV, NameCSV and Serialize.
	/// GetReceiverName always joins with ',' and SaveXML always with ';'.
	/// </summary>
	[Serializable]
	public class EMailAddressList : System.Collections.CollectionBase
	{
		// privates
		private		char		_spritChar = ';'; 

		/// <summary>
		/// A null array gives an empty list. Empty strings are skipped, and every other string goes
		/// through EMailAddress.Set. A null element throws NullReferenceException at adr.Length.
		/// The List&lt;string&gt; constructor below follows the same rules.
		/// </summary>
		public EMailAddressList( string[] src )
		{
			if( src == null ){
				return;
			}
			foreach( string adr in src )
			{
				if( adr.Length == 0 )
					continue;

				EMailAddress mailAddress = new EMailAddress();
				mailAddress.Set(adr);
				Add( mailAddress );
			}
		}
		public EMailAddressList( System.Collections.Generic.List <string> src )
		{
			if( src == null ){
				return;
			}
			foreach( string adr in src )
			{
				if( adr.Length == 0 )
					continue;

				EMailAddress mailAddress = new EMailAddress();
				mailAddress.Set(adr);
				Add( mailAddress );
			}
		}
		/// <summary>
		/// Makes a new EMailAddress for each item, so the two lists share no items (EntryID arrays
		/// aside), and carries the separator over. A null list gives an empty list that keeps ';'.
		/// </summary>
		public EMailAddressList( EMailAddressList srclist )
		{
			if( srclist == null ){
				return;
			}

			foreach( EMailAddress src in srclist )
			{
				EMailAddress mailAddress = new EMailAddress((EMailAddress)src);
				Add( mailAddress );
			}
			SpritChar = srclist.SpritChar;
		}
		public EMailAddressList()
		{}
		/// <summary>
		/// Starts an empty list whose joins use the given separator.
		/// </summary>
		public EMailAddressList( char sprit )
		{
			_spritChar = sprit;
		}
		public int Add( EMailAddress mailaddrs )
		{
			return List.Add( mailaddrs );
		}
		/// <summary>
		/// Unlike the constructors, this does not parse "name(address)" and does not skip empty
		/// strings: each string becomes both Address and DispName exactly as given. A null array
		/// throws.
		/// </summary>
		public void AddRange( string[] src )
		{
			foreach( string adr in src )
			{
				EMailAddress mailAddress = new EMailAddress();
				mailAddress.Address = adr;
				mailAddress.DispName = adr;
				Add( mailAddress );
			}
		}
        // アドレス情報をCSV文字列で返します
		public string AddressCSV( )
		{
			string str = "";
			foreach ( EMailAddress mailAddress in this )
			{
				if( 0 < str.Length )
				{
					str += _spritChar;
				}
				str += mailAddress.Address;
			}

			return str;
		}
        // 名前情報をCSV文字列で返します
		public string NameCSV( )
		{
			string str = "";
			foreach ( EMailAddress mailAddress in this )
			{
				if( 0 < str.Length )
				{
					str += _spritChar;
				}
				str += mailAddress.DispName;
			}

			return str;
		}

		/// <summary>
		/// Joins display names with ',' whatever SpritChar holds; EMailData.GetReceiverName builds
		/// its text from this.
		/// </summary>
		public string GetReceiverName()
		{
			string receiverName = "";
			foreach ( EMailAddress data in this )
			{
				if( 0 < receiverName.Length )
				{
					receiverName += ",";
				}
				receiverName += data.DispName;
			}

			return receiverName;
		}

		//EMailAddressListオブジェクトを文字列に変換する（表示名(E-mailアドレス);表示名(E-mailアドレス);表示名(E-mailアドレス)）
		public string Serialize()
		{
			string str = "";
			foreach ( EMailAddress mailAddress in this )
			{
				if( 0 < str.Length )
				{
					str += _spritChar;
				}
				str += mailAddress.Get();
			}

			return str;
		}
		/// <summary>
		/// Gives the same output as Serialize, except that the separator is always ';' whatever
		/// SpritChar holds.
		/// </summary>
		public string SaveXML()
		{
			string str = "";
			foreach ( EMailAddress mailAddress in this )
			{
				if( 0 < str.Length )
				{
					str += ";";
				}
				str += mailAddress.Get();
			}

			return str;
		}

		/// <summary>
		/// Returns the addresses in list order, nulls included. The returned list is new, so
		/// changing it leaves the items alone.
		/// </summary>
		public System.Collections.Generic.List <string> Address()
		{
			System.Collections.Generic.List <string> outAddrs = new System.Collections.Generic.List <string>();
			foreach ( EMailAddress mailAddress in this )
			{
				outAddrs.Add( mailAddress.Address );
			}
			return outAddrs;
		}
		public EMailAddress this[int index]
		{
			get{ return (EMailAddress)List[index]; }
			set{ List[index] = value; }
		}

		/// <summary>
		/// 指定したデリミタ文字を使ってアドレスを分解して、自分自身のメンバを設定する。
		/// </summary>
		/// <param name="spritChar">分解に使用するデリミタ文字</param>
		/// <param name="address">分解するアドレス文字列</param>
		public void SplitString( char spritChar, string address )
		{
			string[] outAddrs = address.Split( ';', '\n' );
			foreach( string adr in outAddrs )
			{
				if( adr.Length == 0 )
					continue;

				EMailAddress mailAddress = new EMailAddress();
				mailAddress.Set(adr);
				Add( mailAddress );
			}
			SpritChar = spritChar;		// 成功してから行う
		}

		public char SpritChar
		{
			get { return _spritChar; }
			set { _spritChar = value; }
		}
		/// <summary>
		/// Splits only on ';' and passes the pieces to the string-array constructor, which skips
		/// empty ones, so "a;;b" gives two items. The result keeps the default ';' separator, and a
		/// null address throws.
		/// </summary>
		public static EMailAddressList SplitString(string address)
		{
			string[] adrs = address.Split( ';' );
			return new EMailAddressList( adrs );
		}
	}
	
	/// <summary>
	/// E-mailの詳細情報クラス
	/// </summary>
	[Serializable]
	public class EMailData
	{
		private uint profileID;
		private string profile;						//プロファイルの文字列

		private EMailAddressList to;				//To
		private EMailAddressList cc;				//Cc
		private EMailAddressList bcc;				//Bcc
		private string from;						//From
		private string subject;						//Subject
		private string body;						//Body
		private System.Guid	guid;					//メールの識別GUID
		public EMailData()
		{
		}
		/// <summary>
		/// Copies each recipient list through the EMailAddressList copy constructor, so the copy's
		/// lists and items are separate objects. A null list in src becomes an empty list, so the
		/// copy never has a null To, Cc or Bcc. A null src throws.
		/// </summary>
		public EMailData(EMailData src)
		{
			profileID	= src.ProfileID;
			profile	= src.Profile;

			to		= new EMailAddressList(src.To);
			cc		= new EMailAddressList(src.Cc);
			bcc		= new EMailAddressList(src.Bcc);

			from	= src.From;
			subject	= src.Subject;
			body	= src.Body;
			guid	= src.Guid;
		}
		public EMailData(	uint profileID, string profile, 
			EMailAddressList to, EMailAddressList cc, EMailAddressList bcc, 
			string from, string subject, string body, System.Guid guid)
		{
			this.profileID		= profileID;
			this.profile	= profile;

			// The lists are copied, so later changes to the caller's lists do not reach this
			// object; a null list becomes an empty one.
			this.to		= new EMailAddressList( to );
			this.cc		= new EMailAddressList( cc );
			this.bcc		= new EMailAddressList( bcc );
			this.from		= from;
			this.subject	= subject;
			this.body		= body;
			this.guid		= guid;
		}

		public EMailData(	uint profileID, string profile, 
			System.Collections.Generic.List <string> to, System.Collections.Generic.List <string> cc, System.Collections.Generic.List <string> bcc, 
			string from, string subject, string body, System.Guid guid)
		{
			this.profileID		= profileID;
			this.profile	= profile;

			// Each non-empty string is parsed with EMailAddress.Set. A null list becomes an empty
			// one, and a null string inside a list throws.
			this.to		= new EMailAddressList( to );
			this.cc		= new EMailAddressList( cc );
			this.bcc		= new EMailAddressList( bcc );
			this.from		= from;
			this.subject	= subject;
			this.body		= body;
			this.guid		= guid;
		}

		public uint ProfileID
		{
			get { return profileID; }
			set { profileID = value; }
		}

		public string Profile
		{
			get { return profile; }
			set { profile = value; }
		}

		/// <summary>
		/// The setter stores the given list itself, without copying, and accepts null;
		/// GetReceiverName skips null lists.
		/// </summary>
		public EMailAddressList To
		{
			get { return to; }
			set { to = value; }
		}
		public EMailAddressList Cc
		{
			get { return cc; }
			set { cc = value; }
		}
		public EMailAddressList Bcc
		{
			get { return bcc; }
			set { bcc = value; }
		}
		public string From
		{
			get { return from; }
			set { from = value; }
		}
		public string Subject
		{
			get { return subject; }
			set { subject = value; }
		}
		public string Body
		{
			get { return body; }
			set { body = value; }
		}

		public System.Guid Guid
		{
			get { return guid; }
			set { guid = value; }
		}

		/// <summary>
		/// Adds each non-empty section as "To:", "Cc:" or "Bcc:" followed by the names, with ';'
		/// between sections and ',' between names. To holding "ab" and Cc holding "cd" and "ef"
		/// gives "To:ab;Cc:cd,ef". Null lists, and lists whose names join to "", add nothing.
		/// </summary>
		public string GetReceiverName()
		{
			string outStr = "";
            if( To != null )
			{
				string names = To.GetReceiverName();
				if( 0 < names.Length )
				{
					outStr += "To:" + names;
				}
			}
			if( Cc != null )
			{
				string names = Cc.GetReceiverName();
				if( 0 < names.Length )
				{
					if( 0 < outStr.Length )
					{
						outStr += ";";
					}
					outStr += "Cc:" + names;
				}
			}
			if( Bcc != null )
			{
				string names = Bcc.GetReceiverName();
				if( 0 < names.Length )
				{
					if( 0 < outStr.Length )
					{
						outStr += ";";
					}
					outStr += "Bcc:" + names;
				}
			}

			return outStr;
		}
	}

	// FTPProfileはIDのキーでオーダーリストを検索するので、
	// <uint>のテンプレートリストでは作れません。
	[Serializable]
	public class FTPProfile
	{
		// privates
		private		string		_name;
		private		uint		_id;
		private		string		_address;

		public FTPProfile()
		{}
		public FTPProfile( uint id, string name )
		{
			Name	= name;
			ID		= id;
		}
		/// <summary>
		/// Copies Name and ID only, so the copy's Address stays null. A null src throws.
		/// </summary>
		public FTPProfile( FTPProfile src )
		{
			Name	= src.Name;
			ID		= src.ID;
		}
		/// <summary>
		/// Set and Get read and write Name alone, so a profile's text form is just its name;
		/// profiles built from text keep ID 0.
		/// </summary>
		public void Set( string str )
		{
			Name	= str;
		}
		public string Get()
		{
			return Name;
		}
		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Compares Name and ID only. Two nulls are equal, and null never equals a profile.
		/// </summary>
		public static bool operator==(FTPProfile a, FTPProfile b)
		{
			if( object.ReferenceEquals(a, b) )	return true;
			if( object.ReferenceEquals(a, null) || object.ReferenceEquals(b, null) )	return false;
			if( a.Name != b.Name )		return false;
			if( a.ID != b.ID )			return false;
			return true;
		}
		public static bool operator!=(FTPProfile a, FTPProfile b)
		{
			return !(a == b);
		}
		// properties
		public string		Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public uint			ID
		{
			get { return _id; }
			set { _id = value; }
		}

		public string		Address
		{
			get { return _address; }
			set { _address = value; }
		}
	}
	/// <summary>
	/// Follows EMailAddressList for FTPProfile items: the same constructors, separator and joins,
	/// except that each text is taken whole as a profile name, with no parsing.
	/// </summary>
	[Serializable]
	public class FTPProfileList : System.Collections.CollectionBase
	{
		// privates
		private		char		_spritChar = ';'; 

		public FTPProfileList()
		{}
		public FTPProfileList( char sprit )
		{
			_spritChar = sprit;
		}
		/// <summary>
		/// A null or empty name gives an empty list; any other name gives one profile with that
		/// name and ID 0.
		/// </summary>
		public FTPProfileList( string name )
		{
			if( string.IsNullOrEmpty(name))
			{
				return;
			}
			FTPProfile profile = new FTPProfile();
			profile.Set(name);
			Add( profile );
		}
		/// <summary>
		/// A null array gives an empty list and empty strings are skipped; a null element throws at
		/// profileText.Length. The List&lt;string&gt; constructor below follows the same rules.
		/// </summary>
		public FTPProfileList( string[] src )
		{
			if( src == null ){
				return;
			}
			foreach( string profileText in src )
			{
				if( profileText.Length == 0 )
					continue;

				FTPProfile profile = new FTPProfile();
				profile.Set(profileText);
				Add( profile );
			}
		}
		public FTPProfileList( System.Collections.Generic.List <string> src )
		{
			if( src == null ){
				return;
			}
			foreach( string profileText in src )
			{
				if( profileText.Length == 0 )
					continue;

				FTPProfile profile = new FTPProfile();
				profile.Set(profileText);
				Add( profile );
			}
		}

		/// <summary>
		/// Copies each profile through the FTPProfile copy constructor, which leaves Address null
		/// in the copies, and carries the separator over.
		/// </summary>
		public FTPProfileList( FTPProfileList srclist )
		{
			if( srclist == null ){
				return;
			}

			foreach( FTPProfile src in srclist )
			{
				FTPProfile profile = new FTPProfile((FTPProfile)src);
				Add( profile );
			}
			SpritChar = srclist.SpritChar;
		}

		public int Add( FTPProfile profile )
		{
			return List.Add( profile );
		}

		/// <summary>
		/// Unlike the constructors, this does not skip empty strings; a null array throws.
		/// </summary>
		public void AddRange( string[] src )
		{
			foreach( string name in src )
			{
				FTPProfile profile = new FTPProfile();
				profile.Name = name;
				Add( profile );
			}
		}

		// プロファイル情報をCSV文字列で返します
		public string AddressCSV( )
		{
			string str = "";
			foreach ( FTPProfile profile in this )
			{
				if( 0 < str.Length )
				{
					str += _spritChar;
				}
				str += profile.Name;
			}

			return str;
		}
		// 名前情報をCSV文字列で返します
		public string NameCSV( )
		{
			string str = "";
			foreach ( FTPProfile profile in this )
			{
				if( 0 < str.Length )
				{
					str += _spritChar;
				}
				str += profile.Name;
			}

			return str;
		}

		//FtpProfileListオブジェクトを文字列に変換する（プロファイル;プロファイル;プロファイル）
		public string Serialize()
		{
			string str = "";
			foreach ( FTPProfile profile in this )
			{
				if( 0 < str.Length )
				{
					str += _spritChar;
				}
				str += profile.Get();
			}

			return str;
		}
		public string SaveXML()
		{
			string str = "";
			foreach ( FTPProfile profile in this )
			{
				if( 0 < str.Length )
				{
					str += ";";
				}
				str += profile.Get();
			}

			return str;
		}

		public System.Collections.Generic.List <string> Names()
		{
			System.Collections.Generic.List <string> outAddrs = new System.Collections.Generic.List <string>();
			foreach ( FTPProfile profile in this )
			{
				outAddrs.Add( profile.Name );
			}
			return outAddrs;
		}
		public FTPProfile this[int index]
		{
			get{ return (FTPProfile)List[index]; }
			set{ List[index] = value; }
		}

		/// <summary>
		/// 指定したデリミタ文字を使ってプロファイルを分解して、自分自身のメンバを設定する。
		/// </summary>
		/// <param name="spritChar">分解に使用するデリミタ文字</param>
		/// <param name="profiles">分解するプロファイル文字列</param>
		public void SplitString( char spritChar, string profiles )
		{
			string[] outAddrs = profiles.Split( ';', '\n' );
			foreach( string profileText in outAddrs )
			{
				if( profileText.Length == 0 )
					continue;

				FTPProfile profile = new FTPProfile();
				profile.Set(profileText);
				Add( profile );
			}
			SpritChar = spritChar;		// 成功してから行う
		}

		public char SpritChar
		{
			get { return _spritChar; }
			set { _spritChar = value; }
		}
		/// <summary>
		/// Splits on ';' only; the string-array constructor skips empty pieces.
		/// </summary>
		public static FTPProfileList SplitString(string profiles)
		{
			string[] prfs = profiles.Split( ';' );
			return new FTPProfileList( prfs );
		}
	}

	/// <summary>
	/// FTPの詳細情報クラス
	/// </summary>
	[Serializable]
	public class FTPData
	{
		/// <summary>
		/// Starts as an empty list, so ProfileID reads 0 and Profile reads null until a profile is
		/// added.
		/// </summary>
		private FTPProfileList profiles = new FTPProfileList();
		public FTPData()
		{}
		/// <summary>
		/// Copies the list and its profiles; a null src.Profiles gives an empty list, and a null
		/// src throws.
		/// </summary>
		public FTPData( FTPData src )
		{
			Profiles = new FTPProfileList(src.Profiles);
		}
		public FTPData( uint profileID, string profile )
		{
			profiles.Add( new FTPProfile(profileID, profile) );
		}

		/// <summary>
		/// Works on the first profile only, and an empty or null list reads as 0. Setting the value
		/// on an empty or null list replaces the list with a new one holding one profile whose Name
		/// is null. Setting Profile = "x" on an empty list and then ProfileID = 5 leaves one
		/// profile with ID 5 and Name "x".
		/// </summary>
		public uint ProfileID
		{
			get { return Profiles == null||Profiles.Count<=0 ? 0u : Profiles[0].ID; }
			set { 
				if( Profiles != null && Profiles.Count > 0 )
				{
					Profiles[0].ID = value;
				}else{
					Profiles = new FTPProfileList();
					Profiles.Add( new FTPProfile( value, null ) );
				}
			}
		}

		/// <summary>
		/// Follows the same rules as ProfileID but for Name; on an empty list, the new profile gets
		/// ID 0.
		/// </summary>
		public string Profile
		{
			get { return Profiles == null||Profiles.Count<=0 ? null : Profiles[0].Name; }
			set { 
				if( Profiles != null && Profiles.Count > 0 )
				{
					Profiles[0].Name = value;
				}else{
					Profiles = new FTPProfileList();
					Profiles.Add( new FTPProfile( 0, value ) );
				}
			}
		}

		public FTPProfileList Profiles
		{
			get { return profiles; }
			set { profiles = value; }
		}
	}

	/// <summary>
	/// 配信情報をまとめた構造体
	/// </summary>
	[Serializable]
	public class Delivery
	{
		/// <summary>
		/// delivDate is DateTime.MinValue and failed is false until they are set.
		/// </summary>
		EMailData emailData;
		FTPData ftpData;							//現在は FTP と Folder は同じで扱う
		DateTime delivDate;					//配信が処理された日時
		string sourceFolderPath;						//送信元のふぉるだ
		bool failed;
		/// <summary>
		/// The columns of the lists that show deliveries; 018's column profiles are kept per list.
		/// </summary>
		public enum COLUMNS
		{
		}
		public Delivery()
		{}
		/// <summary>
		/// Stores both targets as given. Unlike the EMail and FTP setters, it does not clear one
		/// target when the other is set, so both can be non-null after this constructor.
		/// </summary>
		public Delivery( EMailData emailData, FTPData ftpData, DateTime delivDate, string sourceFolderPath )
		{
			this.emailData		= emailData;
			this.ftpData		= ftpData;
			this.delivDate		= delivDate;
			this.sourceFolderPath	= sourceFolderPath;
		}
		//連結設定のメールプロファイルを取得
		public EMailData EMail
		{
			// Assigning a non-null EMailData clears FTP, while assigning null clears only EMail
			// and leaves FTP as it was. The FTP setter does the same the other way round, so after
			// either setter at most one of the two is non-null.
			set { if( (this.emailData = value) != null ) ftpData = null; }
			get { return emailData; }
		}
		//連結設定のFTPプロファイルを取得
		public FTPData FTP{
			set { if( (this.ftpData = value) != null ) emailData = null; }
			get { return ftpData; }
		}
		//配信が処理された日時
		public DateTime DelivDate{
			set { 	this.delivDate = value; }
			get { return delivDate; }
		}
		public string SourceFolderPath{
			set { 	this.sourceFolderPath = value; }
			get { return sourceFolderPath; }
		}
		public bool Failed{
			set { 	this.failed = value; }
			get { return failed; }
		}
	}
}
