/*
 * Download dialog that adds a progress bar and a Cancel button to the base dialog. Loading the
 * form starts the download through an asynchronous delegate call. Progress events then update the
 * bar and message on the UI thread, while the base class's finish, error and close handling
 * settles the result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// アップデート情報のダウンロード画面処理用フォームです
	/// </summary>
	public class UpdateServiceUpdateDownloadDialog : UpdateServiceBaseDialog
	{
		private const string cMESSAGE_FORAMT =  "Downloading < {0} > ( {1} ) - ({2} / 100)";

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar prgDownload;
		private System.Windows.Forms.Button btnCancel;

		#region フィールド
		/// <summary>
		/// 対象名
		/// </summary>
		private string _strTargetName;
		/// <summary>
		/// バージョン
		/// </summary>
		private string _strVersion;

		#endregion

		#region コンストラクタ
        /// <summary>
        /// このクラスのインスタンスを初期化する
        /// </summary>
        public UpdateServiceUpdateDownloadDialog(string strTargetName, string strVersion)
		{
			// The base constructor has already run here, so the downloader exists and its handlers
			// are subscribed before these fields are set.
			_strTargetName = strTargetName;
			_strVersion = strVersion;
			InitializeComponent();

            this.Text = DSS.GUIResourceLib.Glossary.GetString(1553); //ダウンロード確認
        }
		#endregion

		#region イベントハンドラ
		/// <summary>
		/// フォーム読み込み時にダウンロードを開始する
		/// </summary>
		/// <param name="sender">イベントの発生元</param>
		/// <param name="e">イベントデータを格納しているクラス</param>
		private void UpdateServiceUpdateDownloadDialog_Load(object sender, System.EventArgs e)
		{
			// Closes early only when both the URI path and the file path are empty; if either one
			// is set, the download starts.
			if ( DownloadURI.AbsolutePath == "" && DownalodFilePath == "")
			{
				ErrorMessage = DSS.GUIResourceLib.Glossary.GetString(1557); // ダウンロード中にエラーが発生しました。
				this.DialogResult = DialogResult.No;
				this.Close();
				return;
			}

			lblMessage.Text = String.Format(cMESSAGE_FORAMT,
												_strTargetName, 
												_strVersion,
												0);

			// BeginInvoke runs Download off the UI thread so the form stays responsive; no
			// callback is given, so results arrive only through the downloader's events.
			new DownloadDelegate(_objDownloader.Download).
				BeginInvoke(DownloadURI.AbsoluteUri, DownalodFilePath, null, null);
		}
		#endregion

		#region 再定義

		/// <summary>
		/// ダウンロードプロセスステータス変更
		/// </summary>
		/// <param name="sender">このイベントの発生元</param>
		/// <param name="e">ダウンロードイベント引数</param>
		protected override void UpdateServieBaseDialog_ProgressChangedEvent(
			object sender, com.pelnotia.Update.DownloadEventArgs e)
		{
			if(this.InvokeRequired)
			{
				this.Invoke(new DownloadEventDelegate(
					this.UpdateServieBaseDialog_ProgressChangedEvent),
					new object[] { sender, e });
				return;
			}

			// The progress bar keeps its default 0 to 100 range, so a Percentage outside it throws
			// ArgumentOutOfRangeException here.
			this.prgDownload.Value = e.Percentage;
			this.lblMessage.Text = String.Format(DSS.GUIResourceLib.Glossary.GetString(1556), 
				_strTargetName, _strVersion, e.Percentage);
			base.UpdateServieBaseDialog_ProgressChangedEvent(sender, e);
		}

		/// <summary>
		/// 中止ボタンのクリックイベントハンドラ
		/// </summary>
		/// <param name="sender">イベントの発生元</param>
		/// <param name="e">イベントデータを格納しているクラス</param>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// The button has no DialogResult, so clicking it only asks the downloader to stop and
			// does not close the form itself.
			_objDownloader.Cancel();
		}
		#endregion

		#region リソースの後始末
		/// <summary>
		/// 使用中のリソースに後始末をします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.prgDownload = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// prgDownload
			// 
			this.prgDownload.Location = new System.Drawing.Point(56, 42);
			this.prgDownload.Name = "prgDownload";
			this.prgDownload.Size = new System.Drawing.Size(275, 18);
			this.prgDownload.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(299, 71);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// UpdateServiceUpdateDownloadDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(435, 103);
			this.Controls.Add(this.prgDownload);
			this.Controls.Add(this.btnCancel);
			this.Name = "UpdateServiceUpdateDownloadDialog";
			this.Text = "UpdateServiceUpdateDownloadDialog";
			this.Load += new System.EventHandler(this.UpdateServiceUpdateDownloadDialog_Load);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.prgDownload, 0);
			this.Controls.SetChildIndex(this.lblMessage, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
