/*
 * Wraps a downloader in a small form whose outcome the caller reads afterwards. The constructor
 * creates the downloader, gives it a 10-minute timeout and the default proxy, and subscribes four
 * virtual handlers to its init, progress, finished and error events. Derived dialogs start the
 * download and override the handlers they need. The finished and error handlers re-dispatch
 * themselves onto the UI thread before touching the form. The result is left in DialogResult and
 * ErrorMessage, and a user close that did not come from the finish handler cancels the downloader.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// アップデート情報のダウンロード画面処理用基底フォームです
	/// </summary>
	public class UpdateServiceBaseDialog : System.Windows.Forms.Form
	{
		#region コンストラクタ

        /// <summary>
        /// このクラスのインスタンスを初期化する
        /// </summary>
        public UpdateServiceBaseDialog()
		{
			InitializeComponent();

            this.Text = DSS.GUIResourceLib.Glossary.GetString(1553); //ダウンロード確認

			//
			// ここから下は基底クラス用の処理
            //

            _objDownloader = new com.pelnotia.Update.Downloader();
			// cTIME_OUT is static and writable, so each instance takes whatever value it holds
			// when that instance is built; 10 * 60 * 1000 gives 600000 milliseconds.
			_objDownloader.Timeout = cTIME_OUT;
            try
            {
                // Reading the default proxy can throw; the catch below keeps construction going
                // instead of failing the whole dialog.
                _objDownloader.Proxy = WebRequest.DefaultWebProxy;
            }
            catch (Exception ex)
            {
				Log.Output(Log.LogType.Error,
							"UpdateServiceBaseDialog",
							"ctor",
							"Proxy設定取得時にエラーが発生したためProxyを使用せずに処理を継続",ex);
                // Clears the proxy and shows an error box, but the constructor still completes and
                // the events are still wired.
                _objDownloader.Proxy = null;
                MessageBox.Show(DSS.GUIResourceLib.Glossary.GetString(2226), 
								DSS.GUIResourceLib.Glossary.GetString(1553), 
								MessageBoxButtons.OK, 
								MessageBoxIcon.Error);
            }

			// The handlers are virtual, so these delegates bind to the most derived override even
			// though the subscription runs in the base constructor; a derived class's overrides
			// receive the events without subscribing again.
			_objDownloader.ProgressInitEvent +=
				new com.pelnotia.Update.DownloadEventHandler(
				this.UpdateServieBaseDialog_ProgressInitEvent);
			_objDownloader.ProgressChangedEvent +=
				new com.pelnotia.Update.DownloadEventHandler(
				this.UpdateServieBaseDialog_ProgressChangedEvent);
			_objDownloader.ProgressFinishedEvent +=
				new com.pelnotia.Update.DownloadEventHandler(
				this.UpdateServieBaseDialog_ProgressFinishedEvent);
			_objDownloader.DownloadErrorEvent +=
				new com.pelnotia.Update.DownloadEventHandler(
				this.UpdateServieBaseDialog_DownloadErrorEvent);
		}
		#endregion

		#region メンバ変数

		/// <summary>
		/// タイムアウト
		/// </summary>
		public static int cTIME_OUT = 10 * 60 * 1000; // 10分
		/// <summary>
		/// ダウンロードクラス
		/// </summary>
		protected com.pelnotia.Update.Downloader _objDownloader;
		/// <summary>
		/// ダウンロード対象URL
		/// </summary>
		private Uri _uriDownloadURI;
		/// <summary>
		/// ダウンロード保存先ファイルパス
		/// </summary>
		private string _strDownloadFilePath;
		/// <summary>
		/// エラーメッセージ
		/// </summary>
		private string _strErrorMessage;
		/// <summary>
		/// ダウンロード終了処理からのクローズかどうか
		/// </summary>
		private bool _blnClosingFromFinished;


		#endregion

		#region プロパティ

		/// <summary>
		/// タイムアウト値
		/// </summary>
		public int TimeOut
		{
			// TimeOut, Proxy and Retry store nothing here and pass straight through to the
			// downloader, so reads reflect the downloader's current values.
			get { return _objDownloader.Timeout; }
			set { _objDownloader.Timeout = value; }
		}

		/// <summary>
		/// プロキシ設定
		/// </summary>
		public IWebProxy Proxy
		{
			get { return _objDownloader.Proxy; }
			set { _objDownloader.Proxy = value; }
		}

		/// <summary>
		/// リトライ回数
		/// </summary>
		public int Retry
		{
			get { return _objDownloader.Retry; }
			set { _objDownloader.Retry = value; }
		}

		/// <summary>
		/// ダウンロード先URLを取得、設定します
		/// </summary>
		public Uri DownloadURI
		{
			get { return _uriDownloadURI; }
			set { _uriDownloadURI = value; }
		}

		/// <summary>
		/// ダウンロード保存先ファイルパス
		/// </summary>
		public string DownalodFilePath
		{
			get { return _strDownloadFilePath; }
			set { _strDownloadFilePath = value; }
		}

		/// <summary>
		/// エラーメッセージ
		/// </summary>
		public string ErrorMessage
		{
			// Written by the finish, error and form-closed handlers and by derived classes, and
			// read by the caller after the dialog closes.
			get { return _strErrorMessage; }
			set { _strErrorMessage = value; }
		}


		#endregion

		#region デリゲート

		/// <summary>
		/// ダウンロード用デリゲート
		/// </summary>
		/// <param name="strURL">ダウンロードURL</param>
		/// <param name="strFilePath">ファイル保存先</param>
		protected delegate void DownloadDelegate(
			string strURL,
			string strFilePath);

		/// <summary>
		/// ダウンロードイベント用デリゲート
		/// </summary>
		/// <param name="sender">このイベントの発生元</param>
		/// <param name="args">ダウンロードイベント引数</param>
		protected delegate void DownloadEventDelegate(
			object sender,
			com.pelnotia.Update.DownloadEventArgs args);


		#endregion

		#region メソッド
		/// <summary>
		/// ダウンロードプロセス開始
		/// </summary>
		/// <param name="sender">このイベントの発生元</param>
		/// <param name="e">ダウンロードイベント引数</param>
		protected virtual void UpdateServieBaseDialog_ProgressInitEvent(
			Object sender,
			com.pelnotia.Update.DownloadEventArgs e)
		{	
		}

	
		 
		/// <summary>
		/// ダウンロードプロセスステータス変更
		/// </summary>
		/// <param name="sender">このイベントの発生元</param>
		/// <param name="e">ダウンロードイベント引数</param>
		protected virtual void UpdateServieBaseDialog_ProgressChangedEvent(
			Object sender,
			com.pelnotia.Update.DownloadEventArgs e)
		{
		}


		/// <summary>
		/// ダウンロードプロセス終了
		/// </summary>
		/// <param name="sender">このイベントの発生元</param>
		/// <param name="e">ダウンロードイベント引数</param>
		protected virtual void UpdateServieBaseDialog_ProgressFinishedEvent(
			Object sender,
			com.pelnotia.Update.DownloadEventArgs e)
		{
			// The downloader can raise this off the UI thread; Invoke re-enters the same method on
			// the UI thread and blocks until it returns, and the return keeps the off-thread pass
			// from touching the form.
			if(this.InvokeRequired)
			{
				this.Invoke(new DownloadEventDelegate(
					this.UpdateServieBaseDialog_ProgressFinishedEvent),
					new object[] { sender,e });
				return;
			}

			// A transfer counts as complete only when the current length equals the maximum;
			// anything else, such as 400 of 1000, is treated as an interrupted download.
			if (e.CurrentLength == e.MaxLength)
			{
				Log.Output(Log.LogType.Info,
							"UpdateServieBaseDialog",
							"UpdateServieBaseDialog_ProgressFinishedEvent",
							"ダウンロード成功。");

				// OK is set only if no result is recorded yet, so a No already left by the error
				// handler survives a later finish event.
				if (this.DialogResult == DialogResult.None)
				{
					this.DialogResult = DialogResult.OK;
				}
			}
			else
			{
				Log.Output(Log.LogType.Info,
							"UpdateServieBaseDialog",
							"UpdateServieBaseDialog_ProgressFinishedEvent",
							"ダウンロード中断。");
				// An interrupted download overwrites the result with Abort, even if the error
				// handler set No earlier.
				this.DialogResult = DialogResult.Abort;
				_strErrorMessage = DSS.GUIResourceLib.Glossary.GetString(1554);	//ダウンロードを中止しました。
			}

			// Closing from here is marked, so the FormClosed handler does not cancel the
			// downloader again.
			_blnClosingFromFinished = true;
			this.Close();
		}

		/// <summary>
		/// ダウンロードエラー
		/// </summary>
		/// <param name="sender">このイベントの発生元</param>
		/// <param name="e">ダウンロードイベント引数</param>
		protected virtual void UpdateServieBaseDialog_DownloadErrorEvent(
			object sender,
			com.pelnotia.Update.DownloadEventArgs e)
		{
			if(this.InvokeRequired)
			{
				this.Invoke(new DownloadEventDelegate(
					this.UpdateServieBaseDialog_DownloadErrorEvent),
					new object[] { sender, e });
				return;
			}
			String strErrMsg = "ダウンロード失敗。";
			Log.Output(Log.LogType.Error,
						"UpdateServieBaseDialog",
						"UpdateServieBaseDialog_DownloadErrorEvent",
						strErrMsg,
						e.Exception);
					
			this._strErrorMessage = DSS.GUIResourceLib.Glossary.GetString(1557);	// ダウンロード中にエラーが発生しました。
			// Only the result and message are set here and Close is not called; for a dialog shown
			// with ShowDialog, setting a non-None result is what ends it.
			this.DialogResult = DialogResult.No;
		}


		/// <summary>
		/// フォームを閉じる
		/// </summary>
		/// <param name="sender">イベントの発生元</param>
		/// <param name="e">イベントデータを格納しているクラス</param>
		private void UpdateServiceBaseDialog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Both conditions must hold; other close reasons, and closes marked by the finish
			// handler, leave the downloader and ErrorMessage untouched.
			if (e.CloseReason == CloseReason.UserClosing && !_blnClosingFromFinished)
			{
				Log.Output(Log.LogType.Info,
							"UpdateServieBaseDialog",
							"UpdateServieBaseDialog_ProgressFinishedEvent",
							"フォームクローズ。");
				_objDownloader.Cancel();
				_strErrorMessage = DSS.GUIResourceLib.Glossary.GetString(1554);	//ダウンロードを中止しました。
			}
		}
		#endregion

		#region Windows Form Designer generated code

		#region 破棄
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Designerでの自動生成メソッド
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(12, 9);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(411, 85);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "lblMessage";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// UpdateServiceBaseDialog
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(435, 103);
			this.Controls.Add(this.lblMessage);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UpdateServiceBaseDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Update Service";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UpdateServiceBaseDialog_FormClosed);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Protected so derived dialogs can write progress text into the label the base layout
		/// provides.
		/// </summary>
		protected System.Windows.Forms.Label lblMessage;

	}
}
