/*
 * Tracks what a transfer reports while it runs. TransferStatus keeps a status id, a dialog message
 * and icon, and a list of detail messages, and raises Apply whenever an Add overload records
 * something; Clear resets all of it. Adding SEND_FINISHED also forces the shared SendReceiveStatus
 * on TransferOperationExec to 100 percent. SendReceiveStatus turns processed and total counts into
 * an integer percentage. RoutingFolder and TransferErrorData hold routing and failed-file details.
 */
using System;
using System.Collections;

namespace DSS.TransferOperationLib
{
	/// <summary>
	/// TransferStatus の概要の説明です。
	/// </summary>
	public class TransferStatus
	{

		/// <summary>
		/// 状態変更情報有無
		/// </summary>
		private bool apply;


		/// <summary>
		/// 状態
		/// </summary>
		private TransferStatusId statusId;

		/// <summary>
		/// メッセージ
		/// </summary>
		private string dialogMessage;

		/// <summary>
		/// Changed only by the constructor, Clear and the DialogIcon setter; Stop leaves it as it
		/// is.
		/// </summary>
		private string dialogIcon;
		/// <summary>
		/// Status管理クラス
		/// </summary>
		/// <returns></returns>
		public TransferStatus()
		{
			this.statusId = TransferStatusId.SEND_INIT;
			this.apply = false;
			// The list is created once here and afterwards only cleared, so GetDetailMessage never
			// returns null.
			this.detailMessage = new System.Collections.ArrayList();
			this.dialogMessage = string.Empty;
			this.dialogIcon = string.Empty;

		}
		/// <summary>
		/// Status管理クラスのクリア
		/// </summary>
		public void Clear()
		{
			this.statusId = TransferStatusId.SEND_INIT;
			this.apply = false;
			this.detailMessage.Clear();

			this.dialogMessage = string.Empty;
			this.dialogIcon = string.Empty;

		}

		/// <summary>
		/// (エラー以外のいわゆるステータス情報の追加)
		/// </summary>
		public void Add(TransferStatusId status)
		{
			// Status-only update; the dialog message and details keep their earlier values.
			this.statusId = status;
			this.apply = true;
		}

		/// <summary>
		/// (エラーなど中上層だけに通達したい情報の追加)
		/// </summary>
		public void Add(string error)
		{
			this.dialogMessage = error;
			this.apply = true;
		}

		/// <summary>
		/// (エラーを含んだステータス情報の追加)
		/// </summary>
		public void Add(TransferStatusId status, string error, string errorDetail)
		{
			// Sets the shared progress to 100 first, so GetProgress then reports 100 until Clear
			// or an UpdateProgress recomputes it.
			if (status == TransferStatusId.SEND_FINISHED)
			{
				// 送信完了時は進捗を最大にする
				TransferOperationExec.sendReceiveStatusObject.UpdateMaxProgress();
			}

			this.statusId = status;
			// A null error or detail leaves the previous dialog message or details in place rather
			// than clearing them.
			if (error != null)
			{
				this.dialogMessage = error;
			}
			if (errorDetail != null)
			{
				this.AddDetailMessage(errorDetail);
			}
			this.apply = true;
		}

		/// <summary>
		/// 送受信の中止状態を通達する
		/// </summary>
		public void Stop()
		{
			// Resets only the status and dialog message; Apply, the icon and the detail list are
			// kept.
			this.statusId = TransferStatusId.SEND_INIT;
			this.dialogMessage = string.Empty;
		}

		/// <summary>
		/// 変更状態のセット・ゲッター
		/// 状態変更情報
		/// </summary>
		public bool Apply
		{
			get
			{
				return apply;
			}
			set
			{
				apply = value;
			}
		}
		public TransferStatusId StatusId
		{
			get
			{
				return statusId;
			}
			set
			{
				statusId = value;
			}
		}



		public string DialogMessage
		{
			get
			{
				// For example, "a\nb" becomes "a\r\nb". "a\r\nb" first becomes "a\r\r\nb" and is
				// then folded back to "a\r\nb", so existing Windows line ends are not doubled.
				if (dialogMessage == null) return dialogMessage;

				// 改行コードの変換
				return dialogMessage.Replace( "\n", "\r\n" ).Replace( "\r\r\n", "\r\n" );
			}
			set
			{
				dialogMessage = value;
			}
		}
		public string DialogIcon
		{
			get
			{
				return dialogIcon;
			}
			set
			{
				dialogIcon = value;
			}
		}

		private System.Collections.ArrayList detailMessage;

		public System.Collections.ArrayList GetDetailMessage()
		{
			// Returns the live list, not a copy, so changes made by the caller alter this status.
			return this.detailMessage;
		}

		public string GetDetailMessageString()
		{
			string errorDetail = string.Empty;
			// Joins with a bare \n even though each stored message already uses \r\n inside. An
			// empty first message leaves errorDetail empty, so the next one is added without a
			// separator.
			foreach (string message in this.detailMessage)
			{
				if (errorDetail != string.Empty)
				{
					errorDetail += ("\n" + message);
				}
				else
				{
					errorDetail = message;
				}
			}
			return errorDetail;
		}

