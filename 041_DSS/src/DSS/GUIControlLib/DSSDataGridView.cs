/*
 * Shows dictation, document and log work items as grid rows, and decides per folder type and per
 * module (Dictation or Typist) which columns may appear, which appear by default and in what
 * order, using static flag tables read through GetVisibleTable and GetPropertyTable. Rows are
 * colored and given fonts from priority, process, status and an overdue flag. Status combo cells
 * are filled with the current process/status pair plus the choices CommonMethods allows. Pending
 * list changes pile up as ListChange bits in ListChangeValue and are applied together by
 * ExcuteListChange. Mouse handlers start drags of the selected items' files and take dropped files
 * or documents into the current Folder through FileOperation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Runtime.InteropServices;

using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using OptionManagement;
using FolderType = DSS.FileOperationLib.FolderType;
using ModuleType = OptionManagement.ModuleType;
using ProcessStatus = DSS.CommonGUILib.ProcessStatus;

using SelsaTro;
using DSS.FolderLib;
using DSS.DssFormat;
using DSS.DictationLib;
using DSS.FileOperationLib;
using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using DSS.UtilityLib;


namespace DSS.GUIControlLib
{
	/// <summary>
	/// ドキュメントファイル、ディクテーションファイル情報を表示するリストビュー。表示及びソートに使用される
	/// </summary>
	public class DSSDataGridView : GeneralDataGridView
	{
		/// <summary>
		/// 各ユーザ作業状態コードの配置
		/// </summary>
		static private DictationProcess[] processs =
			  { DictationProcess.None,
				  DictationProcess.Recording,
				  DictationProcess.Playback,
				  DictationProcess.Export,
				  DictationProcess.Transcription,
				  DictationProcess.VoiceRecognition,
				  DictationProcess.Archiving,
				  DictationProcess.Sending,
				  DictationProcess.Delete
			  };

		/// <summary>
		/// 各システム状態コードの配置
		/// </summary>
		static private DictationStatus[] statuss =
			  { DictationStatus.NoStatus,
				  DictationStatus.New,
				  DictationStatus.Inprogress,
				  DictationStatus.Pending,
				  DictationStatus.Finished,
				  DictationStatus.Done,
				  DictationStatus.Sent
			  };

		/// <summary>
		/// 各状態変化の組み合わせ配置
		/// </summary>
		private DictationProcess[] processsForFilter =
			  { DictationProcess.Recording,
				  DictationProcess.Recording,
				  DictationProcess.Recording,
				  DictationProcess.Transcription,
				  DictationProcess.Transcription,
				  DictationProcess.Transcription,
				  DictationProcess.VoiceRecognition,
				  DictationProcess.VoiceRecognition,
				  DictationProcess.VoiceRecognition,
				  DictationProcess.VoiceRecognition,
				  DictationProcess.Sending,
				  DictationProcess.Sending,
				  DictationProcess.Sending,
				  DictationProcess.Sending,
				  DictationProcess.Delete
			  };
		/// <summary>
		/// 各状態変化の組み合わせ配置
		/// </summary>
		private DictationStatus[] statussForFilter =
			  { DictationStatus.Inprogress,
				  DictationStatus.New,
				  DictationStatus.Finished,
				  DictationStatus.Inprogress,
				  DictationStatus.New,
				  DictationStatus.Finished,
				  DictationStatus.Inprogress,
				  DictationStatus.New,
				  DictationStatus.Finished,
				  DictationStatus.Done,
				  DictationStatus.Done,
				  DictationStatus.Inprogress,
				  DictationStatus.Sent,
				  DictationStatus.Finished,
				  DictationStatus.Finished
			  };

//----------------------
//ヘッダアイコン
//----------------------

		protected const string locationStatusOn = "DM_TM_Icon_OffLineMode_22";
		/// <summary>
		/// ヘッダアイコン（優先度）
		/// </summary>
		protected const string priorityLevelHeader = "DM_TM_Icon_PriorityLevelHdrItem_22";//ver2.3.0(replace)18.09//優先度
		/// <summary>
		/// ヘッダアイコン（優先度高）
		/// </summary>
		protected const string priorityOn = "DM_TM_Icon_PriorityHigh_22";//18.09//優先度
		/// <summary>
		/// ヘッダアイコン（優先度）
		/// </summary>
		protected const string priorityHeader = "DM_TM_Icon_PriorityHdrItem_22";//ver2.3.0(replace)18.10
		/// <summary>
		/// ヘッダアイコン（音声認識）
		/// </summary>
		protected const string voiceRecognitionOn = "DM_TM_Icon_VoiceRecognition_22";//ver2.3.0(replace)18.11
		/// <summary>
		/// ヘッダアイコン（音声認識）
		/// </summary>
		protected const string voiceRecognitionHeader = "DM_TM_Icon_ProcessVoiceRecognition_22";//ver2.3.0(replace)18.11
		/// <summary>
		/// ヘッダアイコン（排他）
		/// </summary>
		protected const string lockedOn = "DM_TM_Icon_Rocked_22";//ロック//ver2.3.0(replace)18.12
		/// <summary>
		/// ヘッダアイコン（排他）
		/// </summary>
		protected const string lockedHeader = "DM_TM_Icon_LockedHdrItem_22";//ロック//ver2.3.0(replace)18.12
		/// <summary>
		/// ヘッダアイコン（暗号化）
		/// </summary>
		protected const string encryptedOn = "DM_TM_Icon_Encrypted2_22";//鍵//ver2.3.0(replace)18.13
		/// <summary>
		/// ヘッダアイコン（暗号化）
		/// </summary>
		protected const string encryptedHeader = "DM_TM_Icon_EncryptedHdrItem_22";//鍵//ver2.3.0(replace)18.13
		/// <summary>
		/// ヘッダアイコン（作業指示コメント）
		/// </summary>
		protected const string instructionCommentOn = "DM_TM_Icon_InstructionComment_22";//紙メモ//ver2.3.0(replace)18.14
		/// <summary>
		/// ヘッダアイコン（作業指示コメント）
		/// </summary>
		protected const string instructionCommentHeader = "DM_TM_Icon_InstructionCommentHdrItem_22";//紙メモ//ver2.3.0(replace)18.14

		//セル

		/// <summary>
		/// 録音アイコン
		/// </summary>
		protected const string recordingImage = "DM_TM_Icon_ProcessRecording_22";	//マイク 18.09(以下同様)//ver2.3.0(keep)
		/// <summary>
		/// 再生アイコン
		/// </summary>
		protected const string playbackImage = "enable";							//Enableボール
		/// <summary>
		/// エクスポートアイコン
		/// </summary>
		protected const string exportImage = "DM_TM_Icon_ProcessExport_22";			//四角から白ボール//ver2.3.0(replace)18.16
		/// <summary>
		/// ディクテーション処理アイコン
		/// </summary>
		protected const string transcriptionImage = "DM_TM_Icon_ProcessTranscription_22";//クエスチョンマーク//ver.2.0.1//ver2.3.0(replace)18.17
		/// <summary>
		/// 音声認識処理アイコン
		/// </summary>
		protected const string voiceRecognitionImage = "DM_TM_Icon_ProcessVoiceRecognition_22";//ver2.3.0(replace)18.18

		/// <summary>
		/// 文書参照処理アイコン
		/// </summary>
		protected const string archivingImage = "DM_TM_Icon_ProcessArchive_22";				//ソーサラー//ver2.3.0(replace)18.19
		/// <summary>
		/// 送信処理アイコン
		/// </summary>
		protected const string sendingImage = "DM_TM_Icon_SendingProcess_22";					//送信//ver2.3.0(replace)18.20
		/// <summary>
		/// 削除処理アイコン
		/// </summary>
		protected const string deleteImage = "DM_TM_Icon_DeleteProcess_22";						//ダストボックスから飛び出すファイル//ver2.3.0(replace)18.21
		/// <summary>
		/// 送信ファイルの種類：メール宛てアイコン
		/// </summary>
		protected const string emailImage = "DM_TM_Icon_E_mail_22";							//Email//ver2.3.0(replace)18.22
		/// <summary>
		/// 送信ファイルの種類：FTP宛てアイコン
		/// </summary>
		protected const string ftpImage = "DM_TM_Icon_FTP_22";									//FTP//ver2.3.0(replace)18.23

		//---------------------------
		//ファイルのステータスアイコン
		//---------------------------
		/// <summary>
		/// 送信ファイルの種類：メール宛てアイコン
		/// </summary>
		private Image emailCellImage;	//Email
		/// <summary>
		/// 送信ファイルの種類：FTP宛てアイコン
		/// </summary>
		private Image ftpCellImage;		//FTP

//ファイルのステータスアイコンここまで


		//--------
		// ドラッグ
		//--------
		/// <summary>
		/// クリックとなすインターバル
		/// </summary>
		private const int cCLICK_INTERVAL = 50;
		/// <summary>
		/// ドラッグ判定範囲
		/// </summary>
		private const int cDRAG_RANGE = 5;

		/// <summary>
		/// 一時的にデータを保持しておくための変数
		/// </summary>
		private DSSDataGridViewRow rowToBeEdit;

		/// <summary>
		/// セルマウスクリックイベントを処理するメソッドへのデリゲートハンドル。
		/// </summary>
		protected SelsaTro.SelsaTro.DataGridViewCellEventHandler cellClickEvent = null;
		//--------
		// メール
		//--------
		/// <summary>
		/// 出力先リストに表示されるメールプロファイル名リスト。
		/// </summary>
		private ArrayList _lstMailProfile = null;
		//------------
		// コンテキスト
		//------------
		/// <summary>
		/// ヘッダ部コンテキストメニュー
		/// </summary>
		private ContextMenuStrip headerContextMenu;

		/// <summary>
		/// セル部コンテキストメニュー
		/// </summary>
		private ContextMenuStrip cellContextMenu;

		//------------
		// デバイス
		//------------
		/// <summary>
		/// 外部デバイス
		/// </summary>
		private DSS.DeviceOperation.Device device;

		//--------
		//表示系
		//--------
		/// <summary>
		/// 初回アイテム加工フラグ
		/// </summary>
		protected bool isFirstAdding;

		/// <summary>
		/// 読み取り専用状態
		/// </summary>
		private bool readOnlyFrag;

		/// <summary>
		/// 編集済みフラグ
		/// </summary>
		protected bool edittedItem;


		//-------------
		//ファイル操作
		//-------------
		/// <summary>
		/// オプションマネージャ
		/// </summary>
		protected OptionManager optionManager;
		/// <summary>
		/// ファイル操作オブジェクト
		/// </summary>
		protected FileOperation fileOperation;




//ドラッグ

		/// <summary>
		/// ドラッグフラグ
		/// </summary>
		private bool drag;

		/// <summary>
		/// ドラッグ開始ポイント
		/// </summary>
		private Point dragPoint;

/////
//画面表示系
/////

		//------------
		// リスト関係
		//------------
		/// <summary>
		/// 列名リスト
		/// </summary>
		private Hashtable columnKeys;

		/// <summary>
		/// 無理やり優先度の列を作っているのでここにそのインデックスを保管
		/// </summary>
		protected int highIndex;

		/// <summary>
		/// 優先度高い時の背景色
		/// </summary>
		private Color highPriorityColor;

		//--------
		// リスト色
		//--------
		/// <summary>
		/// 新規状態の色
		/// </summary>
		private Color newColor;

		/// <summary>
		/// 処理中状態の色
		/// </summary>
		private Color inProgressColor;

		/// <summary>
		/// 処理待ち状態の色
		/// </summary>
		private Color pendingColor;

		/// <summary>
		/// 処理終了状態の色
		/// </summary>
		private Color finishedColor;

		/// <summary>
		/// 認識速報処理超過文字色
		/// </summary>
		private Color overdueColor;

		/// <summary>
		/// 現在他行の表示内容を適用させている行のIndex（Dictation）
		/// </summary>
		private int currentDicRowIndex;

		/// <summary>
		/// 現在他行の表示内容を適用させている行のIndex（Document）
		/// </summary>
		private int currentDocRowIndex;

		/// <summary>
		/// 現在他行の表示内容を適用させている行のObjectID
		/// </summary>
		private int currentObjectId;

		/// <summary>
		/// ディクテーション処理超過（認識速報）判定時間
		/// </summary>
		private uint uiOverdueTranscription;

		/// <summary>
		/// ディクテーション処理超過（認識速報）判定時間（時間表示）
		/// </summary>
		private uint uiOverdueTranscriptionHours;

		/// <summary>
		/// 選択作業件数の更新フラグ
		/// </summary>
		private bool needUpdateWorkItemsCount = true;

		/// <summary>
		/// 選択作業件数
		/// </summary>
		private int selectedWorkItemsCount = 0;
		/// <summary>
		/// グリッド状態管理変数
		/// </summary>
		private PaneType paneType = PaneType.ContentsList;

		/// <summary>
		/// Created in the constructor as ten empty strings, one per option slot.
		/// </summary>
		protected string[] optionIDs;

		/// <summary>
		/// フォルダ更新処理のキャンセル判定
		/// </summary>
		private ProcessCanceler RefreshFolderProcessCanceler;

		/// <summary>
		/// キーの押下状態を取得する
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetAsyncKeyState")]
		public static extern short GetAsyncKeyState(int nVirtKey);

		#region Public Enum

		/// <summary>
		/// Chooses which inspector category table GetPropertyTable returns: Dictation picks a
		/// DictationProperty table and Document picks a DocumentProperty table for the running
		/// module.
		/// </summary>
		public enum ItemType
		{
			Dictation = 0,
			Document
		}

		/// <summary>
		/// Set through ParentPaneType. When it is Information, DragOver refuses every drop and
		/// DragDrop returns at once, so only a ContentsList grid accepts files.
		/// </summary>
		public enum PaneType
		{
			ContentsList = 0,						// コンテンツ表示部
			Information,							// 情報表示部
		}

		/// <summary>
		/// フィルタパネルの文字検索を開始する位置の指定用(検索文字列を含む位置からの検索指定)
		/// </summary>
		public enum SearchType
		{
			Contains = 0,	// 部分文字列判定
			StartsWith		// 検索文字列判定
		}

		#region JOBデータ表示項目更新、並び順管理管理 ver017追加

		/// <summary>
		/// JOBデータの表示状態
		/// </summary>
		public enum VisibleType
		{
			/// <summary>
			/// Zero in a visible table means the column is not offered in that folder at all.
			/// headerContextMenu_Opening skips zero entries, so they get no menu item. Invisible,
			/// None and FALSE are aliases of the same zero value.
			/// </summary>
			NonVisible = 0,	// 非表示状態
			Invisible = NonVisible,	// 非表示状態（別名）
			None = NonVisible,	// 非表示状態（別名）
			FALSE = NonVisible,	// 非表示状態（別名）
			/// <summary>
			/// One high-byte flag: the user may hide this column. The visible tables pair it with
			/// DefaultVisible or DefaultNonVisible and add the column's display order in the low
			/// byte.
			/// </summary>
			EnableNonVisible = 0x0100,	// 表示可能状態
			/// <summary>
			/// Marks a column whose visibility the user may not change.
			/// headerContextMenu_ItemClicked tests this bit and ignores clicks on such columns.
			/// </summary>
			DisableNonVisible = 0x200,	// 表示不可能状態
			/// <summary>
			/// Column is shown when no saved user setting exists. DefaultNonVisible below is the
			/// opposite starting state.
			/// </summary>
			DefaultVisible = 0x400,	// 初期表示状態
			DefaultNonVisible = 0x0800,	// 初期非表示状態
			/// <summary>
			/// The flags use only bits 8 to 11, so masking with VisibleMask keeps the visibility
			/// part and masking with OrderMask keeps the order. Because + binds tighter than |,
			/// "DefaultVisible | DisableNonVisible + 1" is 0x400 | 0x201 = 0x601: shown by default,
			/// not hideable, order 1.
			/// </summary>
			VisibleMask = 0xFF00,
			/// <summary>
			/// Order values in the tables go up to 41, so they fit in the low byte and never spill
			/// into the flag bits.
			/// </summary>
			OrderMask = 0xFF,					// 並び順マスク
		};

		/// <summary>
		/// JOBデータの分類
		/// </summary>
		public enum CotegoryType
		{
			/// <summary>
			/// Each category is one bit from 8 to 13, and the property tables add an order in the
			/// low byte. For example JobData + 13 is 0x200 + 13 = 525; 525 &amp; OrderMask gives
			/// order 13, and 525 &amp; ~OrderMask gives JobData. None (0) marks a property not
			/// shown in the inspector.
			/// </summary>
			General = 1 << 8,				// 基本
			JobData = 1 << 9,				// JOBデータ
			ProsessInfomation = 1 << 10,	// 内部情報
			Transcription = 1 << 11,		// ディクテーション
			EmailFTP = 1 << 12,				// 送信関連
			Dictation = 1 << 13,			// 音声
			None = 0,						// 非対象
			OrderMask = 0xFF,				// 並び順マスク
		};
		#endregion region
		#endregion

		/// <summary>
		/// Glossary resource IDs for the category captions. The position in the array matches the
		/// case order in GetCotegoryName: index 0 General through index 5 Dictation.
		/// </summary>
		static int[] cotegoryResouceID
			= {
				  1043,	//基本 Basic Settings
				  1047,	//JOBデータ Job Info
				  1474,	//内部情報  JOB Parameter
				  1134, //ディクテーション Dictation Settings
				  1063,   //送信
				  1017, //音声
			  };

		public static int GetCotegoryName(CotegoryType cotegory)
		{
			// Only a bare category value matches a case. A table entry that still carries its
			// order, such as JobData + 13, falls through to default and gets the General caption,
			// so callers must strip the low byte first.
			switch(cotegory)
			{
				case CotegoryType.General:
					return cotegoryResouceID[0]; //基本 Basic Settings
				case CotegoryType.JobData:
					return cotegoryResouceID[1]; //JOBデータ Job Info
				case CotegoryType.ProsessInfomation:
					return cotegoryResouceID[2]; //内部情報  JOB Parameter
				case CotegoryType.Transcription:
					return cotegoryResouceID[3]; //ディクテーション Dictation Settings
				case CotegoryType.EmailFTP:
					return cotegoryResouceID[4]; //送信
				case CotegoryType.Dictation:
					return cotegoryResouceID[5]; //音声
				default:
					return cotegoryResouceID[0]; //基本 Basic Settings
			}
		}

		/// <summary>
		/// リソースID リスト
		/// </summary>
		static private int[] resourceID =
							 {
								 1209,	//ステータス Status
								 2406,	//レイアウトステータス Layout Status
								 1109,	//優先度　Priority
								 1108,	//排他状態  Lock Status
								 1538,	//暗号化
								 1436,	//バックアップステータス Backup Status
								 1046,	//1ユーザ名  Secretary ID
								 1459, //2ユーザコメント Author Comments
								 1031, //3ユーザ定義 3 Option 1
								 1449,//4ユーザ定義 4 Option 2
								 1471,//5ユーザ定義 5 Option 3
								 1374,//6ユーザ定義 6 Option 4
								 1003,//7ユーザ定義 7 Option 5
								 1360,//8ユーザ定義 8 Option 6
								 1146,//9ユーザ定義 9 Option 7
								 1010,//10ユーザ定義 10 Option 8
								 1368,//11ユーザ定義 11 Option 9
								 1020,//12ユーザ定義 12 Option 10
								 1371, //2ユーザ着信番号 Author ID
								 1363,  //マイクロフォン  MIC
								 1198, //出力先  Destination
								 1505,	//作業指示メモ
								 1506,	//作業指示開始時刻
								 1500,			//音声最大秒数

								 1504,	//作業指示開始日時
								 1503,	//作業指示自動開始
								 1476,	//直結パラメータ
								 1009,	//優先度
								 1456,	// JobID
								 1032, //作業件数
								 1453,	//作業種類 - 音声認識条件
								 1093,
								 1096,	//入力時間 - 認識対象音声完了日時
								 1097,	//ファイルサイズ - 音声認識エンジンID
								 1098,	//認識対象音声ファイルの長さ
								 1099,	//開始時刻 - 音声認識処理開始日時
								 1100,	//終了時刻 - 音声認識処理完了日時
								 1101,	//入力時刻 - 音声認識結果データ更新日時
								 1102,	//最終編集時刻 - サーバ保管日時
								 1103,	//受信時刻 - 受信日時
								 1095,	//作成時刻 - アクセス時刻
						1428,	//情報
						1017,	//音声
						1030,
						1002,	//作業種類
								 1123,    //変換数（文字）
						1115, //月次集計数
								 1490,	//作業指示開始時刻

								1481,	//直結パラメータ設定
								1578,	//直結パラメータ設定(音声認識)
						1050,  //グループ宛て
								1432,	//バックアップ状態
						1016,  //文書参照条件
								1455, //ストレージ省電力機能条件
						1494,	//最低復元ビット レート
//ver.2.0.0 Change--------------------------
						1117,	//音声認識対象ファイル削除条件
						1426,	//著者
						1015,	//送信条件
//ver.2.2.0
						2367,	//ver2.2.0:作業テンプレート//document
						2368,	//ver2.2.0:選択テンプレート//document
						2370,	//ver2.2.0:作成者//dictation
						2371,	//ver2.2.0:送信条件//dictation
						1011,	//半角・全角設定
						2372,	//ver2.2.0:クリップ有無//document
						2371
       };

		/// <summary>
		/// ダウンロードトレイの表示状態
		/// </summary>
		static protected VisibleType[] downloadTrayCustomDM = {
			VisibleType.DefaultNonVisible | VisibleType.DisableNonVisible,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 1,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 4,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 6,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 7,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 8,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 9,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 10,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 11,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 12,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 13,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 14,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 15,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 16,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 29,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 17,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 18,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 19,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 20,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 21,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 22,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 23,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 24,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 25,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 26,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 27,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 28,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 30,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 31,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 32,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 33,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 34,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
        };
		/// <summary>
		/// 録音トレイの表示状態
		/// </summary>
		static protected VisibleType[] recordingDM = {
			VisibleType.DefaultNonVisible | VisibleType.DisableNonVisible,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 1,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 4,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 6,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 7,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 8,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 9,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 10,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 11,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 12,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 28,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 25,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 13,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 14,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 15,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 16,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 17,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 18,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 19,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 20,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 21,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 22,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 23,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 24,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 26,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 27,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 29,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 30,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
        };
		/// <summary>
		/// 送信予定トレイの表示状態
		/// </summary>
		static protected VisibleType[] outboxEmailFTPDM = {
			VisibleType.DefaultNonVisible | VisibleType.DisableNonVisible,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 1,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 4,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 6,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 7,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 16,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 8,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 9,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 10,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 11,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 12,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 13,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 32,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 29,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 17,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 18,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 19,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 20,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 21,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 22,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 23,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 24,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 25,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 26,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 27,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 28,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 30,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 31,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 14,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 15,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 33,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 34,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
        };
		/// <summary>
		/// Sent Itemsトレイの表示状態
		/// </summary>
		static protected VisibleType[] sentItemsDM = {
			VisibleType.DefaultNonVisible | VisibleType.DisableNonVisible,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 1,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 4,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 6,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 7,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 34,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 8,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 9,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 10,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 11,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 12,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 13,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 16,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 17,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 35,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 30,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 18,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 19,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 20,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 21,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 22,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 23,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 24,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 25,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 26,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 27,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 28,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 29,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 31,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 32,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 33,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 14,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 15,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 36,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 37,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
        };
		/// <summary>
		/// 完了トレイの表示状態
		/// </summary>
		static protected VisibleType[] finishedDM = {
			VisibleType.DefaultNonVisible | VisibleType.DisableNonVisible,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 1,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 4,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 6,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 7,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 32,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 8,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 9,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 10,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 11,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 12,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 13,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 14,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 15,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 33,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 28,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 16,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 17,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 18,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 19,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 20,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 21,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 22,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 23,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 24,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 25,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 26,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 27,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 29,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 30,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 31,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 34,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 35,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
        };
		/// <summary>
		/// バックアップトレイの表示状態
		/// </summary>
		static protected VisibleType[] backupDM = {
			VisibleType.DefaultNonVisible | VisibleType.DisableNonVisible,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 1,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 4,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 6,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 13,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 7,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 8,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 9,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 10,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 11,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 12,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 17,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 14,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 28,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 15,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 16,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 18,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 19,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 20,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 21,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 22,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 23,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 24,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 25,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 26,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 27,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 29,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 30,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 31,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 32,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
        };
		/// <summary>
		/// ごみ箱トレイの表示状態
		/// </summary>
		static protected VisibleType[] recycleBoxDM = {
			VisibleType.DefaultNonVisible | VisibleType.DisableNonVisible,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 1,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 4,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 6,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 7,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 14,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 8,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 9,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 10,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 11,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 12,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 13,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 16,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 17,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 18,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 15,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 31,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 19,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 20,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 21,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 22,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 23,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 24,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 25,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 26,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 27,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 28,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 29,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 30,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 32,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 33,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 34,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 35,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 36,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
        };
		/// <summary>
		/// 参照文書トレイの表示状態
		/// </summary>
		static protected VisibleType[] adaptationDM = {
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 14,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 1,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 15,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 4,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 11,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 6,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 16,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 17,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 18,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 7,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 8,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 9,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 19,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 13,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 12,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 20,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 21,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 22,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 23,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 24,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 25,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 26,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 27,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 28,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 29,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 30,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 10,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 31,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 32,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 33,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 34,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 35,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 36,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
        };


		/// <summary>
		/// 参照文書送信予定トレイの表示状態
		/// </summary>
		static protected VisibleType[] adaptationWaitingListDM = {
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 1,	//intendedRecipient 受信者宛て
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 2,	//TypistGroupID グループ宛て
        };

		/// <summary>
		/// Typistの参照文書送信予定トレイの表示状態
		/// </summary>
		static protected VisibleType[] adaptationWaitingListTM = {
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 1,	//intendedRecipient 受信者宛て
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 2,	//TypistGroupID グループ宛て
        };

		/// <summary>
		/// Typistのダウンロードトレイの表示状態
		/// </summary>
		static protected VisibleType[] downloadTrayCustomTM = {
			VisibleType.DefaultNonVisible | VisibleType.DisableNonVisible,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 1,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 4,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 6,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 7,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 8,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 9,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 10,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 11,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 12,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 13,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 14,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 15,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 16,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 17,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 30,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 18,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 19,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 20,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 21,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 22,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 23,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 24,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 25,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 26,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 27,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 28,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 29,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 31,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 32,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 33,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 34,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 35,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 36,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 37,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
        };

		/// <summary>
		/// Typistの受信トレイの表示状態
		/// </summary>
		static protected VisibleType[] inboxTM = {
			VisibleType.DefaultNonVisible | VisibleType.DisableNonVisible,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 1,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 4,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 6,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 7,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 8,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 9,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 10,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 11,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 12,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 13,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 16,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 17,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 18,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 19,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 32,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 20,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 21,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 22,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 23,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 24,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 25,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 26,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 27,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 28,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 29,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 30,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 31,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 33,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 34,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 35,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 14,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 15,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 36,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 37,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
        };
		/// <summary>
		/// 送信予定トレイ（メール、FTP、すべて、送信済み）の表示状態
		/// </summary>
		static protected VisibleType[] outboxEmailFTPForwardedTM = {
			VisibleType.DefaultNonVisible | VisibleType.DisableNonVisible,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 1,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 4,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 6,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 7,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 8,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 19,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 9,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 10,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 11,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 12,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 13,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 14,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 15,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 16,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 20,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 33,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 21,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 22,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 23,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 24,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 25,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 26,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 27,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 28,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 29,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 30,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 31,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 32,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 34,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 35,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 36,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 17,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 18,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 37,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 38,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
       };
		/// <summary>
		/// 完了トレイの表示状態
		/// </summary>
		static protected VisibleType[] finishedTM = {
			VisibleType.DefaultNonVisible | VisibleType.DisableNonVisible,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 1,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 4,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 6,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 7,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 8,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 34,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 9,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 10,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 11,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 12,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 13,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 14,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 15,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 16,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 17,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 30,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 18,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 19,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 20,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 21,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 22,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 23,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 24,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 25,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 26,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 27,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 28,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 29,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 31,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 32,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 33,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 35,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 36,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 37,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 38,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
        };
		/// <summary>
		/// バックアップトレイの表示状態
		/// </summary>
		static protected VisibleType[] backupTM = {
			VisibleType.DefaultNonVisible | VisibleType.DisableNonVisible,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 1,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 4,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 6,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 7,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 8,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 15,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 9,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 10,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 11,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 12,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 13,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 14,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 19,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 16,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 30,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 17,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 18,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 20,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 21,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 22,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 23,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 24,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 25,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 26,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 27,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 28,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 29,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 31,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 32,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 33,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 34,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 35,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 36,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
        };
		/// <summary>
		/// ごみ箱トレイの表示状態
		/// </summary>
		static protected VisibleType[] recycleBoxTM = {
			VisibleType.DefaultNonVisible | VisibleType.DisableNonVisible,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 1,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 4,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 6,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 7,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 8,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 15,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 9,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 10,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 11,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 12,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 13,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 14,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 17,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 18,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 19,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 16,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 32,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 20,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 21,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 22,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 23,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 24,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 25,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 26,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 27,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 28,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 29,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 30,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 31,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 33,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 34,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 35,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 36,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 38,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 37,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 39,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 40,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 41,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
        };

		/// <summary>
		/// ディクテーション作業トレイの項目の並び順、表示状態
		/// </summary>
		static protected CotegoryType[] DictationPropertyDM = {
			CotegoryType.None, CotegoryType.None,
			CotegoryType.JobData + 13, CotegoryType.JobData + 14,
			CotegoryType.ProsessInfomation + 33,
			CotegoryType.General + 10, CotegoryType.General + 9, CotegoryType.General + 11, CotegoryType.General + 1,
			CotegoryType.None,
			CotegoryType.ProsessInfomation + 34,
			CotegoryType.None,
			CotegoryType.JobData + 15,
			CotegoryType.None,
			CotegoryType.JobData + 16,
			CotegoryType.General + 4, CotegoryType.General + 5,
			CotegoryType.ProsessInfomation + 30, CotegoryType.ProsessInfomation + 32, CotegoryType.ProsessInfomation + 31,
			CotegoryType.None,
			CotegoryType.Transcription + 35,
			CotegoryType.None, CotegoryType.None,
			CotegoryType.Transcription + 36, CotegoryType.Transcription + 37,
			CotegoryType.ProsessInfomation + 29,
			CotegoryType.JobData + 28,
			CotegoryType.General + 3, CotegoryType.General + 2,
			CotegoryType.JobData + 17, CotegoryType.JobData + 18, CotegoryType.JobData + 19, CotegoryType.JobData + 20,
			CotegoryType.JobData + 21, CotegoryType.JobData + 22, CotegoryType.JobData + 23, CotegoryType.JobData + 24,
			CotegoryType.JobData + 25, CotegoryType.JobData + 26, CotegoryType.JobData + 27,
			CotegoryType.Transcription + 38,
			CotegoryType.None,
			CotegoryType.General + 6, CotegoryType.General + 7,
			CotegoryType.None,
			CotegoryType.EmailFTP + 39, CotegoryType.EmailFTP + 40,
			CotegoryType.None, CotegoryType.None,
			CotegoryType.General + 12, CotegoryType.General + 8,
			CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None,
										};

		/// <summary>
		/// 文書作業トレイの項目の並び順、表示状態
		/// </summary>
		static protected CotegoryType[] DocumentPropertyDM = {
			CotegoryType.None, CotegoryType.None,
			CotegoryType.JobData + 14, CotegoryType.JobData + 15,
			CotegoryType.Dictation + 13,
			CotegoryType.General + 4,
			CotegoryType.Dictation + 12,
			CotegoryType.General + 5, CotegoryType.General + 1,
			CotegoryType.None, CotegoryType.None, CotegoryType.None,
			CotegoryType.JobData + 16,
			CotegoryType.None,
			CotegoryType.JobData + 17,
			CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None,
			CotegoryType.Transcription + 7,
			CotegoryType.None, CotegoryType.None,
			CotegoryType.Transcription + 8, CotegoryType.Transcription + 9,
			CotegoryType.Dictation + 11,
			CotegoryType.None, CotegoryType.None,
			CotegoryType.General + 2,
			CotegoryType.JobData + 18, CotegoryType.JobData + 19, CotegoryType.JobData + 20, CotegoryType.JobData + 21,
			CotegoryType.JobData + 22, CotegoryType.JobData + 23, CotegoryType.JobData + 24, CotegoryType.JobData + 25,
			CotegoryType.JobData + 26, CotegoryType.JobData + 27, CotegoryType.JobData + 28,
			CotegoryType.None,
			CotegoryType.Dictation + 10,
			CotegoryType.General + 3,
			CotegoryType.None,
			CotegoryType.EmailFTP + 29,
			CotegoryType.None, CotegoryType.None,
			CotegoryType.EmailFTP + 30,
			CotegoryType.None,
			CotegoryType.General + 6,
			CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None,
													};
		/// <summary>
		/// ディクテーション作業トレイの項目の並び順、表示状態
		/// </summary>
		static protected CotegoryType[] DictationPropertyTM = {
			CotegoryType.None, CotegoryType.None,
			CotegoryType.JobData + 14, CotegoryType.JobData + 15,
			CotegoryType.ProsessInfomation + 34,
			CotegoryType.General + 10, CotegoryType.General + 9, CotegoryType.General + 11, CotegoryType.General + 1,
			CotegoryType.JobData + 13,
			CotegoryType.ProsessInfomation + 35,
			CotegoryType.None,
			CotegoryType.JobData + 16,
			CotegoryType.None,
			CotegoryType.JobData + 17,
			CotegoryType.General + 4, CotegoryType.General + 5,
			CotegoryType.ProsessInfomation + 31, CotegoryType.ProsessInfomation + 33, CotegoryType.ProsessInfomation + 32,
			CotegoryType.None,
			CotegoryType.Transcription + 36,
			CotegoryType.None, CotegoryType.None,
			CotegoryType.Transcription + 37, CotegoryType.Transcription + 38,
			CotegoryType.ProsessInfomation + 30,
			CotegoryType.JobData + 29,
			CotegoryType.General + 3, CotegoryType.General + 2,
			CotegoryType.JobData + 18, CotegoryType.JobData + 19, CotegoryType.JobData + 20, CotegoryType.JobData + 21,
			CotegoryType.JobData + 22, CotegoryType.JobData + 23, CotegoryType.JobData + 24, CotegoryType.JobData + 25,
			CotegoryType.JobData + 26, CotegoryType.JobData + 27, CotegoryType.JobData + 28,
			CotegoryType.Transcription + 39,
			CotegoryType.None,
			CotegoryType.General + 6, CotegoryType.General + 7,
			CotegoryType.EmailFTP + 40, CotegoryType.EmailFTP + 42,
			CotegoryType.None,
			CotegoryType.EmailFTP + 41, CotegoryType.EmailFTP + 43,
			CotegoryType.General + 12, CotegoryType.General + 8,
			CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None,
													  };
		/// <summary>
		/// 文書作業トレイの項目の並び順、表示状態
		/// </summary>
		static protected CotegoryType[] DocumentPropertyTM = {
			CotegoryType.None, CotegoryType.None,
			CotegoryType.JobData + 14, CotegoryType.JobData + 15,
			CotegoryType.Dictation + 13,
			CotegoryType.General + 4,
			CotegoryType.Dictation + 12,
			CotegoryType.General + 5, CotegoryType.General + 1,
			CotegoryType.None, CotegoryType.None, CotegoryType.None,
			CotegoryType.JobData + 16,
			CotegoryType.None,
			CotegoryType.JobData + 17,
			CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None,
			CotegoryType.Transcription + 7,
			CotegoryType.None, CotegoryType.None,
			CotegoryType.Transcription + 8, CotegoryType.Transcription + 9,
			CotegoryType.Dictation + 11,
			CotegoryType.None, CotegoryType.None,
			CotegoryType.General + 2,
			CotegoryType.JobData + 18, CotegoryType.JobData + 19, CotegoryType.JobData + 20, CotegoryType.JobData + 21,
			CotegoryType.JobData + 22, CotegoryType.JobData + 23, CotegoryType.JobData + 24, CotegoryType.JobData + 25,
			CotegoryType.JobData + 26, CotegoryType.JobData + 27, CotegoryType.JobData + 28,
			CotegoryType.None,
			CotegoryType.Dictation + 10,
			CotegoryType.General + 3,
			CotegoryType.None, CotegoryType.None,
			CotegoryType.EmailFTP + 29, CotegoryType.EmailFTP + 30,
			CotegoryType.None, CotegoryType.None,
			CotegoryType.General + 6,
			CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None, CotegoryType.None,
													  };

		/// <summary>
		/// Typistの参照文書トレイの表示状態
		/// </summary>
		static protected VisibleType[] adaptationTM = {
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 15,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 1,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 16,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 4,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 12,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 6,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 7,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 17,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 18,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 19,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 8,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 9,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 10,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 20,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 14,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 13,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 21,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 22,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 23,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 24,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 25,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 26,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 27,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 28,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 29,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 30,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 31,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 11,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 32,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 33,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 34,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 35,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 36,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 37,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
        };

		/// <summary>
		/// 文書トレイの表示状態
		/// </summary>
		static protected VisibleType[] documentDM = {
			VisibleType.DefaultNonVisible | VisibleType.DisableNonVisible + 30,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 1,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 4,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 6,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 7,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 8,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 9,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 10,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 11,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 12,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 13,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 26,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 14,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 15,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 16,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 17,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 18,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 19,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 20,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 21,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 22,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 23,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 24,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 25,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 27,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 28,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 29,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
        };

		/// <summary>
		/// Typistの文書トレイの表示状態
		/// </summary>
		static protected VisibleType[] documentTM = {
			VisibleType.DefaultNonVisible | VisibleType.DisableNonVisible + 30,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 1,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 4,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 6,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 7,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 8,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 9,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 10,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 11,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 12,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 13,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 26,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 14,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 15,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 16,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 17,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 18,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 19,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 20,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 21,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 22,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 23,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 24,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 25,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 27,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 28,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 29,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
        };

		/// <summary>
		/// Typistの送信済み・参照文書トレイの表示状態
		/// </summary>
		static protected VisibleType[] outboxEmailFTPSentItemsTM = {
			VisibleType.DefaultNonVisible | VisibleType.DisableNonVisible + 30,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 1,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 4,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 6,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 7,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 8,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 9,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 10,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 11,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 12,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 13,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 26,
			VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 14,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 15,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 16,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 17,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 18,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 19,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 20,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 21,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 22,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 23,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 24,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 25,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 27,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 28,
			VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultNonVisible | VisibleType.EnableNonVisible + 29,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
        };

		/// <summary>
		/// ディクテーション参照文書送信済みトレイの表示状態
		/// </summary>
		static protected VisibleType[] adaptationFwdTM = {
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 1,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
        };

		/// <summary>
		/// 音声認識受付ボックスの表示状態
		/// </summary>
		static protected VisibleType[] speechRecognitionDM = new VisibleType[65];
		/// <summary>
		/// Typist音声認識受付ボックスの表示状態
		/// </summary>
		static protected VisibleType[] speechRecognitionTM = new VisibleType[65];
		/// <summary>
		/// 音声認識受付ボックスの表示状態
		/// </summary>
		static protected VisibleType[] speechRecognitionQueueDM = {
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 1,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 2,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 6,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 4,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
																  };
		/// <summary>
		/// Typist音声認識受付ボックスの表示状態
		/// </summary>
		static protected VisibleType[] speechRecognitionQueueTM = {
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 1,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible + 2,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 5,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 6,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 4,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
																  };
		/// <summary>
		/// 受付済みボックスの表示状態
		/// </summary>
		static protected VisibleType[] speechRecognitionFinishedDM = {
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 1,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.NonVisible, VisibleType.NonVisible,
																	 };
		/// <summary>
		/// Typist受付済みボックスの表示状態
		/// </summary>
		static protected VisibleType[] speechRecognitionFinishedTM = {
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.DisableNonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible, VisibleType.NonVisible,
			VisibleType.NonVisible,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 1,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 2,
			VisibleType.DefaultVisible | VisibleType.EnableNonVisible + 3,
			VisibleType.NonVisible, VisibleType.NonVisible,
																 };

		/// <summary>
		/// ドラッグデータの種類名
		/// </summary>
		public static string cDICTATION_TYPE = "Dictation";
		/// <summary>
		/// Private, but readable through DocumentDataType. The drag handlers use it as the data
		/// format name that marks a drag carrying a document file to attach to a dictation.
		/// </summary>
		private static string cDOCUMENT_TYPE = "Document";

		/// <summary>
		/// The name strings are public static fields, not constants, so any code can reassign them.
		/// The DocumentDataType-style getters then return the new value.
		/// </summary>
		public static string cADAPT_TYPE = "Adaptation";
		public static string cADAPT_SEND_TYPE = "AdaptationSending";
		/// <summary>
		/// MouseMove names every outgoing DSSDataObject with this format, whatever kinds of items
		/// are selected.
		/// </summary>
		public static string cADAPTLOG_TYPE = "AdaptationLog";
		public static string SpeechRecognitionType = "SpeechRecognition";

		/// <summary>
		/// DRAB目標認識速報時間
		/// </summary>
		static private DateTime targeted = new DateTime();


		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DSSDataGridView()
		{
			// Applies the user's saved font size to the shared FontSet before anything else, so
			// every font fetched later for headers, rows and width scaling uses that size.
			float fontSize = UtilDataManager.GetInstance().UserMainWindow.flFontSize;
			FontSet.UpdateSize(fontSize);

			// Must run before the headerContextMenu events are hooked below. Both menus are
			// created here, and subscribing to a null menu would throw.
			InitContextMenu();

			//---------------
			//イベントハンドラ登録
			//---------------
			this.DragDrop += new SelsaTro.SelsaTro.DragEventHandler(this.DSSDataGridView_DragDrop);
			// DragOver sets the drop effect the cursor shows. DragDrop does the copy, move or
			// attach only for data that DragOver would also accept.
			this.DragOver += new SelsaTro.SelsaTro.DragEventHandler(this.DSSDataGridView_DragOver);

			//コンテキストメニュー登録
			this.headerContextMenu.ItemClicked += new ToolStripItemClickedEventHandler(headerContextMenu_ItemClicked);
			// Opening marks the first column's item as fixed. ItemClicked toggles a column's saved
			// visibility. Both need a Folder, because they read its visible table.
			this.headerContextMenu.Opening += new CancelEventHandler(headerContextMenu_Opening);

			//マウスイベント登録
			// ドラッグイベント登録
			this.MouseDown += new SelsaTro.SelsaTro.MouseEventHandler(this.DSSDataGridView_MouseDown);
			// MouseDown arms a drag, MouseMove starts it once the pointer leaves a small square,
			// and MouseUp disarms it. The three share the drag flag and dragPoint.
			this.MouseUp += new SelsaTro.SelsaTro.MouseEventHandler(this.DSSDataGridView_MouseUp);
			this.MouseMove += new SelsaTro.SelsaTro.MouseEventHandler(this.DSSDataGridView_MouseMove);
			this.CellEnter += new SelsaTro.SelsaTro.DataGridViewCellEventHandler(DSSDataGridView_CellEnter);
			// CellClick forwards body-cell clicks to the delegate given through CellClickEvent,
			// after filtering out header clicks.
			this.CellClick += new SelsaTro.SelsaTro.DataGridViewCellEventHandler(DSSDataGridView_CellClick);

			this.VisibleChanged += new System.EventHandler(GeneralDataGridView_VisibleChanged);

			// No folder yet. Folder must be assigned before the grid is filled or receives drag or
			// menu events, because those paths read Folder.FolderType without a null check.
			this.folder = null;

			isFirstAdding = true;

			// Grid starts read-only. SetAllColumnReadOnly changes this flag together with the
			// cells' read-only state.
			this.readOnlyFrag = true;

			this.edittedItem = false;


			// Kept in fields for later calls such as Restore_EnableCheck. DragDrop and DragOver
			// instead fetch a FileOperation from AppCoreModule each time.
			this.optionManager = UtilDataManager.GetInstance().OptionManager;
			this.fileOperation = FileOperation.Instance;

			// フィルタパネルイベントの登録
			filterPanel.CancelClick += new System.EventHandler(filterPanelCancelButton_Click);
			// OK and Cancel on the filter panel run the base grid's filter handlers. The header
			// filter buttons below open that panel.
			filterPanel.OkClick += new System.EventHandler(filterPanelOkButton_Click);
			// the column headers' filter buttons open the panel
			this.FilterButtonMouseClick += new SelsaTro.SelsaTro.FilterButtonEventHandler(GeneralDataGridView_FilterClick);
			this.rowToBeEdit = null;

			this.drag = false;
			this.dragPoint = new Point();

			// No pending list changes. ListChangeValue adds bits and ExcuteListChange applies and
			// clears them.
			this.listChange = ListChange.None;

			//---------
			//グリッドリスト
			//--------
			this.columnKeys = new Hashtable();
			// Maps each ColumnKey name to its position, for example ColumnKey[2] → 2.
			// Hashtable.Add throws ArgumentException on a duplicate key, so the entries in
			// ColumnKey must all be different.
			for (int i = 0; i < ColumnKeyLength; ++i)
			{
				this.columnKeys.Add(ColumnKey[i], i);
			}
			// Both priority column indexes start at 0 until the columns are built. HighIndex
			// exposes highIndex for reading and writing.
			this.highIndex = 0;
			this.priorityIndex = 0;
			this.ordering = false;
			this.sizing = false;
			// One filter per column key, built before any rows are added so filtering can be
			// applied on the first fill.
			this.filters = GetInitializedFilters(ColumnKey);
			this.rowAdding = false;
			this.sorting = false;

			// Background used by ChangeRowViewStyle for High priority rows, except in adaptation
			// dictation folders, which keep the default background.
			highPriorityColor = System.Drawing.Color.FromArgb(255, 162, 153);

			//------------
			// リスト色初期化
			//------------
			this.newColor = Color.Black;
			// newColor and inProgressColor are both black, so the New-like and in-progress rows
			// differ only by font: bold for the first, regular for the second. Pending rows are
			// olive and finished rows silver.
			this.inProgressColor = Color.Black;
			this.pendingColor = Color.Olive;
			this.finishedColor = Color.Silver;
			// Foreground for overdue rows. ChangeRowViewStyle applies it only in the Dictation
			// module and only when uiOverdueTranscription is not zero.
			this.overdueColor = Color.FromArgb(0, 160, 0);	// 緑

			//-------
			//セル色
			//-------
			//ファイル
			emailCellImage = GUIResourceLib.Accessor.GetImage(emailImage);
			// Loaded once per grid from the resource accessor by the icon names declared above,
			// instead of on every paint.
			ftpCellImage = GUIResourceLib.Accessor.GetImage(ftpImage);

//件数Setup
			this.needUpdateWorkItemsCount = true;
			// The cached count starts stale, so the first read of SelectedWorkItemCount counts the
			// selection.
			this.selectedWorkItemsCount = 0;

			//KeyBoradで同一文字の入力でのソートのための時刻
			lastPressDateTime = DateTime.Now;
			// Starts keyboard type-ahead with an empty key and a last-press time of now, so the
			// first key press begins a fresh search.
			searchKey = "";

			paneType = PaneType.ContentsList;

			// Ten slots. The loop fills each with an empty string so no entry is null.
			this.optionIDs = new string[10];
			for ( int i = 0 ; i < optionIDs.Length ; i ++ )
			{
				optionIDs[i] = "";
			}

			// Wraps the ESC-key poll below in a ProcessCanceler, so a long folder refresh can
			// check it and stop when ESC is held.
			RefreshFolderProcessCanceler = new ProcessCanceler(fileOperation_RefreshFolderProcessCanceler);
		}

		/// <summary>
		/// 設定値
		/// </summary>
		public PaneType ParentPaneType
		{
			set
			{
				// Write-only. Only the drag handlers read paneType, to refuse drops in the
				// information pane.
				paneType = value;
			}
		}

		/// <summary>
		/// 選択されている件数
		/// CurrentRowとActiveRow,未選択もありえるので注意！
		/// </summary>
		public int SelectedWorkItemCount
		{
			get
			{
				// Counting the selection walks every selected row, so the result is cached.
				// DSSDataGriddView_SelectionChanged sets needUpdateWorkItemsCount again, and only
				// then is the count rebuilt on the next read.
				if (needUpdateWorkItemsCount == true)
				{
					List<WorkItemProperties> workItems = this.SelectedWorkItems;
					if (workItems != null)
					{
						selectedWorkItemsCount = workItems.Count;
					}
					else
					{
						selectedWorkItemsCount = 0;
					}
					// Cleared only after the count is stored. A selection change that arrives
					// later sets it again and forces a recount.
					needUpdateWorkItemsCount = false;
				}
				return selectedWorkItemsCount;
			}
		}

		/// <summary>
		/// アイテムが更新された時用
		/// </summary>
		public bool Isupdate
		{
			get
			{
				// Columns[0].DataGridView is this grid, so this asks whether the grid's current
				// cell is being edited. With no columns the answer is false without touching
				// Columns[0].
				if (this.ColumnCount > 0 && this.Columns[0].DataGridView.IsCurrentCellInEditMode == true)
				{
					return this.Columns[0].DataGridView.IsCurrentCellInEditMode;
				}
				else
				{
					return false;
				}

			}
		}

		/// <summary>
		/// ver２.3.0 Priorityインデックス
		/// </summary>
		public int HighIndex
		{
			get
			{
				return highIndex;
			}
			set
			{
				highIndex = value;
			}
		}

		/// <summary>
		/// 適用するリストの変更状態
		/// フィルタオン・オフは後から来た指定で前の指定を打ち消す
		/// </summary>
		public ListChange ListChangeValue
		{
			set
			{
				// FilterOn and FilterOff cancel each other, so the later request wins. If
				// listChange holds FilterOff and FilterOn arrives, the FilterOff bit is cleared,
				// the panel is shown and filtering resumes.
				if ((value & ListChange.FilterOn) != 0)
				{
					this.FilterVisible = true;
					// the rows are filtered again (the first fill takes the filter off until this comes)
					this.FilterOn = true;
					if ((this.listChange & ListChange.FilterOff) != 0)
					{
						listChange &= ~ListChange.FilterOff;
					}
				}
				if ((value & ListChange.FilterOff) != 0)
				{
					this.FilterVisible = false;
					this.FilterOn = false;
					if ((this.listChange & ListChange.FilterOn) != 0)
					{
						listChange &= ~ListChange.FilterOn;
					}
				}
				// Bits pile up until ExcuteListChange reads and clears them, so several changes
				// set between two refreshes are applied in one pass.
				this.listChange |= value;
			}
			get
			{
				return this.listChange;
			}
		}

		public static string DocumentDataType
		{
			get
			{
				return cDOCUMENT_TYPE;
			}
		}

		public static string DictationDataType
		{
			get
			{
				return cDICTATION_TYPE;
			}
		}

		public static string AdaptationDataType
		{
			get
			{
				return cADAPT_TYPE;
			}
		}

		public static string AdaptationSendDataType
		{
			get
			{
				return cADAPT_SEND_TYPE;
			}
		}

		/// <summary>
		/// ファイル数
		/// </summary>
		public virtual int SelectedDictationNum
		{
			get
			{
				// Always 0 here. A derived grid can override it to report how many dictation files
				// are selected.
				return 0;
			}
		}

		/// <summary>
		/// 選択中の作業
		/// </summary>
		public List<WorkItemProperties> SelectedWorkItems
		{
			get
			{
				// A new list on every read, never null and empty when nothing is selected.
				// Selected rows that are not DSSDataGridViewRow are skipped. Items follow the
				// order of the SelectedRows collection, not the display order.
				List<WorkItemProperties> workItems = new List<WorkItemProperties>();

				foreach (DataGridViewRow dataRow in this.SelectedRows)
				{
					DSSDataGridViewRow row = dataRow as DSSDataGridViewRow;
					if (row != null)
					{
						workItems.Add(row.WorkItem);
					}
				}

				return workItems;
			}
		}



		/// <summary>
		/// 読み取り専用状態
		/// </summary>
		public bool ReadOnly
		{
			set
			{
				// Only stores the flag. Cells are made editable or read-only by
				// SetAllColumnReadOnly, which also writes this flag.
				this.readOnlyFrag = value;
			}
			get
			{
				return this.readOnlyFrag;
			}
		}

		/// <summary>
		/// 変更可能なカラムか
		/// </summary>
		public virtual bool[] EnableInlineEditTable
		{
			get
			{
				// Null here, indexed by ColumnType elsewhere. While it is null, InitListView stops
				// after the basic view settings and SetAllColumnReadOnly(false) makes no cell
				// editable.
				return null;
			}
		}

		/// <summary>
		/// リソースIDの配列の数を返す
		/// </summary>
		public static int ResourceIDLength
		{
			get
			{
				// Callers can bound GetResourceID with this. Indexes at or above the length return
				// 0 from GetResourceID.
				return resourceID.Length;
			}
		}

		/// <summary>
		/// セルマウスクリックイベントを処理するメソッドへのデリゲートハンドル設定用
		/// </summary>
		public SelsaTro.SelsaTro.DataGridViewCellEventHandler CellClickEvent
		{
			set
			{
				// A single delegate, replaced on each set, not added to. DSSDataGridView_CellClick
				// calls it only for clicks inside a body cell.
				cellClickEvent = value;
			}
		}

		/// <summary>
		/// セルコンテキストメニューアクセス用
		/// </summary>
		public ContextMenuStrip CellContextMenu
		{
			get
			{
				return cellContextMenu;
			}
		}

		/// <summary>
		/// 現在ビューで扱われているフォルダ
		/// </summary>
		[BrowsableAttribute(false)]
		public FolderReference Folder
		{
			get
			{
				// The folder whose FolderType chooses the visible table, drop rules and status
				// choices. Changing it does not refresh the rows; DataRefresh or RebuildRow does.
				return this.folder;
			}
			set
			{
				this.folder = value;
			}
		}


		/// <summary>
		/// 外部デバイス
		/// </summary>
		public Device Device
		{
			get
			{
				// Passed to each outgoing DSSDataObject in MouseMove, so a drop target receives
				// the device with the dragged files.
				return device;
			}
			set
			{
				device = value;
			}
		}


		/// <summary>
		/// カレントフォルダ内アイテムのデータベース情報
		/// </summary>
		public List<WorkItemProperties> AllWorkItems
		{
			get
			{
				// Same as SelectedWorkItems but over every row in display order, so rows hidden by
				// a filter are included if they are still in Rows.
				List<WorkItemProperties> workItems = new List<WorkItemProperties>();

				foreach (DataGridViewRow dataRow in this.Rows)
				{
					DSSDataGridViewRow row = dataRow as DSSDataGridViewRow;
					if (row != null)
					{
						workItems.Add(row.WorkItem);
					}
				}

				return workItems;
			}
		}
		/// <summary>
		/// 現在他行の表示内容を適用させている列のIndex
		/// </summary>
		public int CurrentDicRowIndex
		{
			get
			{
				// Plain storage. This class does not use currentDicRowIndex, currentDocRowIndex or
				// currentObjectId itself; callers set and read them.
				return currentDicRowIndex;
			}
			set
			{
				currentDicRowIndex = value;
			}
		}
		/// <summary>
		/// 現在他行の表示内容を適用させている列のIndex
		/// </summary>
		public int CurrentDocRowIndex
		{
			get
			{
				return currentDocRowIndex;
			}
			set
			{
				currentDocRowIndex = value;
			}
		}
		/// <summary>
		/// 現在他行の表示内容を適用させている行のObjectID
		/// </summary>
		public int CurrentObjectId
		{
			get
			{
				return currentObjectId;
			}
			set
			{
				currentObjectId = value;
			}
		}
//アクセス用のインターフェースここまで

		/// <summary>
		/// 先頭以外を選択している場合があるので、先頭を選択する時に
		/// </summary>
		public void SelectFirstItem()
		{
			// Clears every existing selection first, so only the first row is left selected, then
			// makes the first row current so keyboard actions start there. With no rows it does
			// nothing.
			if (this.RowCount > 0)
			{
				if (this.SelectedRows != null)
				{
					foreach (DSSDataGridViewRow row in this.Rows)
					{
						if (row.Selected)
						{
							row.Selected = false;
						}
					}
				}
				// Selection and current cell are set apart because setting CurrentCell does not by
				// itself clear other selected rows.
				this.Rows[0].Selected = true;
				this.SetCurrentCell(this.Rows[0]);
			}
		}

		/// <summary>
		/// deleteした行をずらした後など、移動させた時用
		/// </summary>
		/// <param name="objID"></param>
		/// <param name="row"></param>
		public void AddObjID(int objID, DSSDataGridViewRow row)
		{
			// Removes any old entry first, because Add throws on a duplicate key. A row moved
			// after a delete can then be registered again under the same ObjectID. Any failure is
			// swallowed and leaves the map as it is.
			try
			{
				//一度消して
				this.objIDs.Remove(objID);
				this.objIDs.Add(objID, row);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 特定の行のIDを含むか
		/// </summary>
		/// <param name="objID"></param>
		/// <returns></returns>
		public bool ContainsObjID(int objID)
		{
			return this.objIDs.Contains(objID);
		}

		/// <summary>
		/// 指定されたObjectIDをもつ行の取得
		/// </summary>
		/// <param name="objID"></param>
		/// <returns></returns>
		public DSSDataGridViewRow GetRow(int objID)
		{
			try
			{
				// Any failure, such as a missing key on a lookup that throws, returns null.
				// Callers must check for null.
				return this.objIDs[objID] as DSSDataGridViewRow;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// 全行削除
		/// </summary>
		public new void Clear()
		{
			// Hides the base Clear and always passes false. RebuildRow calls Clear(true) directly.
			this.Clear(false);
		}
		/// <summary>
		/// リスト変更に伴うカラムの変更
		/// </summary>
		public void ExcuteListChange()
		{
			// Applies the pending bits in a fixed order: filter, column order, visibility, option
			// labels, widths, then dictation colors. Filter, widths and visibility each rebuild
			// through GetListViewItems, so one call can run it several times.
			if ((this.listChange & ListChange.Filter) != 0)
			{
				this.GetListViewItems();
			}
			if ((this.listChange & ListChange.Order) != 0)
			{
				this.OrderColumn();
			}
			if ((this.listChange & ListChange.Visible) != 0)
			{
				this.VisibleColumn();
			}
			if ((this.listChange & ListChange.LabelChange) != 0)
			{
				this.SetOptionItemLabelToColumn();
				this.SetOptionItemLabelToContextMenu();
			}

			// Stays true while widths and colors are applied, so base code that watches sizing can
			// tell these changes from user resizing.
			sizing = true;
			if ((this.listChange & ListChange.Width) != 0)
			{
				this.GetListViewItems();
			}

			if ((this.listChange & ListChange.DictationColor) != 0)
			{
				this.RestoreDictationColor();
			}

			sizing = false;

			// Everything pending is dropped, so a second call does nothing until ListChangeValue
			// sets new bits.
			this.listChange = ListChange.None;
		}
		/// <summary>
		/// リストの再作成
		/// </summary>
		public override void RebuildRow()
		{
			//全消し
			this.Clear(true);
			// アイテムの登録
			this.AddItems(true, true);
		}

		/// <summary>
		/// アイテムを選択(指定)
		/// </summary>
		public void SetSelectWorkItem(List<WorkItemProperties> items)
		{
			// With one row or none, the selection is left as it is, even if items names that
			// single row.
			if (this.RowCount <= 1)
			{
				return;
			}

			// イベント着火を一時止め
			SelsaTro.SelsaTro.EventHandler ev = selectionChangedEvent;
			// The handler is taken out while rows are deselected and reselected, so listeners get
			// one event at the end instead of one per changed row.
			selectionChangedEvent = null;

			foreach (DSSDataGridViewRow row in this.Rows)
			{
				if (row != null)
				{
					row.Selected = false;
				}
			}

			// Matches by ObjectID, checking every row for every item. Null items are skipped, and
			// an ObjectID with no row selects nothing.
			foreach (WorkItemProperties item in items)
			{
				if (item != null)
				{
					foreach (DSSDataGridViewRow row in this.Rows)
					{
						if (row != null)
						{
							if (item.ObjectID == row.WorkItem.ObjectID)
							{
								row.Selected = true;
							}
						}
					}
				}
			}

			// イベント着火解禁
			selectionChangedEvent = ev;
			// Fires even when the selection came out the same as before, so listeners always
			// refresh after this call.
			if (selectionChangedEvent != null)
			{
				selectionChangedEvent(this, new EventArgs());
			}
		}



		/// <summary>
		/// 変更後のオプションアイテム文字列の取得
		/// </summary>
		public static string GetAdjustedOptionItemValueString(string previoutValue, string currentValue)
		{
			// Keeps the previous value unless CheckOptionValueString returns a non-empty checked
			// string, which then replaces it. The 0 passed as the second argument is forwarded
			// unchanged.
			string adjustedValue = previoutValue;
			//更新用途
			StringCheck.CheckStringResult resultMess = StringCheck.CheckOptionValueString(currentValue, 0);
			if (!resultMess.resultCheckStr.Equals(""))
			{
				adjustedValue = resultMess.resultCheckStr;
			}

			return adjustedValue;
		}

		/// <summary>
		/// 変更後の文字列の取得
		/// 半角、全角は関係なく設定できる文字列かどうかでチェック
		/// スペースは設定できない
		/// </summary>
		public static string GetAdjustedString(string previoutValue, string currentValue)
		{
			// Same keep-or-replace rule as above, but the candidate is checked with the worktype
			// ID rules instead of the option-value rules.
			string adjustedValue = previoutValue;
			//更新用途
			StringCheck.CheckStringResult resultMess = StringCheck.CheckWorktypeIDString(currentValue, 0);
			if (!resultMess.resultCheckStr.Equals(""))
			{
				adjustedValue = resultMess.resultCheckStr;
			}

			return adjustedValue;
		}

		/// <summary>
		/// 長さ文字列 for DRA
		/// </summary>
		public static string GetLengthString_ForDRA()
		{
			// Fixed placeholder used where no length is shown for this item type.
			return "--:--:--";
		}

		/// <summary>
		/// オプションアイテムを変更
		/// </summary>
		public static void SetOptionItemName(int number, DictationReference dictation, string previousValue, string value)
		{
			// number is 1-based and must be at least 1. With three options, number 3 edits
			// options[2], while number 4 returns without changes. Without an OptionItemData queue
			// nothing happens.
			if (dictation.OptionItemData == null)
			{
				return;
			}
			DssOptionItem[] options = dictation.OptionItemData.ToArray();
			if (options.Length <= number - 1)
			{
				return;
			}
			// A non-null previousValue is the fallback when the new value fails the check.
			// Otherwise the option's current Id is kept.
			if (previousValue != null)
			{
				options[number - 1].Id = GetAdjustedOptionItemValueString(previousValue, value);
			}
			else
			{
				options[number - 1].Id = GetAdjustedOptionItemValueString(options[number - 1].Id, value);
			}
			// The edited array is wrapped in a new queue in the same order and assigned back, so
			// the change reaches the dictation through its OptionItemData setter.
			dictation.OptionItemData = new Queue<DssOptionItem>(options);
		}


		/// <summary>
		/// Same edit as the overload above, but on success the edited array is also returned
		/// through options. On either early return, options is left as the caller passed it.
		/// </summary>
		public static void SetOptionItemName(int number, DictationReference dictation, string previousValue, string value, ref DssOptionItem[] options)
		{
			if (dictation.OptionItemData == null)
			{
				return;
			}
			DssOptionItem[] options0 = dictation.OptionItemData.ToArray();
			if ( options0.Length <= number - 1)
			{
				return;
			}
			if ( previousValue != null)
			{
				options0[number - 1].Id = GetAdjustedOptionItemValueString(previousValue, value);
			}
			else
			{
				options0[number - 1].Id = GetAdjustedOptionItemValueString(options0[number - 1].Id, value);
			}
			dictation.OptionItemData = new Queue<DssOptionItem>(options0);
			options = options0;
		}
		public static void GetOptionItems(string workType, out Queue<DssOptionItem> optionItems)
		{
			// Outside the Dictation module there are no option items, so null is returned. In that
			// module the result is a new empty queue, whatever workType is.
			if (UtilDataManager.GetInstance().ModuleType != ModuleType.Dictation)
			{
				optionItems = null;
				return;
			}
			Queue<DssOptionItem> options = new Queue<DssOptionItem>();
			optionItems = options;

		}
		public static void SetOptionItems(string workType, DictationReference dictation)
		{
			// A null result, outside the Dictation module, leaves the dictation's options alone.
			// Otherwise they are replaced by the new queue.
			Queue<DssOptionItem> options = null;
			GetOptionItems(workType, out options);
			if (options == null)
			{
				return;
			}
			dictation.OptionItemData = options;
		}

		/// <summary>
		/// 作業表示行に表示するアイコンを作成する際に、フォルダの種別で取得先を分ける。
		/// </summary>
		/// <param name="dictation"></param>
		/// <param name="isNetwork">ネットワーク経由</param>
		/// <param name="isOnline">オンライン</param>
		/// <returns></returns>
		public object GetFileIcon(DictationReference dictation, out bool isNetwork, out bool isOnline)
		{
			// Both out flags are set to false on every path here.
			isNetwork = false;
			isOnline = false;
			// 取得対象フォルダの判定
			if (folder.FolderType == FolderType.Unknown ||
				folder.FolderType == FolderType.SpeechRecognitionQueue ||
				folder.FolderType == FolderType.SpeechRecognitionFinished)
			{
				// 独自フォルダアイコン取得
				FolderIcon folderIcon = FolderIcon.GetInstance();
				// For unknown and speech-recognition queue or finished folders, every item gets
				// the same audio folder image instead of a per-file icon. The FileOperation fetch
				// only stops the method with null when no FileOperation exists.
				if (folderIcon == null)
				{
					return null;
				}
				FileOperation fileOp = AppCoreModule.GetFileOperation();
				if (fileOp == null)
				{
					return null;
				}
				return folderIcon.GetFolderImage(FolderType.FolderType_AudioFolderM, true);
			}
			else
			{
				// 該当ファイルアイコン取得
				return GetFileIcon(dictation.FileName);
			}
		}

		/// <summary>
		/// 行の色を自分の色に変える
		/// </summary>
		/// <param name="row"></param>
		protected void SetDefaultRowStyle(DSSDataGridViewRow row)
		{
			// Resets the background, foreground and font to the grid defaults in one step,
			// clearing any priority or status styling left from an earlier state.
			row.BackColor = DefaultCellStyle.BackColor;
			row.ForeColor = DefaultCellStyle.ForeColor;
			Font font = GetFont(FontStyle.Regular);
			row.DefaultCellStyle.Font = font;
		}

		/// <summary>
		/// RGB値を色に変換する
		/// </summary>
		private Color ConvertUintToColorCustom(uint rgb)
		{
			// Splits a packed 0xRRGGBB value. For 1193046 (0x123456): R = 1193046 / 65536 = 18, G
			// = (1193046 − 1179648) / 256 = 52, B = 1193046 − (1179648 + 13312) = 86. A value
			// above 0xFFFFFF gives R over 255, and Color.FromArgb throws ArgumentException.
			uint R = rgb / (256 * 256);
			uint G = (rgb - R * 256 * 256) / 256;
			uint B = rgb - (R * 256 * 256 + G * 256);
			return Color.FromArgb((int)R, (int)G, (int)B);
		}

		/// <summary>
		/// モデルライン用に色を変えた時に元に戻すため
		/// </summary>
		private void RestoreDictationColor()
		{
		}

		/// <summary>
		/// OptionManager取得時に残念だったら戻す
		/// </summary>
		public void RestoreOptionManagerData()
		{
			//モデルライン時に色情報を消しちゃったかもしれないから戻しておく
			RestoreDictationColor();
		}

		/// <summary>
		/// 行の色を自分の色に戻す
		/// </summary>
		/// <param name="row"></param>
		/// <param name="fontChanged"></param>
		/// <param name="foreChanged"></param>
		private void ChangeRowViewStyleDefault(DSSDataGridViewRow row, bool foreChanged, bool fontChanged)
		{
			// Only resets what the caller did not style. foreChanged keeps a status or overdue
			// color, and fontChanged keeps a bold or italic font; anything else goes back to the
			// grid default so styles from an earlier status do not linger.
			if (foreChanged == false && row.DefaultCellStyle.ForeColor != DefaultCellStyle.ForeColor)
			{
				row.ForeColor = DefaultCellStyle.ForeColor;
			}
			if (fontChanged == false)
			{
				Font font = GetFont(FontStyle.Regular);
				if (row.DefaultCellStyle.Font != font)
				{
					row.DefaultCellStyle.Font = font;
				}
			}
		}

		/// <summary>
		/// 行の書式を状態に合わせて設定する
		/// </summary>
		/// <param name="row"></param>
		/// <param name="linkPath"></param>
		protected void ChangeRowViewStyle(DSSDataGridViewRow row, DssPriorityStatus priority, DictationProcess process, DictationStatus status, string linkPath, bool overdue)
		{
			// Background comes first: adaptation dictation folders always use the default, High
			// priority uses highPriorityColor, and every other case uses the default. Each
			// assignment is skipped when the value is already set, so unchanged rows are not
			// repainted.
			bool foreChanged = false;
			bool fontChanged = false;
			if (row.Folder != null && row.Folder.FolderType == FolderType.FolderType_AdaptDictation)
			{
				if (row.BackColor != this.DefaultCellStyle.BackColor)
				{
					row.BackColor = this.DefaultCellStyle.BackColor;
				}
			}
			else if (priority == DssPriorityStatus.High)
			{
				if (row.BackColor != highPriorityColor)
				{
					row.BackColor = highPriorityColor;
				}
			}
			else
			{
				if (row.BackColor != this.DefaultCellStyle.BackColor)
				{
					row.BackColor = this.DefaultCellStyle.BackColor;
				}

			}
			// Recording+Finished and any VoiceRecognition state show in newColor bold.
			// Transcription+Inprogress and +New only change color, so their font returns to
			// regular through ChangeRowViewStyleDefault. Transcription+Finished is silver italic.
			// Any other pair gets default color and font.
			if ((process == DictationProcess.Recording && status == DictationStatus.Finished) ||
				 process == DictationProcess.VoiceRecognition)
			{
				if (row.ForeColor != this.newColor)
				{
					row.ForeColor = this.newColor;
				}
				Font font = GetFont(FontStyle.Bold);
				if (row.DefaultCellStyle.Font != font)
				{
					row.DefaultCellStyle.Font = font;
				}
				foreChanged = true;
				fontChanged = true;
			}
			else if (process == DictationProcess.Transcription && status == DictationStatus.Inprogress)
			{
				if (row.ForeColor != inProgressColor)
				{
					row.ForeColor = inProgressColor;
				}
				foreChanged = true;
			}
			else if (process == DictationProcess.Transcription && status == DictationStatus.New)
			{
				if (row.ForeColor != pendingColor)
				{
					row.ForeColor = pendingColor;
				}
				foreChanged = true;
			}
			else if (process == DictationProcess.Transcription && status == DictationStatus.Finished)
			{
				Color color = finishedColor;
				Font font = GetFont(FontStyle.Italic);

				// In adaptation dictation folders, finished items are not greyed out but shown in
				// newColor with a regular font.
				if (row.Folder != null && row.Folder.FolderType == FolderType.FolderType_AdaptDictation)
				{
					color = this.newColor;
					font = GetFont(FontStyle.Regular);
				}

				if (row.ForeColor != color)
				{
					row.ForeColor = color;
				}
				if (row.DefaultCellStyle.Font != font)
				{
					row.DefaultCellStyle.Font = font;
				}
				foreChanged = true;
				fontChanged = true;
			}

			// Overdue coloring exists only in the Dictation module. Other modules finish with the
			// status styling alone.
			if (UtilDataManager.GetInstance().ModuleType != ModuleType.Dictation)
			{
				ChangeRowViewStyleDefault(row, foreChanged, fontChanged);
				return;
			}
			// A zero threshold turns overdue coloring off, so the overdue argument is ignored.
			if (uiOverdueTranscription == 0)
			{
				ChangeRowViewStyleDefault(row, foreChanged, fontChanged);
				return;
			}
			//超過の時は超過色
			if (overdue == true)
			{
				// Overdue replaces any status foreground color but keeps the status font, for
				// example a finished row turns green yet stays italic.
				if (row.ForeColor != overdueColor)
				{
					row.ForeColor = overdueColor;
				}
				foreChanged = true;
			}
			ChangeRowViewStyleDefault(row, foreChanged, fontChanged);
		}

		/// <summary>
		/// 作業の色を反転させる
		/// 他人の編集画面を開くのに使用するよ
		/// </summary>
		/// <param name="row"></param>
		/// <param name="reverse"></param>
		public void ReverseColor(DSSDataGridViewRow row, bool reverse)
		{
			// Reversed rows get a silver background and the grid's background color as text color.
			// Undoing the reversal restores both defaults, not any status or priority styling, so
			// ChangeRowViewStyle must be called again to get those back.
			if (reverse)
			{
				row.BackColor = System.Drawing.Color.Silver;
				row.ForeColor = this.DefaultCellStyle.BackColor;
			}
			else
			{
				row.BackColor = this.DefaultCellStyle.BackColor;
				row.ForeColor = this.DefaultCellStyle.ForeColor;
			}
		}
		/// <summary>
		/// プロセス部分で使う言語を取得
		/// </summary>
		public static string GetProcessString(DictationProcess process)
		{
			// Starts from a fallback caption, returned for None and for any value with no case.
			// Each listed process replaces it with its own Glossary string.
			string processString = Glossary.GetString(1525);
			switch (process)
			{
				case DictationProcess.Recording:
					processString = Glossary.GetString(1116);
					break;
				case DictationProcess.Playback:
					processString = Glossary.GetString(1107);
					break;
				case DictationProcess.Export:
					processString = Glossary.GetString(1029);
					break;

				case DictationProcess.Transcription:
					processString = Glossary.GetString(1134);
					break;
				case DictationProcess.VoiceRecognition:
					processString = Glossary.GetString(1145);
					break;

				case DictationProcess.Archiving:
					processString = Glossary.GetString(1358);
					break;
				case DictationProcess.Sending:
					processString = Glossary.GetString(1489);
					break;
				case DictationProcess.Delete:
					// Delete uses a different Glossary accessor than the other cases.
					processString = Glossary.GetStringTrimAccesskey(1012);
					break;
				default: break;
			}

			return processString;
		}

		/// <summary>
		/// プロセス用画像リソース
		/// Void* to int
		/// </summary>
		public static Image GetProcessImage(int id)
		{
			// The int is cast straight to DictationProcess, so a number with no matching member
			// gets no image (null) instead of an error.
			return GetProcessImage((DictationProcess)id);
		}
		/// <summary>
		/// プロセス用画像リソース
		/// </summary>
		public static Image GetProcessImage(DictationProcess process)
		{
			// Null for None or an unknown process. Callers must handle a missing image. Each call
			// fetches the image from the resource accessor again.
			Image processImage = null;
			switch (process)
			{
				case DictationProcess.Recording:
					processImage = GUIResourceLib.Accessor.GetImage(recordingImage);
					break;
				case DictationProcess.Playback:
					processImage = GUIResourceLib.Accessor.GetImage(playbackImage);
					break;
				case DictationProcess.Export:
					processImage = GUIResourceLib.Accessor.GetImage(exportImage);
					break;

				case DictationProcess.Transcription:
					processImage = GUIResourceLib.Accessor.GetImage(transcriptionImage);
					break;
				case DictationProcess.VoiceRecognition:
					processImage = GUIResourceLib.Accessor.GetImage(voiceRecognitionImage);
					break;

				case DictationProcess.Archiving:
					processImage = GUIResourceLib.Accessor.GetImage(archivingImage);
					break;
				case DictationProcess.Sending:
					processImage = GUIResourceLib.Accessor.GetImage(sendingImage);
					break;
				case DictationProcess.Delete:
					processImage = GUIResourceLib.Accessor.GetImage(deleteImage);
					break;
				default: break;
			}

			return processImage;
		}

		/// <summary>
		/// ステータス状態の言語を取得
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public static string GetStatusString(int id)
		{
			// Same cast rule as GetProcessImage(int): an unmatched number gives the fallback
			// caption.
			return GetStatusString((DictationStatus)id);
		}
		/// <summary>
		/// ステータス状態の言語を取得
		/// </summary>
		public static string GetStatusString(DictationStatus status)
		{
			// Starts from the same fallback caption as GetProcessString, which is returned for
			// NoStatus and unknown values.
			string statusString = Glossary.GetString(1525);
			switch (status)
			{
				case DictationStatus.New:
					statusString = Glossary.GetString(1106);
					break;
				case DictationStatus.Inprogress:
					statusString = Glossary.GetString(1445);
					break;
				case DictationStatus.Pending:
					statusString = Glossary.GetString(1446);
					break;
				case DictationStatus.Finished:
					statusString = Glossary.GetString(1007);
					break;
				case DictationStatus.Done:
					statusString = Glossary.GetString(1577);
					break;
				case DictationStatus.Sent:
					statusString = Glossary.GetString(1439);
					break;
				default: break;
			}

			return statusString;
		}

		/// <summary>
		///指定したプロセスとステータスの組み合わせを並べた文字列
		/// </summary>
		public static string GetProcessStatusString(DictationProcess process, DictationStatus status)
		{
			// Joins the two captions with a dot, for example the Transcription caption, ".", then
			// the New caption.
			StringBuilder processStatus = new StringBuilder();
			processStatus.Append(GetProcessString(process));
			processStatus.Append(".");
			processStatus.Append(GetStatusString(status));
			return processStatus.ToString();
		}








		/// <summary>
		/// enableだった時に使う
		/// </summary>
		/// <param name="cell"></param>
		/// <param name="data"></param>
		public void SetDropDownComboBoxData(DataGridViewDropDownComboBoxCell cell, string data)
		{
			// Leaves the cell with exactly one choice, the value. If items are {A, B} and data is
			// C, C is added, made the value, then A and B are removed, giving {C}. With null data
			// the current value stays and every other item is removed.
			if (data != null)
			{
				// 追加されていなければ追加。
				bool isExist = false;
				foreach (string item in cell.Items)
				{
					if (item == data)
					{
						isExist = true;
						break;
					}
				}
				if (isExist == false)
				{
					cell.Items.Add(data);
				}
				// 値設定。
				cell.Value = data;
			}

			// CBの内容始末。
			for (int i = cell.Items.Count - 1; i >= 0; --i)
			{
				// Walks backwards so RemoveAt never shifts an item that has not been checked yet.
				if ((string)cell.Items[i] != (string)cell.Value)
				{
					cell.Items.RemoveAt(i);
				}
			}
		}
		/// <summary>
		/// 状態コンボボックスの選択肢を設定する（ディクテーション）
		/// </summary>
		public void SetProcessStatusComboBoxData(DataGridViewIconTextComboBoxCell cell, DictationReference dictation, FolderReference folder)
		{
			// Null dictation leaves the cell unchanged.
			if (dictation == null)
			{
				return;
			}
			DictationProcess process = dictation.DictationProcess;
			DictationStatus status = dictation.DictationStatus;

			//現在値以外の選択肢を消す
			int i = 0;
			// Removes non-null items that differ from the cell's value until one item is left. For
			// [X, Y, V] with value V, X goes, then Y, leaving [V]. If the walk reaches the end
			// while nulls or copies of the value keep the count above one, the method returns here
			// without adding choices.
			while (cell.Items.Count > 1)
			{
				string processString = cell.Items[i] as string;
				if (processString == null)
				{
					i++;
					if (i >= cell.Items.Count)
					{
						return;
					}
				}
				else if (processString != (string)cell.Value)
				{
					cell.Items.Remove(cell.Items[i]);
				}
				else
				{
					i++;
					if (i >= cell.Items.Count)
					{
						return;
					}
				}
			}
			// The current pair's combo text, used below to avoid listing it twice.
			string dictationProcessStatusString = GetProcessStatusStringForCombo(process, status);
			List<ProcessStatus> defaultPs = null;
			// Other status choices are offered only when CommonMethods allows the ChangeStatus
			// command for this dictation in the given folder. Otherwise the combo shows the
			// current state alone.
			if (CommonMethods.GetFOCommandCheck(new List<DictationReference>() { dictation }, folder, MainCommand.ChangeStatus))
			{
				defaultPs = CommonMethods.GetDefaultProcessStatus();
			}

			// 現在値も表示すべきアイテムの一つ。
			if ((string)cell.Value != dictationProcessStatusString)
			{
				// Added only when the remaining item is not already the current state, for example
				// after the value was changed elsewhere.
				cell.Items.Add(dictationProcessStatusString);
			}

			if (defaultPs == null)
			{
				return;
			}

			// デフォルトの変更できる値を追加。
			for (i = 0; i < defaultPs.Count; ++i)
			{
				// Each default pair is added unless it equals the current state, so the current
				// pair appears once.
				string dpss = GetProcessStatusStringForCombo(defaultPs[i].Process, defaultPs[i].Status);
				if (dpss != dictationProcessStatusString)
				{
					cell.Items.Add(dpss);
				}
			}
		}
		/// <summary>
		/// 状態コンボボックスの選択肢を設定する（文書）
		/// </summary>
		public void SetProcessStatusComboBoxData(DataGridViewIconTextComboBoxCell cell, DocumentReference document, FolderReference folder)
		{
			// The folder argument is not consulted in this overload; the check below uses
			// this.Folder.
			if (document == null)
			{
				return;
			}
			DictationProcess process = document.DictationProcess;
			DictationStatus status = document.DictationStatus;

			//現在値以外の選択肢を消す
			int i = 0;
			while (cell.Items.Count > 1)
			{
				string processString = cell.Items[i] as string;
				if (processString == null)
				{
					i++;
					if (i >= cell.Items.Count)
					{
						return;
					}
				}
				else if (processString != (string)cell.Value)
				{
					cell.Items.Remove(cell.Items[i]);
				}
				else
				{
					i++;
					if (i >= cell.Items.Count)
					{
						return;
					}
				}
			}
			string dictationProcessStatusString = GetProcessStatusStringForCombo(process, status);
			List<ProcessStatus> defaultPs = null;
			// Documents in e-mail, FTP, outbox, inbox, sent, backup or recycle folders, and
			// documents in progress, get only their current state. Everywhere else the default
			// choices are offered.
			if (this.Folder.FolderType != FolderType.DictationEmail &&
				this.Folder.FolderType != FolderType.RecycleBox &&
				this.Folder.FolderType != FolderType.Backup &&
				this.Folder.FolderType != FolderType.SentItem &&
				this.Folder.FolderType != FolderType.DictationInbox &&
				this.Folder.FolderType != FolderType.DictationFTP &&
				this.Folder.FolderType != FolderType.DictationOutBox &&
				status != DictationStatus.Inprogress)
			{
				defaultPs = CommonMethods.GetDefaultProcessStatus();
			}

			// 現在値も表示すべきアイテムの一つ。
			if ((string)cell.Value != dictationProcessStatusString)
			{
				cell.Items.Add(dictationProcessStatusString);
			}

			if (defaultPs == null)
			{
				return;
			}

			// デフォルトの変更できる値を追加。
			for (i = 0; i < defaultPs.Count; ++i)
			{
				string dpss = GetProcessStatusStringForCombo(defaultPs[i].Process, defaultPs[i].Status);
				if (dpss != dictationProcessStatusString)
				{
					cell.Items.Add(dpss);
				}
			}
		}

		/// <summary>
		/// 状態コンボボックスの選択肢を設定する（ログ）
		/// </summary>
		public void SetProcessStatusComboBoxData(DataGridViewIconTextComboBoxCell cell, LogReference log, FolderReference folder)
		{
			if (log == null)
			{
				return;
			}
			DictationProcess process = log.DictationProcess;
			DictationStatus status = log.DictationStatus;

			//現在値以外の選択肢を消す
			int i = 0;
			while (cell.Items.Count > 1)
			{
				string processString = cell.Items[i] as string;
				if (processString == null)
				{
					i++;
					if (i >= cell.Items.Count)
					{
						return;
					}
				}
				else if (processString != (string)cell.Value)
				{
					cell.Items.Remove(cell.Items[i]);
				}
				else
				{
					i++;
					if (i >= cell.Items.Count)
					{
						return;
					}
				}
			}
			string dictationProcessStatusString = GetProcessStatusStringForCombo(process, status);
			// Log items get the default choices with no folder or command check.
			List<ProcessStatus> defaultPs = CommonMethods.GetDefaultProcessStatus();

			// 現在値も表示すべきアイテムの一つ。
			if ((string)cell.Value != dictationProcessStatusString)
			{
				cell.Items.Add(dictationProcessStatusString);
			}

			if (defaultPs == null)
			{
				return;
			}

			// デフォルトの変更できる値を追加。
			for (i = 0; i < defaultPs.Count; ++i)
			{
				string dpss = GetProcessStatusStringForCombo(defaultPs[i].Process, defaultPs[i].Status);
				if (dpss != dictationProcessStatusString)
				{
					cell.Items.Add(dpss);
				}
			}
		}

		/// <summary>
		/// 日時文字列を変換する
		/// </summary>
		/// <param name="dateTime"></param>
		private DateTime ConvertLoaclDateTime(string dateTime)
		{
			// Parses with the invariant culture, so the text must be in a culture-independent
			// form. Bad text throws FormatException, which callers must handle.
			return DateTime.Parse(dateTime, DateTimeFormatInfo.InvariantInfo);
		}

		/// <summary>
		/// 日時を文字列に変換する
		/// </summary>
		/// <param name="dateTime"></param>
		private string ConvertGMDateTimeString(DateTime dateTime)
		{
			// "G" is the general date and long time pattern of the current culture, so the text
			// differs from one regional setting to another.
			return dateTime.ToString("G");
		}

		/// <summary>
		/// フォルダ種別から表示状態テーブルを取得する
		/// </summary>
		public static DSSDataGridView.VisibleType[] GetVisibleTable(FolderType type)
		{
			// Returns one of the shared static arrays, not a copy, so writing to it changes that
			// table for every grid. Any module other than Dictation or Typist gets null. Entries
			// are indexed by column position in ColumnKey and hold VisibleType flags plus the
			// display order.
			VisibleType[] visibles = null;

			ModuleType moduleType = UtilDataManager.GetInstance().ModuleType;
			if (moduleType == ModuleType.Dictation)
			{
				// The download tray table is also the fallback for any folder type not listed.
				switch (type)
				{
					//ダウンロードトレイ
					case FolderType.FolderType_AudioFolder:
						visibles = downloadTrayCustomDM;
						break;
					case FolderType.FolderType_AudioFolderE:
						visibles = downloadTrayCustomDM;
						break;
					case FolderType.FolderType_AudioFolderF:
						visibles = downloadTrayCustomDM;
						break;
					case FolderType.FolderType_AudioFolderG:
						visibles = downloadTrayCustomDM;
						break;
					case FolderType.FolderType_AudioFolderH:
						visibles = downloadTrayCustomDM;
						break;
					case FolderType.FolderType_AudioFolderI:
						visibles = downloadTrayCustomDM;
						break;
					case FolderType.FolderType_AudioFolderJ:
						visibles = downloadTrayCustomDM;
						break;
					case FolderType.FolderType_AudioFolderK:
						visibles = downloadTrayCustomDM;
						break;
					case FolderType.FolderType_AudioFolderL:
						visibles = downloadTrayCustomDM;
						break;
					case FolderType.FolderType_AudioFolderM:
						visibles = downloadTrayCustomDM;
						break;
					//レコーディングトレイ
					case FolderType.DictationInbox:
						visibles = recordingDM;
						break;
					//メールトレイ送信予定
					case FolderType.DictationEmail:
						visibles = outboxEmailFTPDM;
						break;
					//FTP送信予定
					case FolderType.DictationFTP:
						visibles = outboxEmailFTPDM;
						break;
					//すべて送信予定
					case FolderType.DictationOutBox:
						visibles = outboxEmailFTPDM;
						break;
					//送信済みアイテム
					case FolderType.SentItem:
						visibles = sentItemsDM;
						break;
					//完了トレイ
					case FolderType.Finished:
						visibles = finishedDM;
						break;
					//バックアップトレイ
					case FolderType.Backup:
						visibles = backupDM;
						break;
					//ごみ箱トレイ
					case FolderType.RecycleBox:
						visibles = recycleBoxDM;
						break;
					//参照文書トレイ（ファイル）
					case FolderType.FolderType_AdaptFile:
						visibles = documentDM;
						break;
					//参照文書トレイ（ファイル無し）
					case FolderType.FolderType_AdaptFileA:
						visibles = documentDM;
						break;
					//参照文書トレイ（互換性あり）
					case FolderType.FolderType_AdaptFileN:
						visibles = documentDM;
						break;
					//参照文書トレイ（音声あり/ファイル無し）
					case FolderType.FolderType_AdaptDictationA:
						visibles = documentDM;
						break;
					//参照文書トレイ（音声あり）
					case FolderType.FolderType_AdaptDictationN:
						visibles = documentDM;
						break;
					//音声認識Queue
					case FolderType.SpeechRecognition:
						visibles = speechRecognitionDM;
						break;
					//音声認識受付済みボックス
					case FolderType.SpeechRecognitionQueue:
						visibles = speechRecognitionQueueDM;
						break;
					//音声認識送信済みボックス
					case FolderType.SpeechRecognitionFinished:
						visibles = speechRecognitionFinishedDM;
						break;
					//ディクテーション判型書類参照機能
					case FolderType.FolderType_AdaptDictation:
						visibles = adaptationDM;
						break;
					//ディクテーション判型書類参照機能送信予定トレイ
					case FolderType.Adaptation:
						visibles = adaptationWaitingListDM;
						break;

					// Unlisted folder types fall back to the download tray layout instead of
					// getting null.
					default:
						visibles = downloadTrayCustomDM;
						break;
				}
			}
			else if (moduleType == ModuleType.Typist)
			{
				// The same FolderType can map to another table than in the Dictation module, for
				// example SentItem uses outboxEmailFTPSentItemsTM here but sentItemsDM there.
				switch (type)
				{
					//ダウンロードトレイ
					case FolderType.FolderType_AudioFolder:
						visibles = downloadTrayCustomTM;
						break;
					case FolderType.FolderType_AudioFolderE:
						visibles = downloadTrayCustomTM;
						break;
					case FolderType.FolderType_AudioFolderF:
						visibles = downloadTrayCustomTM;
						break;
					case FolderType.FolderType_AudioFolderG:
						visibles = downloadTrayCustomTM;
						break;
					case FolderType.FolderType_AudioFolderH:
						visibles = downloadTrayCustomTM;
						break;
					case FolderType.FolderType_AudioFolderI:
						visibles = downloadTrayCustomTM;
						break;
					case FolderType.FolderType_AudioFolderJ:
						visibles = downloadTrayCustomTM;
						break;
					case FolderType.FolderType_AudioFolderK:
						visibles = downloadTrayCustomTM;
						break;
					case FolderType.FolderType_AudioFolderL:
						visibles = downloadTrayCustomTM;
						break;
					case FolderType.FolderType_AudioFolderM:
						visibles = downloadTrayCustomTM;
						break;
					//受信トレイtyp
					case FolderType.FolderType_UserHome:
						visibles = inboxTM;
						break;
					//メールトレイ送信予定typ
					case FolderType.DictationEmail:
						visibles = outboxEmailFTPForwardedTM;
						break;
					//FTP送信予定typ
					case FolderType.DictationFTP:
						visibles = outboxEmailFTPForwardedTM;
						break;
					//すべて送信予定typ
					case FolderType.DictationOutBox:
						visibles = outboxEmailFTPForwardedTM;
						break;
					//転送済みアイテムtyp
					case FolderType.Forwarded:
						visibles = outboxEmailFTPForwardedTM;
						break;
					//完了トレイtyp
					case FolderType.Finished:
						visibles = finishedTM;
						break;
					//バックアップトレイtyp
					case FolderType.Backup:
						visibles = backupTM;
						break;
					//ごみ箱トレイtyp
					case FolderType.RecycleBox:
						visibles = recycleBoxTM;
						break;
					//ダウンロードトレイtypist
					case FolderType.Unknown:
						// In the Typist module, unknown folders are listed explicitly and get the
						// download tray layout, the same result the default branch would give.
						visibles = downloadTrayCustomTM;
						break;
					//参照文書トレイ(ファイル）typ
					case FolderType.FolderType_AdaptFile:
						visibles = outboxEmailFTPSentItemsTM;
						break;
					//参照文書トレイ（ファイル無し）typ
					case FolderType.FolderType_AdaptFileA:
						visibles = outboxEmailFTPSentItemsTM;
						break;
					//参照文書トレイ（互換性あり）typ
					case FolderType.FolderType_AdaptFileN:
						visibles = outboxEmailFTPSentItemsTM;
						break;
					//参照文書トレイ（音声あり/ファイル無し）typ
					case FolderType.FolderType_AdaptDictationA:
						visibles = documentTM;
						break;
					//参照文書トレイ（音声あり）typ
					case FolderType.FolderType_AdaptDictationN:
						visibles = documentTM;
						break;
					//送信済みアイテムtyp
					case FolderType.SentItem:
						visibles = outboxEmailFTPSentItemsTM;
						break;
					//音声認識Queuetyp
					case FolderType.SpeechRecognition:
						visibles = speechRecognitionTM;
						break;
					//音声認識受付済みボックスtyp
					case FolderType.SpeechRecognitionQueue:
						visibles = speechRecognitionQueueTM;
						break;
					//音声認識送信済みボックスtyp
					case FolderType.SpeechRecognitionFinished:
						visibles = speechRecognitionFinishedTM;
						break;
					//ディクテーション判型書類参照機能
					case FolderType.FolderType_AdaptDictation:
						visibles = adaptationTM;
						break;
					//ディクテーション判型書類参照機能送信予定トレイ
					case FolderType.Adaptation:
						visibles = adaptationWaitingListTM;
						break;
					//ディクテーション判型書類参照機能送信済みトレイ
					case FolderType.AdaptationForwarded:
						visibles = adaptationFwdTM;
						break;
					// Any other folder type, including those named only in the Dictation switch,
					// gets the Typist download tray layout.
					default:
						visibles = downloadTrayCustomTM;
						break;
				}
			}
			return visibles;
		}

		/// <summary>
		/// アイテムタイプからインスペクタの項目テーブルを取得する
		/// </summary>
		public static DSSDataGridView.CotegoryType[] GetPropertyTable(DSSDataGridView.ItemType type)
		{
			// Null for modules other than Dictation and Typist. Entries combine a CotegoryType bit
			// with an order in the low byte, as described on CotegoryType.
			CotegoryType[] categories = null;

			ModuleType moduleType = UtilDataManager.GetInstance().ModuleType;
			if (moduleType == ModuleType.Dictation)
			{
				switch (type)
				{
					case ItemType.Dictation:
						categories = DictationPropertyDM;
						break;
					case ItemType.Document:
						categories = DocumentPropertyDM;
						break;
					default: break;
				}
			}
			else if (moduleType == ModuleType.Typist)
			{
				switch (type)
				{
					case ItemType.Dictation:
						categories = DictationPropertyTM;
						break;
					case ItemType.Document:
						categories = DocumentPropertyTM;
						break;
					default: break;
				}
			}
			return categories;
		}

		//--------------------------
		//リストのコントロール関係
		//--------------------------

		/// <summary>
		/// コンテキストメニューの生成
		/// </summary>
		private void InitContextMenu()
		{
			// Both menus start empty. headerContextMenu_Opening expects items to have been added
			// in column order before the menu is opened.
			this.headerContextMenu = new ContextMenuStrip();
			this.headerContextMenu.Name = "columnHeader";
			this.headerContextMenu.Size = new Size(153, 26);
			this.cellContextMenu = new ContextMenuStrip();
			this.cellContextMenu.Name = "cellContextMenu";
			this.cellContextMenu.Size = new Size(153, 26);
		}

		/// <summary>
		/// リストビューの表示項目を新規作成する
		/// </summary>
		/// <param name="headers">列ごとのヘッダ文字列</param>
		public void InitListView(string[] headers, bool isFirstInitialize = false)
		{
			//・ビューの設定を行う
			this.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
			// These view settings are applied even when the method returns early below.
			this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
			this.CellBorderStyle = DataGridViewCellBorderStyle.Single;

			this.ContextMenuStrip = cellContextMenu;

			// Grids without an inline edit table stop here, so header heights and column order are
			// not set up for them.
			if (this.EnableInlineEditTable == null)
			{
				return;
			}
			UsrOtherSettings settings = null;

			settings = UtilDataManager.GetInstance().UserOtherSettings;

			// Stays null when there are no saved list settings. Column ordering is then skipped
			// below.
			var orders = this.GetListViewItems();

			ModuleType moduleType = UtilDataManager.GetInstance().ModuleType;
			// Any failure while sizing headers or ordering columns is swallowed, so a bad setting
			// cannot stop the grid from being created.
			try//初期化はエラー起こしたらダメ
			{
				List<int> visibleTable = new List<int>();
				var visible = GetVisibleTable(this.Folder.FolderType);
				sizing = true;

				// Header height follows the regular font's line height. An extra filter row is
				// allowed for when the user's saved filter setting is 1.
				double fontHeight = (double)FontSet.GetFont(FontStyle.Regular).GetHeight();

				bool filterOn = false;
				if (settings.uiFilter == 1)
				{
					filterOn = true;
				}
				SetHeaderColumnHeight(filterOn, (float)fontHeight);

				sizing = false;

				// SetColumnsOrder receives the list created above, with no entries added to it.
				if (orders != null)
				{
					// 順位決定初期化
					SetColumnsOrder(visibleTable);
				}
			}
			catch (Exception)
			{
			}

//段の色の初期化
			this.RestoreDictationColor();
		}




		/// <summary>
		/// 列の表示・非表示によるサイズ変更
		/// </summary>
		public void VisibleColumn()
		{
			// Rebuilding through GetListViewItems applies each column's saved enabled flag, which
			// headerContextMenu_ItemClicked has just toggled.
			GetListViewItems();
		}

		/// <summary>
		/// フォントサイズの変化に合わせて列幅を更新する
		/// </summary>
		public void UpdateColumnsWidth()
		{
			// Scale is the grid's font height over the FontSet font height. A 16-pixel FontSet
			// font with a 20-pixel grid font passes 1.25 on. Equal sizes or a non-positive size
			// return early, which also prevents a division by zero.
			Font currentFont = FontSet.GetFont(FontStyle.Regular);
			Font font = GetFont(FontStyle.Regular);
			if (currentFont.Size == font.Size)
			{
				return;
			}
			if (currentFont.Size <= 0f || font.Size <= 0f)
			{
				return;
			}
			double currentHeight = currentFont.GetHeight();
			double scale = font.GetHeight() / currentHeight;
			UtilDataManager.GetInstance().UpdateColumnsWidth(scale);
		}

		/// <summary>
		/// 並び順の取得
		/// </summary>
		private uint GetOrder(uint order, ColumnType type)
		{
			// Returns the order unchanged for every column type.
			return order;
		}

		/// <summary>
		/// オプションアイテムのラベルを列に設定する
		/// </summary>
		public void SetOptionItemLabelToColumn()
		{
			// cfgWfWorktype stays null in this method, so the label loop below never runs and each
			// option column gets its caption from resourceID.
			CfgWfWorktype cfgWfWorktype = null;
			foreach (DataGridViewColumn column in this.Columns)
			{
				ColumnType columnType = (ColumnType)GetColumnType(column.Index);
				int offset = (int)columnType - (int)ColumnType.OptionItem1;
				// Only the ten option item columns are handled. For OptionItem3 the offset is 2
				// and the item number 3.
				if (offset < 0 || offset > 9)
				{
					continue;
				}

				uint itemNumber = (uint)columnType - (uint)ColumnType.OptionItem1 + 1;
				// resourceID is indexed by ColumnType here, so its entries must stay in ColumnType
				// order.
				string label = Glossary.GetString(resourceID[(int)columnType]);
				if (cfgWfWorktype != null)
				{
					foreach (CfgWfWorktypeLabel itemLabel in cfgWfWorktype.arrOptionItemLabelList)
					{
						if (itemLabel.uiNumber == itemNumber)
						{
							label = itemLabel.strDisplayName;
							break;
						}
					}
				}

				// The column is renamed only when ReplaceColumnHeaderText accepts the new label,
				// so a refused label leaves the old name, tooltip and header.
				if (column.Name != label && ReplaceColumnHeaderText((int)columnType, label))
				{
					column.Name = label;
					column.ToolTipText = label;
					// The header text becomes blanks six characters longer than the label; the
					// label itself is kept in Name and ToolTipText. An eight-character label gives
					// fourteen spaces.
					column.HeaderText = new string(' ', label.Length + 6);
				}
			}
		}

		/// <summary>
		/// オプションアイテムのラベルをコンテキストメニューに設定する
		/// </summary>
		public void SetOptionItemLabelToContextMenu()
		{
		}

		/// <summary>
		/// 列名取得
		/// </summary>
		public static string GetColumnName(int iResourceID)
		{
			// A thin wrapper over Glossary.GetString.
			string columnName = Glossary.GetString(iResourceID);
			return columnName;
		}

		/// <summary>
		/// 並びの反映
		/// </summary>
		public void OrderColumn()
		{
			// The ordering flag is true only during this rebuild, so code that watches it can tell
			// a programmatic reorder from a user one.
			ordering = true;
			GetListViewItems();
			ordering = false;
		}

		/// <summary>
		/// 優先度が変わったかどうか
		/// </summary>
		/// <param name="row"></param>
		/// <param name="status"></param>
		/// <returns></returns>
		public bool PriorityChanged(DSSDataGridViewRow row, DssPriorityStatus status)
		{
			// Compares only the stored priority, so callers can skip restyling a row whose
			// priority did not change.
			if (row.Priority == status)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// プロセスステータス組み合わせが変わったかどうか
		/// </summary>
		/// <param name="row"></param>
		/// <param name="process"></param>
		/// <param name="status"></param>
		/// <returns></returns>
		public bool ProcessStatusChanged(DSSDataGridViewRow row, DictationProcess process, DictationStatus status)
		{
			// True when either half of the process/status pair differs.
			if (row.Process != process)
			{
				return true;
			}
			else if (row.Status != status)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// ID取得
		/// </summary>
		/// <returns></returns>
		public static int GetResourceID(int index)
		{
			// An index at or past the end returns 0 instead of throwing.
			if (resourceID.Length <= index)
			{
				return 0;
			}
			return resourceID[index];
		}

		/// <summary>
		/// 列名取得
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public static string GetColumnKey(int index)
		{
			// An index at or past the end returns an empty key.
			if (ColumnKey.Length <= index)
			{
				return "";
			}
			return ColumnKey[index];
		}

		/// <summary>
		/// 作業表示内容を再構成する
		/// </summary>
		public void AddItems(bool force)
		{
			// Same as AddItems(force, false).
			AddItems(force, false);
		}

		public void DataRefresh(bool isGuiOnly = false)
		{
			// The previous cursor is restored in finally, so the wait cursor goes away even if
			// clearing or refilling throws.
			Cursor previousCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// The current row is remembered before Clear removes the rows.
				MemoryCurrentRow();

				//全件クリア
				Clear();

				// A GUI-only refresh also drops every column and rebuilds the view layout before
				// the rows are added back.
				if (isGuiOnly == true)
				{
					this.Columns.Clear();
					InitListView(null, false);
				}

				//アイテムの作成
				AddItems(true);

				// Raised after the refill, so listeners see the rebuilt selection.
				RaiseSelectionChangedEvent();
			}
			finally
			{
				Cursor.Current = previousCursor;
			}
		}

		/// <summary>
		/// フォルダ更新中にESCキーでキャンセルできるように
		/// </summary>
		/// <returns>
		/// ESCキーが押されていればtrue
		/// </returns>
		private bool fileOperation_RefreshFolderProcessCanceler()
		{
			// GetAsyncKeyState sets bit 15 (0x8000 = 32768) while the key is down, and 27 is the
			// Win32 virtual key code for ESC. The folder refresh is cancelled only while ESC is
			// actually held.
			if ((GetAsyncKeyState(27) & 32768) != 0)	// 27 = ESC
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 音声フォーマット文字列 for DRA
		/// </summary>
		public static string GetAudioFormat_ForDRA()
		{
			// Shows dashes in place of the bit rate and sample rate, followed by the cKBPS and
			// cKHZ unit strings.
			return string.Format("{0} {1}, {2} {3}", "-", cKBPS, "-", cKHZ);
		}

		private bool IsExistAddition(ref List<FilterList> lists, string value)
		{
			// True when any non-null entry's Addition, read as a string, equals value. The list is
			// only read, even though it is passed by ref.
			for (int i = 0; i < lists.Count; ++i)
			{
				FilterList list = lists[i];
				if (list != null)
				{
					if ((string)list.Addition == value)
					{
						return true;
					}
				}
			}
			return false;
		}

		protected DSSDataGridViewRow GetRow(int x, int y)
		{
			// Casts the base hit-test result to this grid's row type.
			return (DSSDataGridViewRow)base.GetRow(x, y);
		}

		private DataGridViewColumn GetColumn(int x, int y)
		{
			// Null unless the point lies on a body cell. Headers and empty space give no column.
			DataGridView.HitTestInfo hit = HitTest(x, y);

			if (hit == null)
			{
				return null;
			}

			if (hit.Type != DataGridViewHitTestType.Cell)
			{
				return null;
			}

			return this.Columns[hit.ColumnIndex];
		}

		protected void UpdateTagItem(DataGridViewCell cell, object value)
		{
			// Objects are compared by reference, so a newly boxed number equal to the old one
			// still counts as a change and repaints the cell. Only that cell's rectangle is
			// invalidated.
			if (cell.Tag != value)
			{
				cell.Tag = value;
				Rectangle rect = this.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true);
				this.Invalidate(rect, true);
			}
		}

		/// <summary>
		/// オプションアイテムのラベル文字列を作成
		/// </summary>
		private string GetItemLabelString(ColumnType columnType, CfgWfWorktype cfgWfWorktype)
		{
			// With no worktype configuration the label is empty. Otherwise the label whose
			// uiNumber equals the option number is used, for example OptionItem1 → 1, and no match
			// gives an empty string.
			if (cfgWfWorktype == null)
			{
				return string.Empty;
			}

			string itemLabelString = string.Empty;
			uint itemNumber = (uint)columnType - (uint)ColumnType.OptionItem1 + 1;
			foreach (CfgWfWorktypeLabel itemLabel in cfgWfWorktype.arrOptionItemLabelList)
			{
				if (itemNumber == itemLabel.uiNumber)
				{
					itemLabelString = itemLabel.strDisplayName;
					break;
				}
			}

			return itemLabelString;
		}

		/// <summary>
		/// ヘッダ部コンテキストメニューを開く時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void headerContextMenu_Opening(object sender, CancelEventArgs e)
		{
			// Menu items are matched to columns by position. k counts only the non-zero visible
			// entries that are not skipped, so the menu's items must be built in the same order.
			// Any failure, such as too few items, is logged, and the menu still opens.
			try
			{
				var settings = GetListViewItems();
				if (settings == null)
				{
					return;
				}

				var visible = GetVisibleTable(this.Folder.FolderType);

				//表示項目の判定
				for (int i = 0, k = 0; i < ColumnKeyLength; ++i)
				{
					// Any non-zero entry is offered, including DefaultNonVisible ones, because
					// even the bare flag combinations without an order are non-zero.
					if (visible[i] != 0)
					{
						//先頭列はタイピスト以外で、ネットワークフォルダかダウンロードトレイの場合のみ対象
						if (i == 0 && (UtilDataManager.GetInstance().ModuleType == ModuleType.Typist
							|| !(this.Folder.IsNetworkFolder ||
								this.Folder.FolderType == FolderType.FolderType_AudioFolder ||
								this.Folder.FolderType == FolderType.FolderType_AudioFolderE ||
								this.Folder.FolderType == FolderType.FolderType_AudioFolderF ||
								this.Folder.FolderType == FolderType.FolderType_AudioFolderG ||
								this.Folder.FolderType == FolderType.FolderType_AudioFolderH ||
								this.Folder.FolderType == FolderType.FolderType_AudioFolderI ||
								this.Folder.FolderType == FolderType.FolderType_AudioFolderJ ||
								this.Folder.FolderType == FolderType.FolderType_AudioFolderK ||
								this.Folder.FolderType == FolderType.FolderType_AudioFolderM ||
								this.Folder.FolderType == FolderType.FolderType_AudioFolderL
									)))
						{
							// Column 0 gets a menu item only in the Dictation module and only for
							// network folders or download trays. In all other cases it takes no
							// menu slot.
							continue;
						}
						ToolStripMenuItem mi = this.headerContextMenu.Items[k++] as ToolStripMenuItem;
						//先頭列は常にチェック済みで変更不可
						if (i == 0)
						{
							// The first column's item is always shown checked and disabled, so the
							// user cannot hide it from here.
							mi.Checked = true;
							mi.Enabled = false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log.Output(Log.LogType.Error, "DSSDataGridView", "headerContextMenu_Opening", "例外が発生した", ex);
			}
			e.Cancel = false;
		}


		/// <summary>
		/// ドラッグアンドドロップ完了時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DSSDataGridView_DragDrop(object sender, DragEventArgs e)
		{
			// 情報パネルの場合変更なし
			if (paneType == PaneType.Information)
			{
				// Drops are refused here while DataLossPrevention is on, the same rule
				// EditItem_EnableCheck applies.
				return;
			}

			//シャットダウンも同じくやってるから動かないようにしている
			if (DataLossPrevention.Enables == true)
			{
				return;
			}

			//送信予定トレイと参照文書トレイでは、ディクテーションか文書のドロップのみ受け付ける
			FolderType type = this.Folder.FolderType;
			// Outbox and adaptation file folders accept only data carrying the dictation or
			// document format. A plain file drop from Explorer is refused in these folders.
			if (type == FolderType.DictationEmail ||
				type == FolderType.DictationFTP ||
				type == FolderType.DictationOutBox ||
				type == FolderType.FolderType_AdaptFileN ||
				type == FolderType.FolderType_AdaptFile ||
				type == FolderType.FolderType_AdaptFileA)
			{
				if (e.Data.GetDataPresent(cDICTATION_TYPE) == false &&
					e.Data.GetDataPresent(cDOCUMENT_TYPE) == false)
				{
					return;
				}
			}

			FileOperation fileOperation = AppCoreModule.GetFileOperation();

			if (fileOperation == null)
			{
				Log.Output(Log.LogType.Info, "DSSDataGridView", "DSSDataGridView_DragDrop", "FileOperationオブジェクトがない");
				return;
			}


			// Every accepted drop must carry file paths. Data that also carries the dictation
			// format is dropped here, so in outbox folders only document drops go on.
			if (e.Data.GetDataPresent(DataFormats.FileDrop) == false)
			{
				return;
			}
			if (e.Data.GetDataPresent(cDICTATION_TYPE) == true)
			{
				return;
			}
			object values = null;
			if (e.Data.GetDataPresent(cDOCUMENT_TYPE))
			{
				// A document drop must carry exactly one path, because only one file can be
				// attached to a dictation.
				values = e.Data.GetData(DataFormats.FileDrop);

				if (values == null)
				{
					return;
				}

				//添付ファイルは1個のみ
				if (((string[])values).Length > 1)
				{
					return;
				}
			}
			else if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				values = e.Data.GetData(DataFormats.FileDrop);

				if (values == null)
				{
					return;
				}
			}

			CommandSpecification spec;

			if (e.Data.GetDataPresent(cDOCUMENT_TYPE))
			{
				// Drop coordinates come in screen space and must be turned into client coordinates
				// before hit-testing rows.
				Point p = new Point(e.X, e.Y);
				p = this.PointToClient(p);
				DSSDataGridViewRow row = this.GetRow(p.X, p.Y);
				if (row != null)
				{
					DictationReference dictation = row.WorkItem as DictationReference;
					if (dictation != null)
					{
						// Only a dictation row under the pointer receives the document. Drops on
						// empty space or on non-dictation rows do nothing, and the document path
						// ends there.
						fileOperation.AssociateDocument(((string[])values)[0], this.Folder, dictation, out spec);
					}
				}

				// 文書タイプはここで終了。
				return;
			}
			else
			{
				// Plain file drops copy or move every dropped path into the current folder.
				List<string> fileList = new List<string>();

				foreach (string element in ((string[])values))
				{
					fileList.Add(element);
				}

				CopyEffect moveOrCopy = CopyEffect.EFFECT_COPY;


				// The effect is the one DragOver chose. Anything other than Copy or Move, such as
				// None or Link, cancels the drop.
				if (e.Effect == DragDropEffects.Copy)
				{
					moveOrCopy = CopyEffect.EFFECT_COPY;
				}
				else if (e.Effect == DragDropEffects.Move)
				{
					moveOrCopy = CopyEffect.EFFECT_MOVE;
				}
				else
				{
					return;
				}
				fileOperation.FileDrop(this.Folder, fileList, moveOrCopy, out spec);
			}
		}

		/// <summary>
		/// マウスボタン押下時、ドラッグ開始地点を記録する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DSSDataGridView_MouseDown(object sender, MouseEventArgs e)
		{
			// Every button press records the start point and arms a drag. MouseMove still only
			// acts while the left button is held.
			dragPoint.X = e.X;
			dragPoint.Y = e.Y;
			drag = true;

			if (e.Button != MouseButtons.Right)
			{
				return;
			}
			// Ctrl or Shift right-clicks keep the current cell, so a multi-row selection being
			// extended is not collapsed.
			if ((ModifierKeys & Keys.Control) == Keys.Control ||
					(ModifierKeys & Keys.Shift) == Keys.Shift)
			{
				return;
			}
			if (this.ColumnCount == 0)
			{
				return;
			}
			DataGridView.HitTestInfo hit = HitTest(e.X, e.Y);
			//コンテキストメニューを出す&そこのアイテムをアクティブにする
			if (hit == null || hit.Type != DataGridViewHitTestType.Cell)
			{
				return;
			}
			// Columns[0].DataGridView is this grid, so this is the clicked cell of this grid.
			DataGridViewCell cell = this.Columns[0].DataGridView[hit.ColumnIndex, hit.RowIndex];
			// An open edit is cancelled before the current cell moves, so a right-click never
			// commits half-typed text.
			if (this.Columns[0].DataGridView.CurrentCell != null && this.Columns[0].DataGridView.CurrentCell.IsInEditMode)
			{
				this.Columns[0].DataGridView.CancelEdit();
				this.Columns[0].DataGridView.EndEdit();
			}
			// The right-clicked cell becomes current, so the context menu and EditItem_EnableCheck
			// act on the item under the pointer.
			this.Columns[0].DataGridView.CurrentCell = cell;
		}

		protected void DSSDataGriddView_SelectionChanged(object sender, EventArgs e)
		{
			// Marks the cached selection count stale before forwarding the event, so listeners
			// reading SelectedWorkItemCount see the new count.
			this.needUpdateWorkItemsCount = true;
			if (selectionChangedEvent != null)
			{
				selectionChangedEvent(this, e);
			}
		}

		/// <summary>
		/// ドラッグアンドドロップ制限
		/// 作業情報パネルは拒否するように
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DSSDataGridView_DragOver(object sender, DragEventArgs e)
		{
			// Starts as None, so every early return below leaves the cursor showing that the drop
			// is refused.
			e.Effect = DragDropEffects.None;

			// 情報パネルの場合変更なし
			if (paneType == PaneType.Information)
			{
				return;
			}

			//送信予定トレイと参照文書トレイでは、ディクテーションか文書のみ
			FolderType type = this.Folder.FolderType;
			// Same rules as DragDrop, checked in the same order, so the cursor only allows what
			// the drop would actually do.
			if (type == FolderType.DictationEmail ||
				type == FolderType.DictationFTP ||
				type == FolderType.DictationOutBox ||
				type == FolderType.FolderType_AdaptFileN ||
				type == FolderType.FolderType_AdaptFile ||
				type == FolderType.FolderType_AdaptFileA)
			{
				if (e.Data.GetDataPresent(cDICTATION_TYPE) == false &&
					e.Data.GetDataPresent(cDOCUMENT_TYPE) == false)
				{
					return;
				}
			}

			FileOperation fileOperation = AppCoreModule.GetFileOperation();

			if (fileOperation == null ||
				e.Data.GetDataPresent(DataFormats.FileDrop) == false ||
				e.Data.GetDataPresent(cDICTATION_TYPE) == true)
			{
				return;
			}

			object values = null;
			// A document drag with more than one path is refused, matching the single-attachment
			// rule in DragDrop.
			if (e.Data.GetDataPresent(cDOCUMENT_TYPE))
			{
				values = e.Data.GetData(DataFormats.FileDrop);

				if (values == null ||
					((string[])values).Length > 1)
				{
					return;
				}
			}
			else if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				values = e.Data.GetData(DataFormats.FileDrop);
				if (values == null)
				{
					return;
				}
			}
			if (e.Data.GetDataPresent(cDOCUMENT_TYPE) == true)
			{
				// Document drags always copy, and the cell under the pointer becomes current to
				// show which dictation would get the document.
				e.Effect = DragDropEffects.Copy;
				Point p = new Point(e.X, e.Y);
				p = this.PointToClient(p);
				DSSDataGridViewRow row = this.GetRow(p.X, p.Y);
				DataGridViewColumn column = this.GetColumn(p.X, p.Y);
				if (row != null && row.WorkItem != null && column != null)
				{
					column.DataGridView.CurrentCell = row.Cells[column.Index];
				}
				return;
			}
			// Copy is preferred whenever the source allows it. Otherwise Move if allowed, and if
			// neither is allowed the masked result is None.
			e.Effect = ((e.AllowedEffect & DragDropEffects.Copy) != 0) ? DragDropEffects.Copy : (e.AllowedEffect & DragDropEffects.Move);
		}





		/// <summary>
		/// ヘッダ部のコンテキストメニューをクリックしたとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void headerContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// The clicked item's Tag must hold the column index as a boxed int.
			ToolStripMenuItem item = e.ClickedItem as ToolStripMenuItem;

			if (item == null)
			{
				return;
			}
			var visible = GetVisibleTable(this.Folder.FolderType);
			int index = (int)item.Tag;
			if (index < 0 || index >= ColumnKeyLength)
			{
				return;
			}
			//表示不可能な列は対象外
			if ((visible[index] & VisibleType.DisableNonVisible) != 0)
			{
				// Columns flagged DisableNonVisible in this folder's table are not toggled.
				return;
			}
			// The click turns the column's setting over and the item's check follows it;
			// VisibleColumn then shows or hides the column as the setting says.
			UsrWcMainWindowListItem setting = GetMatchListItem(GetListViewItems(), ColumnKey[index]);
			// A column with no saved setting entry is left unchanged.
			if (setting == null)
			{
				return;
			}
			// Any value other than 1 turns into 1. A setting of 0 becomes 1 and checked, 1 becomes
			// 0 and unchecked, and 2 becomes 1.
			setting.uiEnabled = (setting.uiEnabled == 1) ? 0u : 1u;
			item.Checked = (setting.uiEnabled == 1);
			this.VisibleColumn();
			this.CallListChangeEvent(ListChange.Visible);
		}

		/// <summary>
		/// プロフィールを取得する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Profile_Click(object sender, EventArgs e)
		{
			// Only casts the sender and does nothing else.
			ToolStripDropDownItem item = (ToolStripDropDownItem)sender;

		}

		/// <summary>
		/// すべてのグリッドの編集可否を設定する。
		/// </summary>
		public void SetAllColumnReadOnly(bool readOnly)
		{
			// true makes every column read-only in one pass.
			if (readOnly)
			{
				foreach (DataGridViewColumn column in this.Columns)
				{
					this.SetColumnsReadOnly(column.Index, readOnly);
				}
			}
			else
			{
				// false makes only cells in columns the edit table marks editable writable. Cells
				// in other columns keep whatever state they had.
				foreach (DataGridViewRow dataRow in Rows)
				{
					bool[] enableInlineEditTable = EnableInlineEditTable;
					if (enableInlineEditTable == null)
					{
						// Without an edit table the method returns before readOnlyFrag is updated,
						// so the flag keeps its old value.
						return;
					}

					DSSDataGridViewRow row = dataRow as DSSDataGridViewRow;
					if (row != null)
					{
						// The option items are read once per row, so every option column of that
						// row is checked against the same array.
						DictationReference dictation = row.WorkItem as DictationReference;
						DssOptionItem[] option = null;
						if (dictation != null && dictation.OptionItemData != null)
						{
							option = dictation.OptionItemData.ToArray();
						}

						foreach (DataGridViewColumn column in this.Columns)
						{
							ColumnType type = (ColumnType)GetColumnType(column.Index);
							//指定の列のみ編集可否を設定
							if (enableInlineEditTable[(int)type] == true)
							{
								this.SetCellsReadOnly(dataRow.Index, column.Index, readOnly);
							}

							//ディクテーションの列なら、設定されていないオプションアイテムは編集不可
							if (dictation != null)
							{
								// An option column whose option has no label is forced read-only
								// again, even if the edit table allows it.
								if (OptionItemEnableInlineEdit(type, option) == false)
								{
									this.SetCellsReadOnly(dataRow.Index, column.Index, true);
								}
							}
						}
					}
				}
			}
			// Stored only after every row was processed.
			this.readOnlyFrag = readOnly;
		}

		/// <summary>
		/// 送信先テキストからメールの名称が入っているリストを取得する。
		/// </summary>
		/// <returns></returns>
		private bool GetMailNameForDestination(string destinationString, out List<string> nameList)
		{
			// nameList is never null. Empty or null input returns false with an empty list, and
			// any exception while parsing also returns false.
			nameList = new List<string>();
			if (string.IsNullOrEmpty(destinationString) == true)
			{
				return false;
			}

			string destination = destinationString;
			bool result = true;
			try
			{
				//テキストの最後から切り取ります。
				string addressString = Glossary.GetString(1510) + ":";
				// Parsing runs from the end of the text. The tail after the LastIndexOf match of
				// the label string for 1510 plus ":" is split first, then the tail after the CC
				// label, then the tail after the BCC label.
				int counter = destination.LastIndexOf(addressString);
				if (counter != -1)
				{
					//宛先を取得
					string addressList = destination.Substring(counter
																+ addressString.Length);
					// The text is cut two characters before the label, which removes the
					// two-character separator before it, so the CC and BCC searches only see text
					// to its left.
					destination = destination.Substring(0, counter - 2);

					//区切りで分けて宛先リストに入れる
					do
					{
						// Splits from the right on ", ", so names within a group are added
						// last-first. A tail "a, b" adds b, then a.
						counter = addressList.LastIndexOf(", ");
						if (counter == -1)
						{
							nameList.Add(addressList);
						}
						else
						{
							nameList.Add(addressList.Substring(counter + ", ".Length));
							addressList = addressList.Substring(0, counter);
						}
					} while (counter != -1);
				}

				// CCを取得
				string ccString = Glossary.GetString(1509) + ":";
				counter = destination.LastIndexOf(ccString);
				if (counter != -1)
				{
					//宛先を取得
					string addressList = destination.Substring(counter
																+ ccString.Length);
					destination = destination.Substring(0, counter - 2);

					//区切りで分けて宛先リストに入れる
					do
					{
						counter = addressList.LastIndexOf(", ");
						if (counter == -1)
						{
							nameList.Add(addressList);
						}
						else
						{
							nameList.Add(addressList.Substring(counter + ", ".Length));
							addressList = addressList.Substring(0, counter);
						}
					} while (counter != -1);
				}

				//BCCを取得
				string bccString = Glossary.GetString(1501) + ":";
				counter = destination.LastIndexOf(bccString);
				if (counter != -1)
				{
					//宛先を取得
					string addressList = destination.Substring(counter + bccString.Length);
					//区切りで分けて宛先リストに入れる
					do
					{
						counter = addressList.LastIndexOf(", ");
						if (counter == -1)
						{
							nameList.Add(addressList);
						}
						else
						{
							nameList.Add(addressList.Substring(counter + ", ".Length));
							addressList = addressList.Substring(0, counter);
						}
					} while (counter != -1);
				}
			}
			catch (Exception e)
			{
				// Any failure, for example a label found too near the start for the two-character
				// cut, is logged, and false is returned with the names gathered so far.
				Log.Output(Log.LogType.Error, "DSSDataGridView", "GetMailNameForDestination", "Exception occured.", e);
				result = false;
			}
			return result;

		}

		/// <summary>
		/// 送信先テキストからFTPプロファイル名のリストを取得する。
		/// </summary>
		/// <returns></returns>
		private bool GetFtpNameForDestination(string destinationString, out List<string> nameList)
		{
			nameList = new List<string>();
			if (string.IsNullOrEmpty(destinationString) == true)
			{
				return false;
			}

			string destination = destinationString;
			bool result = true;
			try
			{
				//区切りを取得
				int counter = -1;
				//区切りで分けて宛先リストに入れる
				do
				{
					// The whole text is a ", "-separated list, split from the right. "p1, p2, p3"
					// gives p3, p2, p1. A trailing ", " gives an empty first name.
					counter = destination.LastIndexOf(", ");
					if (counter == -1)
					{
						nameList.Add(destination);
					}
					else
					{
						nameList.Add(destination.Substring(counter + ", ".Length));
						destination = destination.Substring(0, counter);
					}
				} while (counter != -1);
			}

			catch (Exception e)
			{
				// Failures are logged and reported as false. nameList keeps the names found so
				// far.
				Log.Output(Log.LogType.Error, "DSSDataGridView", "GetFtpNameForDestination", "Exception occured.", e);
				result = false;
			}

			return result;
		}


		/// <summary>
		/// 指定されたカラムのオプションアイテムがない場合に編集不可
		/// </summary>
		private bool OptionItemEnableInlineEdit(ColumnType type, DssOptionItem[] options)
		{
			// Only the ten option columns can be refused. Every other column type returns true.
			bool isEnable = true;
			switch (type)
			{
				// Each option column is editable only when its 1-based option has a non-empty
				// label. An option whose Name is null counts as labelled, because null is not
				// string.Empty.
				case ColumnType.OptionItem1:
					if (GetOptionItemLabel(1, options) == string.Empty)
					{
						isEnable = false;
					}
					break;
				case ColumnType.OptionItem2:
					if (GetOptionItemLabel(2, options) == string.Empty)
					{
						isEnable = false;
					}
					break;
				case ColumnType.OptionItem3:
					if (GetOptionItemLabel(3, options) == string.Empty)
					{
						isEnable = false;
					}
					break;
				case ColumnType.OptionItem4:
					if (GetOptionItemLabel(4, options) == string.Empty)
					{
						isEnable = false;
					}
					break;
				case ColumnType.OptionItem5:
					if (GetOptionItemLabel(5, options) == string.Empty)
					{
						isEnable = false;
					}
					break;
				case ColumnType.OptionItem6:
					if (GetOptionItemLabel(6, options) == string.Empty)
					{
						isEnable = false;
					}
					break;
				case ColumnType.OptionItem7:
					if (GetOptionItemLabel(7, options) == string.Empty)
					{
						isEnable = false;
					}
					break;
				case ColumnType.OptionItem8:
					if (GetOptionItemLabel(8, options) == string.Empty)
					{
						isEnable = false;
					}
					break;
				case ColumnType.OptionItem9:
					if (GetOptionItemLabel(9, options) == string.Empty)
					{
						isEnable = false;
					}
					break;
				case ColumnType.OptionItem10:
					if (GetOptionItemLabel(10, options) == string.Empty)
					{
						isEnable = false;
					}
					break;
			}

			return isEnable;
		}

		public static string GetOptionItemLabel(int number, DssOptionItem[] optionItems)
		{
			// number is 1-based. A null array or one shorter than number gives an empty label, for
			// example number 10 with nine options.
			if (optionItems == null)
			{
				return string.Empty;
			}

			if (optionItems.Length < number)
			{
				return string.Empty;
			}

			return optionItems[number - 1].Name;
		}


		/// <summary>
		/// セルを直接編集できるかの確認
		/// </summary>
		/// <returns></returns>
		public bool EditItem_EnableCheck()
		{
			//シャットダウンも同じくやってるから動かないようにしている
			if (DataLossPrevention.Enables == true)
			{
				// Inline editing is blocked while DataLossPrevention is on, as drops are.
				return false;
			}
			//メニュー表示前にアクティブ化しているのでそこからの参照もあり
			Point pt = this.PointToClient(Control.MousePosition);

			// The mouse position only has to be over some row. The row actually edited is taken
			// from the current cell below, which a right-click in MouseDown has already moved
			// there.
			DSSDataGridViewRow row = GetRow(pt.X, pt.Y);

			DataGridViewColumn column = this.GetColumn(pt.X, pt.Y);

			//セル以外では反応しない
			if (row == null)
			{
				return false;
			}

			// Both current row and current cell must exist before editing can start.
			if (this.CurrentRow == null || this.CurrentCell == null)
			{
				//カレント行、カーソル位置が不正
				return false;
			}

			//コンテキスト起動位置はカレントセルを使う
			row = (DSSDataGridViewRow)this.CurrentRow;
			column = this.Columns[this.CurrentCell.ColumnIndex];

			// The grid takes the focus here, so the edit EditItem_Click starts receives
			// keystrokes.
			if (!this.Focused)
			{
				this.Focus();
			}

			//編集可能な列のみ
			if (this.EnableInlineEditTable[this.GetColumnType(column.Index)] == false)
			{
				// Refused unless the edit table marks the column's type as editable and the column
				// itself is not read-only.
				return false;
			}

			if (column.ReadOnly)
			{
				return false;
			}

//編集対象行の登録
			rowToBeEdit = row;
			// rowToBeEdit is where EditItem_Click picks the row up, so this check must run before
			// that click handler.
			return true;
		}

		public bool Restore_EnableCheck()
		{
			// True as soon as one selected item can be restored. FileOperation decides per item,
			// and an empty selection gives false.
			bool enableRestore = false;

			List<WorkItemProperties> items = this.SelectedWorkItems;
			foreach (WorkItemProperties item in items)
			{
				if (fileOperation.IsEnabledRestore(item) == true)
				{
					enableRestore = true;
					break;
				}
			}
			return enableRestore;
		}

		private void EditItem_Click(object sender, EventArgs e)
		{
			// Guards against the stored row's index having dropped out of range since the check
			// ran.
			if (rowToBeEdit.Index >= this.RowCount)
			{
				return;
			}

			// edittedItem records whether BeginEdit actually entered edit mode. false means the
			// cell's text is not all selected.
			rowToBeEdit.Selected = true;
			//編集モード開始
			edittedItem = BeginEdit(false);
		}

		/// <summary>
		/// マウスボタンを離したとき、ドラッグアンドドロップを終了する。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DSSDataGridView_MouseUp(object sender, MouseEventArgs e)
		{
			//左ボタン以外は対象外
			if (e.Button != MouseButtons.Left)
			{
				// Only releasing the left button disarms the drag.
				return;
			}
			drag = false;
		}

		/// <summary>
		/// ドラッグアンドドロップ処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DSSDataGridView_MouseMove(object sender, MouseEventArgs e)
		{
			//左ボタン以外は対象外
			if (e.Button != MouseButtons.Left)
			{
				// Drags start only with the left button held and only after MouseDown armed them.
				return;
			}

			//ドラッグ準備がされていない場合は処理を実行しない
			if (this.drag == false)
			{
				return;
			}

			//ドラッグ開始位置から範囲内ならドラッグには入らない
			if (e.X < dragPoint.X + cDRAG_RANGE
				&& e.X > dragPoint.X - cDRAG_RANGE
				&& e.Y < dragPoint.Y + cDRAG_RANGE
				&& e.Y > dragPoint.Y - cDRAG_RANGE)
			{
				// A square of ±5 pixels around the press is a dead zone. From (100,100), moving to
				// (104,103) does not start a drag, but (105,100) does, because the bounds are
				// exclusive.
				return;
			}

			// A press on a header or empty area cancels the drag, so dragging only starts from a
			// row.
			if (GetRow(this.dragPoint.X, this.dragPoint.Y) == null)
			{
				this.drag = false;
				return;
			}

			System.Collections.Specialized.StringCollection fileDropList = null;

			DSSDataObject dataObject = null;
			List<WorkItemProperties> items = this.SelectedWorkItems;

			// Every selected item's file path goes into one drop list. With no selection nothing
			// is dragged.
			if (items != null && items.Count > 0)
			{
				// Whatever the selected items are, the payload is named with the cADAPTLOG_TYPE
				// format, not the dictation or document format names.
				dataObject = new DSSDataObject(cADAPTLOG_TYPE);

				fileDropList = new System.Collections.Specialized.StringCollection();

				// The current Device travels with the payload for drop targets that read it.
				dataObject.Device = this.Device;
				foreach (WorkItemProperties item in items)
				{

					fileDropList.Add(item.FilePath);
				}
			}

			if (dataObject == null)
			{
				drag = false;
				return;
			}

			dataObject.SetFileDropList(fileDropList);

			// All effects are offered, and DoDragDrop does not return until the drop ends or is
			// cancelled, after which the drag is disarmed.
			DoDragDrop(dataObject, DragDropEffects.All);

			// 後始末。
			drag = false;
		}

		/// <summary>
		/// カレントセルを再設定する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DSSDataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			this.CurrentCell = this.CurrentCell;

		}

		/// <summary>
		/// Clickしたアイテムがセルの時のみ反応する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DSSDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			//ヘッダクリックは対象外
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
			{
				// Header clicks have a row or column index of −1 and are not forwarded.
				return;
			}

			// Indexes past the current rows or columns, possible if the grid changed during the
			// click, are not forwarded.
			if (this.RowCount <= e.RowIndex || this.Columns.Count <= e.ColumnIndex)
			{
				return;
			}

			// A click is forwarded only when a delegate was set through CellClickEvent.
			if (cellClickEvent != null)
			{
				cellClickEvent(this, e);
			}
		}
	}
}
