/*
 * Hosts a single DownloadControl in subCategoryPanel that edits a ConfigBase instance and is given
 * the Apply button, which starts disabled. Initialize can run more than once: each call loads a
 * fresh ConfigBase, disposes the previous control and adds a new one. OK saves only after
 * ValidateFolderPath passes, and then closes with DialogResult.OK. Apply saves and calls
 * Initialize again. F1 and the title-bar help button both open the common help topic.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
	/// <summary>
	/// OptionSettingsDialog の概要の説明です。
	/// </summary>
	public class OptionSettingsDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// フォルダツリーに表示する行の種類を示します。
		/// </summary>
		public enum SubCategoryType
		{
			General,
			Download,
			AdvancedDownload,
			Logging
		}

		#region IDisposable Member

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion 

		#region FolderSettingsDialog
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public OptionSettingsDialog()
		{
			InitializeComponent();

			// ダイアログの文言を設定します
			this.Text = Glossary.GetStringWithTrimAmpersand(3001);
            this.Icon = Properties.Resources.Icon_FD;

			this.okButton.Text = Glossary.GetString(1001);
			this.cancelButton.Text = Glossary.GetString(1002);
			this.applyButton.Text = Glossary.GetString(1003);

			// Runs after the localized texts are set, and again after every Apply.
			Initialize();
		}

		/// <summary>
		/// 初期化処理
		/// </summary>
		private void Initialize()
		{
			// オーディオファイル共通設定オブジェクトを生成
			config = ConfigBase.CreateInstance(true);

			#region ダイアログの初期化

			// 適用ボタンを初期化
			this.applyButton.Enabled = false;

			// 前回のコントロールを破棄
			if (downloadControl != null)
			{
				// The old control is removed from the panel and disposed before its replacement is
				// added, so the panel holds one DownloadControl at a time; on the first call
				// downloadControl is null and this is skipped.
				subCategoryPanel.Controls.Remove(downloadControl);
				downloadControl.Dispose();
			}

			// 区分、サブ区分コントロールを初期化
			downloadControl = new DownloadControl(config,
				this.applyButton);

			subCategoryPanel.Controls.Add(downloadControl);

			#endregion
		}
		#endregion

		#region ヘルプ関連

		/// <summary>
		/// キー押下時の処理
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// F1ならばヘルプを起動
			if (keyData.Equals(Keys.F1))
			{
				// Help opens, and the key is still passed on to the base class for normal dialog
				// handling.
				ShowHelp();
			}

			return base.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// ヘルプIDを指定してヘルプを表示します
		/// </summary>
		private void ShowHelp()
		{
			HelpAccesser.Show(HelpAccesser.HelpTopic.COMMON);
		}

		#endregion

		#region イベント

		/// <summary>
		/// OKボタンクリック
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// When validation fails, a message is shown, nothing is saved and the dialog stays
				// open.
				if (this.ValidateFolderPath(config.UserFolderPath))
				{
                    config.Save();

                    this.DialogResult = DialogResult.OK;
                    this.Close();
				}
			}
			catch(Exception ex)
			{
				MessageBox.ShowError(Glossary.GetFormatString(2009, ex.Message));
			}
		}

		/// <summary>
		/// 適用ボタンクリック
		/// </summary>
		private void applyButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// After saving, Initialize reloads settings into a new ConfigBase and rebuilds the
				// control, which also disables Apply again.
				config.Save();

				Initialize();
			}
			catch(Exception ex)
			{
				MessageBox.ShowError(Glossary.GetFormatString(2009, ex.Message));
			}
		}

		/// <summary>
		/// ヘルプボタンクリック時
		/// </summary>
		private void FolderSettingsDialog_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			try
			{
				// Cancelling the event stops the default context-help mode, so only ShowHelp
				// responds to the title-bar help button.
				e.Cancel = true;
				ShowHelp();
			}
			catch(Exception ex)
			{
				MessageBox.ShowError(Glossary.GetFormatString(2009, ex.Message));
			}
		}

		#endregion

		#region プライベートメソッド

		/// <summary>
		/// ディレクトリ名の不正チェック
		/// </summary>
		/// <param name="fullpath">チェックするフォルダパス</param>
		/// <returns>正常ならtrue</returns>
		private bool ValidateFolderPath(string fullpath)
		{
			// チェックの実行
			bool result = true;

			// When auto-download to the user folder is off, the path is not checked and the result
			// stays true.
			if ( config.EnableAutoDownloadUserFolder )
			{
				bool existFolder;    // フォルダ存在エラーフラグ
				// A false result triggers message 3020; the using block disposes the message
				// dialog after it is closed.
				result = ODTD.Util.ValidateFolder.ValidateFolderPath(fullpath, out existFolder);

				if (!result)
				{
					// 不正エラー

					// エラー時はメッセージを出す
					using (DummyDialog ddlg = new DummyDialog())
					{
						ddlg.Owner = this;
						ddlg.IsNoWrap = true;
						string msg = Glossary.GetString(3020);
						ddlg.ShowMessageBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
			}
			return result;

		}

		#endregion

		#region Windows フォーム デザイナで生成されたコードを示します。

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel buttonPanel;
		private System.Windows.Forms.Button applyButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Panel categoryPanel;
		private System.Windows.Forms.Panel subCategoryPanel;
		private System.Windows.Forms.ImageList categoryTreeImageList;
		private System.Windows.Forms.Label borderLabel;

		/// <summary>
		/// 設定情報オブジェクト
		/// </summary>
		private ConfigBase config;

		/// <summary>
		/// 区分・サブ区分設定コントロールオブジェクト
		/// </summary>
		private DownloadControl downloadControl;
		#region 初期化

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.borderLabel = new System.Windows.Forms.Label();
			this.applyButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.categoryPanel = new System.Windows.Forms.Panel();
			this.subCategoryPanel = new System.Windows.Forms.Panel();
			this.categoryTreeImageList = new System.Windows.Forms.ImageList(this.components);
			this.buttonPanel.SuspendLayout();
			this.categoryPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.borderLabel);
			this.buttonPanel.Controls.Add(this.applyButton);
			this.buttonPanel.Controls.Add(this.cancelButton);
			this.buttonPanel.Controls.Add(this.okButton);
			this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonPanel.Location = new System.Drawing.Point(0, 345);
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new System.Drawing.Size(552, 52);
			this.buttonPanel.TabIndex = 3;
			// 
			// borderLabel
			// 
			this.borderLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.borderLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.borderLabel.Location = new System.Drawing.Point(0, 0);
			this.borderLabel.Name = "borderLabel";
			this.borderLabel.Size = new System.Drawing.Size(552, 2);
			this.borderLabel.TabIndex = 4;
			// 
			// applyButton
			// 
			this.applyButton.Location = new System.Drawing.Point(267, 10);
			this.applyButton.Name = "applyButton";
			this.applyButton.Size = new System.Drawing.Size(90, 28);
			this.applyButton.TabIndex = 3;
			this.applyButton.Text = "Apply";
			this.applyButton.UseVisualStyleBackColor = true;
			this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(459, 10);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(90, 28);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.okButton.Location = new System.Drawing.Point(363, 10);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(90, 28);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// categoryPanel
			// 
			this.categoryPanel.Controls.Add(this.subCategoryPanel);
			this.categoryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.categoryPanel.Location = new System.Drawing.Point(0, 0);
			this.categoryPanel.Name = "categoryPanel";
			this.categoryPanel.Size = new System.Drawing.Size(552, 345);
			this.categoryPanel.TabIndex = 1;
			// 
			// subCategoryPanel
			// 
			this.subCategoryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.subCategoryPanel.Location = new System.Drawing.Point(0, 0);
			this.subCategoryPanel.Name = "subCategoryPanel";
			this.subCategoryPanel.Size = new System.Drawing.Size(552, 345);
			this.subCategoryPanel.TabIndex = 2;
			// 
			// categoryTreeImageList
			// 
			this.categoryTreeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.categoryTreeImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.categoryTreeImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// OptionSettingsDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(552, 397);
			this.Controls.Add(this.categoryPanel);
			this.Controls.Add(this.buttonPanel);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionSettingsDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Option Settings";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FolderSettingsDialog_HelpButtonClicked);
			this.buttonPanel.ResumeLayout(false);
			this.categoryPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

	}
}