		//エラーメッセージのセット
		public void AddDetailMessage(string message)
		{
			// A null message is ignored; any other gets the same line-end normalization as
			// DialogMessage.
			if (message == null) return;

			// 改行コードの変換
			string messageBuff = message.Replace("\n", "\r\n").Replace( "\r\r\n", "\r\n" );
			this.detailMessage.Add(messageBuff);
		}
	}

	/// <summary>
	/// SendReceiveStatus の概要の説明です。
	/// </summary>
	public class SendReceiveStatus
	{
		private int total;
		private int procesing;
		private int progress;

		#region 初期設定
		/// <summary>
		/// 送受信状況管理クラス
		/// </summary>
		public SendReceiveStatus()
		{
			this.total = 0;
			this.procesing = 0;
			this.progress = 0;
		}
		#endregion
		#region 正常系

		/// <summary>
		/// 送受信状況をタスク開始時に初期化する
		/// </summary>
		public void Clear()
		{
			this.total = 0;
			this.procesing = 0;
			this.progress = 0;
		}

		/// <summary>
		/// 送信音声ファイルを足しあげる
		/// </summary>
		public void Increment()
		{
			this.procesing = this.procesing + 1;

			// 処理ファイル件数を再計算
			UpdateProgress();
		}

		public int Total
		{
			set { this.total = value; }
			get { return this.total; }
		}

		public int Processing
		{
			set { this.procesing = value; }
			get { return this.procesing; }
		}

		/// <summary>
		/// 送受信状態(100%)を返す
		/// 途中で呼び出すと、直近のUpProgress結果が返される
		/// </summary>
		/// <returns></returns>
		public int GetProgress()
		{
			// Recomputes only while below 100, so after UpdateMaxProgress the value stays 100, and
			// a ratio above 100 is clamped. For example, 1 of 3 gives 33 by integer division, and
			// 4 of 3 gives 133, which is returned as 100.
			if (this.progress < 100)
			{
				if (this.total != 0)
				{
					this.progress = ((this.procesing * 100) / this.total);
				}
				else
				{
					this.progress = 0;
				}
			}

			// 100を超える場合は、100を返す
			if ( 100 < this.progress )
				this.progress = 100;

			return this.progress;
		}

		/// <summary>
		/// 処理ファイル件数を再計算
		/// Increment()の後、行うこと
		/// GetProgress()では行われなくともよい
		/// </summary>
		public void UpdateProgress()
		{
			// Unlike GetProgress, this always recomputes, so calling it after UpdateMaxProgress
			// can lower the value again. A total of 0 gives 0 instead of dividing by zero.
			if (this.total != 0)
			{
				this.progress = ((this.procesing * 100) / this.total);
			}
			else
			{
				this.progress = 0;
			}
		}
		public void UpdateMaxProgress()
		{
				this.progress = 100;
		}
		#endregion

	}

	/// <summary>
	/// 送付先のルーティングフォルダー
	/// </summary>
	public class RoutingFolder
	{
		/// <summary>
		/// フォルダ・パス
		/// </summary>
		private string folderPath  = string.Empty;
		public string Path
		{
			get
			{
				return this.folderPath;
			}
			set
			{
				// A null value is stored as an empty string, so Path never returns null.
				this.folderPath = ( value != null ) ? value : string.Empty;
			}
		}

		/// <summary>
		/// 暗号化
		/// </summary>
		private bool encryption ;
		public bool Encryption
		{
			get
			{
				return this.encryption;
			}
			set
			{
				this.encryption = value;
			}
		}

		/// <summary>
		/// 暗号化パスワード
		/// </summary>
		private string password = string.Empty;
		public string Password
		{
			get
			{
				return this.password;
			}
			set
			{
				// Same null-to-empty rule as Path, so Password never returns null.
				this.password = ( value != null ) ? value : string.Empty;
			}
		}
	}

	/// <summary>
	/// メール添付ファイル暗号化復号エラータスクタイプ
	/// </summary>
	class TransferErrorData
	{
		private EnumDSSTransfer _errorType;
		/// <summary>
		/// エラータイプ
		/// </summary>
		public EnumDSSTransfer ErrorType
		{
			get{return this._errorType;}
			set{this._errorType=value;}
		}

		private string _filename = string.Empty;
		/// <summary>
		/// ファイル名
		/// </summary>
		public string Filename
		{
			get{return this._filename;}
			set{this._filename=value;}
		}

		/// <summary>
		/// メール添付ファイル暗号化復号エラータスク作成
		/// </summary>
		/// <param name="err">エラータイプ</param>
		/// <param name="filename">ファイル名</param>
		public TransferErrorData(EnumDSSTransfer err, string filename)
		{
			// Goes through the setters. Filename has no null guard, so a null name passed here
			// replaces the empty default.
			this.ErrorType=err;
			this.Filename=filename;
		}
	}
}
