/*
 * Serializable data holders for job records: a host and user pair, one edit-history entry, and a
 * reply encryption setting with its password. EditJobHistory ties them together by storing a
 * UserInfo as the editor, along with a timestamp, a job kind, a category and three untyped value
 * slots. None of the classes validates its input, and every setter keeps the reference it is
 * given. Because every class is marked Serializable, the private fields rather than the properties
 * form the serialized shape. Renaming or retyping a field therefore changes what a binary
 * formatter writes and reads back.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters.Binary;

namespace DSS
{
	[Serializable]
	public class UserInfo
	{
		private string hostName;
		private string userName;

		public UserInfo()
		{
		}

		/// <summary>
		/// Stores both values as given, with null accepted; the parameterless constructor leaves
		/// both fields null.
		/// </summary>
		public UserInfo(string hostName, string userName)
		{
			this.hostName = hostName;
			this.userName = userName;
		}

		public string HostName
		{
			set
			{
				hostName = value;
			}
			get
			{
				return hostName;
			}
		}

		public string UserName
		{
			set
			{
				userName = value;
			}
			get
			{
				return userName;
			}
		}
	}

	[Serializable]
	public class EditJobHistory
	{
		/// <summary>
		/// Only Unknown has an explicit value (0); the others follow implicitly as 1 and 2, so
		/// inserting a member before them renumbers them and changes what serialized entries decode
		/// to.
		/// </summary>
		public enum HistoryKind
		{
			Unknown = 0, 								// 不明
			ProcessChanged, 							// 工程の変更
			PropertyChanged,							// プロパティ値の変更
		}

		/// <summary>
		/// Every member has an explicit code grouped by range: 1100s for dictation, 1200 for
		/// assigning typists and 1201–1206 for typing, 1300 for typing after export, 1400s for
		/// voice recognition, 1500s for comments and 2000s for property changes. Adding a member
		/// does not shift existing codes, but the compiler accepts a duplicate value, which would
		/// make two names compare equal.
		/// </summary>
		public enum JobKind
		{
			Unknown = 0,								// 不明

			// ディクテーション
			DictationWasCreated = 1100,					// ディクテーション作成
			DictationWasPended = 1101, 					// ディクテーション中断
			DictationWasCompleted = 1102,				// ディクテーション終了
			DictationWasDownloaded = 1103,				// ディクテーションダウンロード
			DictationWasImported = 1104,				// ディクテーションインポート
			DictationWasExported = 1105,				// ディクテーションエクスポート
			DictationWasReviewed = 1106,				// ディクテーションレビュー開始
			DictationReviewWasPended = 1107,			// ディクテーションレビュー中断
			DictationReviewWasCompleted = 1108,			// ディクテーションレビュー終了
			DictationWasArchived = 1109,				// ディクテーションアーカイブ
			DictatonReadyForTyping = 1110,				// タイピング準備完了
			DictationWasSent = 1111,					// ディクテーション送信
			DictationWasTransferred = 1112,				// ディクテーション転送
			DictationWasReceived = 1113,				// ディクテーション受信
			DictationWasMovedToRecycleBox = 1114,		// ごみ箱へ移動
			DictatoinWasRestoredFromRecycleBox = 1115,	// ごみ箱から復元

			// タイピスト指定
			TranscriptionistsWasAssigned = 1200,		// タイピスト指定

			// タイピング
			TypistDownloadedDictationForTranscription = 1201,	// タイピングダウンロード
			TranscriptionWasStarted = 1202,				// タイピング開始
			TranscriptionWasPended = 1203,				// タイピング中断
			TranscriptionWasFinished = 1204,			// タイピング終了
			TranscriptionWasRejected = 1205,			// タイピング差戻し
			TranscriptionWasExported = 1206,			// タイピング出力

			// エクスポート後タイピング
			ExportedTranscriptionWasFinished = 1300,	// エクスポート後タイピング終了

			// 音声認識
			VoiceRecognitionWasStarted = 1400,			// 音声認識開始
			VoiceRecognitionWasPended = 1401,			// 音声認識中断
			VoiceRecognitionWasFinished = 1402,			// 音声認識終了

			// コメント
			CommentsWasAdded = 1500,					// コメント追加
			CommentsWasChanged = 1501,					// コメント編集
			
			// プロパティ値の変更
			PriorityWasChanged = 2000,					// 優先度
			PriorityLevelWasChanged = 2001,				// 優先レベル
			WriteProtectionWasChanged = 2002,			// ライトプロテクト
			ProcessStatusWasChanged = 2003,				// 工程状態
			AuthorWasChanged = 2004,					// 録音者
			TranscriptionistsWasChanged = 2005,			// タイピスト
			WorktypeWasChanged = 2006,					// ワークタイプ
			OptionItemWasChanged = 2007,				// オプションアイテム
		}

		/// <summary>
		/// Starts at the earliest DateTime, which is the same as default(DateTime), so an entry
		/// whose time was never set reads as that minimum.
		/// </summary>
		private DateTime editDate = DateTime.MinValue;	// 操作日時
		private JobKind jobKind;						// 操作種別
		private HistoryKind category;					// 操作分類
		private UserInfo editor;						// 操作者
		/// <summary>
		/// These three slots are typed object, so they can hold any value; serializing the entry
		/// also requires whatever is stored here to be serializable.
		/// </summary>
		private object originalValue;					// 変更前の値
		private object afterValue;						// 変更後の値
		private object additionalValue;					// 付随する値

		/// <summary>
		/// Leaves Kind and Category at Unknown (0) and Editor and all value slots null.
		/// </summary>
		public EditJobHistory()
		{
		}

		public JobKind Kind
		{
			set
			{
				jobKind = value;
			}
			get
			{
				return jobKind;
			}
		}

		public HistoryKind Category
		{
			set
			{
				category = value;
			}
			get
			{
				return category;
			}
		}

		public UserInfo Editor
		{
			set
			{
				editor = value;
			}
			get
			{
				return editor;
			}
		}

		public DateTime EditDate
		{
			set
			{
				editDate = value;
			}
			get
			{
				return editDate;
			}
		}

		public Object OriginalValue
		{
			set
			{
				originalValue = value;
			}
			get
			{
				return originalValue;
			}
		}

		public Object AfterValue
		{
			set
			{
				afterValue = value;
			}
			get
			{
				return afterValue;
			}
		}

		public Object AdditionalValue
		{
			set
			{
				additionalValue = value;
			}
			get
			{
				return additionalValue;
			}
		}
	}

	[Serializable]
	public class ReplyEncryption
	{
		/// <summary>
		/// NoUse is 0 and is the value a new instance starts with; Routing and Folder follow
		/// implicitly as 1 and 2.
		/// </summary>
		public enum EncryptionPlace
		{
			NoUse = 0,
			Routing,
			Folder,
		}

		private EncryptionPlace encryptionType = EncryptionPlace.NoUse;
		private string password;

		public ReplyEncryption()
		{
		}

		/// <summary>
		/// Assigns through the properties; although the parameters are named for routing, any
		/// EncryptionPlace value is accepted, including Folder.
		/// </summary>
		public ReplyEncryption(EncryptionPlace routingEncryption, string routingPassword)
		{
			this.EncryptionType = routingEncryption;
			this.Password = routingPassword;
		}

		public EncryptionPlace EncryptionType
		{
			get { return encryptionType; }
			set { encryptionType = value; }
		}

		public string Password
		{
			get { return password; }
			set { password = value; }
		}
	}
}
