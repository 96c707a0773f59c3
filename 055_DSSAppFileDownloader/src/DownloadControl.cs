/*
 * Provides the download settings tab as a user control that edits a shared ConfigXml in place and
 * enables a caller-supplied apply button when the user changes something. The constructor stores
 * both objects, builds the controls and sets the glossary texts. It then copies config values into
 * the check boxes while isInitializingNow is true. Each check box handler writes its state
 * straight back to the matching ConfigXml property and, once initialization is over, enables the
 * apply button. Dependent controls follow their parent box: the rename button follows the rename
 * box, and the confirmation and locked-file boxes follow the original-file deletion box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

using DSS.Util;


namespace DSS.App.FileDownloader
{
	/// <summary>
	/// SetConfigダイアログ：「ダウンロード」タブ。
	/// </summary>
	public class DownloadControl : UserControl
	{
		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			// When called with disposing true, releases the designer container if one exists, then
			// lets the base class free the control's own resources.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windowsフォームデザイナ生成生成コード
		/// <summary> 
		/// デザイナサポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。 
		/// </summary>
		private void InitializeComponent()
		{
			this.downloadConfirmationGroupBox = new System.Windows.Forms.GroupBox();
			this.downloadConfirmationCheckBox = new System.Windows.Forms.CheckBox();
			this.renameGroupBox = new System.Windows.Forms.GroupBox();
			this.renameButton = new System.Windows.Forms.Button();
			this.renameCheckBox = new System.Windows.Forms.CheckBox();
			this.originalFileGroupBox = new System.Windows.Forms.GroupBox();
			this.lockedFileDeletionCheckBox = new System.Windows.Forms.CheckBox();
			this.confirmationCheckBox = new System.Windows.Forms.CheckBox();
			this.originalFileDeletionCheckBox = new System.Windows.Forms.CheckBox();
			this.downloadConfirmationGroupBox.SuspendLayout();
			this.renameGroupBox.SuspendLayout();
			this.originalFileGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// downloadConfirmationGroupBox
			// 
			this.downloadConfirmationGroupBox.Controls.Add(this.downloadConfirmationCheckBox);
			this.downloadConfirmationGroupBox.Location = new System.Drawing.Point(3, 3);
			this.downloadConfirmationGroupBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.downloadConfirmationGroupBox.Name = "downloadConfirmationGroupBox";
			this.downloadConfirmationGroupBox.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.downloadConfirmationGroupBox.Size = new System.Drawing.Size(541, 50);
			this.downloadConfirmationGroupBox.TabIndex = 0;
			this.downloadConfirmationGroupBox.TabStop = false;
			this.downloadConfirmationGroupBox.Text = "downloadConfirmationGroupBox";
			// 
			// downloadConfirmationCheckBox
			// 
			this.downloadConfirmationCheckBox.AutoSize = true;
			this.downloadConfirmationCheckBox.Location = new System.Drawing.Point(6, 18);
			this.downloadConfirmationCheckBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.downloadConfirmationCheckBox.Name = "downloadConfirmationCheckBox";
			this.downloadConfirmationCheckBox.Size = new System.Drawing.Size(188, 16);
			this.downloadConfirmationCheckBox.TabIndex = 0;
			this.downloadConfirmationCheckBox.Text = "downloadConfirmationCheckBox";
			this.downloadConfirmationCheckBox.UseVisualStyleBackColor = true;
			this.downloadConfirmationCheckBox.CheckedChanged += new System.EventHandler(this.downloadConfirmationCheckBox_CheckedChanged);
			// 
			// renameGroupBox
			// 
			this.renameGroupBox.Controls.Add(this.renameButton);
			this.renameGroupBox.Controls.Add(this.renameCheckBox);
			this.renameGroupBox.Location = new System.Drawing.Point(3, 58);
			this.renameGroupBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.renameGroupBox.Name = "renameGroupBox";
			this.renameGroupBox.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.renameGroupBox.Size = new System.Drawing.Size(541, 50);
			this.renameGroupBox.TabIndex = 1;
			this.renameGroupBox.TabStop = false;
			this.renameGroupBox.Text = "renameGroupBox";
			// 
			// renameButton
			// 
			this.renameButton.Location = new System.Drawing.Point(448, 15);
			this.renameButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.renameButton.Name = "renameButton";
			this.renameButton.Size = new System.Drawing.Size(80, 23);
			this.renameButton.TabIndex = 1;
			this.renameButton.Text = "renameButton";
			this.renameButton.UseVisualStyleBackColor = true;
			this.renameButton.Click += new System.EventHandler(this.renameButton_Click);
			// 
			// renameCheckBox
			// 
			this.renameCheckBox.AutoSize = true;
			this.renameCheckBox.Location = new System.Drawing.Point(6, 18);
			this.renameCheckBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.renameCheckBox.Name = "renameCheckBox";
			this.renameCheckBox.Size = new System.Drawing.Size(113, 16);
			this.renameCheckBox.TabIndex = 0;
			this.renameCheckBox.Text = "renameCheckBox";
			this.renameCheckBox.UseVisualStyleBackColor = true;
			this.renameCheckBox.CheckedChanged += new System.EventHandler(this.renameCheckBox_CheckedChanged);
			// 
			// originalFileGroupBox
			// 
			this.originalFileGroupBox.Controls.Add(this.lockedFileDeletionCheckBox);
			this.originalFileGroupBox.Controls.Add(this.confirmationCheckBox);
			this.originalFileGroupBox.Controls.Add(this.originalFileDeletionCheckBox);
			this.originalFileGroupBox.Location = new System.Drawing.Point(3, 113);
			this.originalFileGroupBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.originalFileGroupBox.Name = "originalFileGroupBox";
			this.originalFileGroupBox.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.originalFileGroupBox.Size = new System.Drawing.Size(541, 97);
			this.originalFileGroupBox.TabIndex = 2;
			this.originalFileGroupBox.TabStop = false;
			this.originalFileGroupBox.Text = "originalFileGroupBox";
			// 
			// lockedFileDeletionCheckBox
			// 
			this.lockedFileDeletionCheckBox.AutoSize = true;
			this.lockedFileDeletionCheckBox.Location = new System.Drawing.Point(46, 64);
			this.lockedFileDeletionCheckBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.lockedFileDeletionCheckBox.Name = "lockedFileDeletionCheckBox";
			this.lockedFileDeletionCheckBox.Size = new System.Drawing.Size(170, 16);
			this.lockedFileDeletionCheckBox.TabIndex = 2;
			this.lockedFileDeletionCheckBox.Text = "lockedFileDeletionCheckBox";
			this.lockedFileDeletionCheckBox.UseVisualStyleBackColor = true;
			this.lockedFileDeletionCheckBox.CheckedChanged += new System.EventHandler(this.lockedFileDeletionCheckBox_CheckedChanged);
			// 
			// confirmationCheckBox
			// 
			this.confirmationCheckBox.AutoSize = true;
			this.confirmationCheckBox.Location = new System.Drawing.Point(46, 41);
			this.confirmationCheckBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.confirmationCheckBox.Name = "confirmationCheckBox";
			this.confirmationCheckBox.Size = new System.Drawing.Size(139, 16);
			this.confirmationCheckBox.TabIndex = 1;
			this.confirmationCheckBox.Text = "confirmationCheckBox";
			this.confirmationCheckBox.UseVisualStyleBackColor = true;
			this.confirmationCheckBox.CheckedChanged += new System.EventHandler(this.confirmationCheckBox_CheckedChanged);
			// 
			// originalFileDeletionCheckBox
			// 
			this.originalFileDeletionCheckBox.AutoSize = true;
			this.originalFileDeletionCheckBox.Location = new System.Drawing.Point(6, 18);
			this.originalFileDeletionCheckBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.originalFileDeletionCheckBox.Name = "originalFileDeletionCheckBox";
			this.originalFileDeletionCheckBox.Size = new System.Drawing.Size(174, 16);
			this.originalFileDeletionCheckBox.TabIndex = 0;
			this.originalFileDeletionCheckBox.Text = "originalFileDeletionCheckBox";
			this.originalFileDeletionCheckBox.UseVisualStyleBackColor = true;
			this.originalFileDeletionCheckBox.CheckedChanged += new System.EventHandler(this.originalFileDeletionCheckBox_CheckedChanged);
			// 
			// DownloadControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.originalFileGroupBox);
			this.Controls.Add(this.renameGroupBox);
			this.Controls.Add(this.downloadConfirmationGroupBox);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "DownloadControl";
			this.Size = new System.Drawing.Size(556, 445);
			this.downloadConfirmationGroupBox.ResumeLayout(false);
			this.downloadConfirmationGroupBox.PerformLayout();
			this.renameGroupBox.ResumeLayout(false);
			this.renameGroupBox.PerformLayout();
			this.originalFileGroupBox.ResumeLayout(false);
			this.originalFileGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// 初期値代入中フラグ。
		/// </summary>
		private bool isInitializingNow = true;

		/// <summary>
		/// lower.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// lower.
		/// </summary>
		private System.Windows.Forms.GroupBox downloadConfirmationGroupBox;
		/// <summary>
		/// lower.
		/// </summary>
		private System.Windows.Forms.CheckBox downloadConfirmationCheckBox;
		/// <summary>
		/// lower.
		/// </summary>
		private System.Windows.Forms.GroupBox renameGroupBox;
		/// <summary>
		/// lower.
		/// </summary>
		private System.Windows.Forms.Button renameButton;
		/// <summary>
		/// lower.
		/// </summary>
		private System.Windows.Forms.CheckBox renameCheckBox;
		/// <summary>
		/// lower.
		/// </summary>
		private System.Windows.Forms.GroupBox originalFileGroupBox;
		/// <summary>
		/// lower.
		/// </summary>
		private System.Windows.Forms.CheckBox lockedFileDeletionCheckBox;
		/// <summary>
		/// lower.
		/// </summary>
		private System.Windows.Forms.CheckBox confirmationCheckBox;
		/// <summary>
		/// lower.
		/// </summary>
		private System.Windows.Forms.CheckBox originalFileDeletionCheckBox;
		/// <summary>
		/// lower.
		/// </summary>
		private ConfigXml configXml;
		/// <summary>
		/// lower.
		/// </summary>
		private System.Windows.Forms.Button applyButton;

		/// <summary>
		/// SetConfigダイアログ：「ダウンロード」タブのコンストラクタ。
		/// </summary>
		/// <param name="configXml">設定情報</param>
		/// <param name="applyButton">「OK」ボタン</param>
		public DownloadControl(ConfigXml configXml, Button applyButton)
		{
			// Both references must be set before Initialize runs, because check-box handlers fired
			// during it read configXml and may touch applyButton.
			this.configXml = configXml;
			this.applyButton = applyButton;

			InitializeComponent();

			//Glossary対象文言を設定。
			this.downloadConfirmationGroupBox.Text = Glossary.GetString(3901);
			this.downloadConfirmationCheckBox.Text = Glossary.GetString(3902);
			this.renameGroupBox.Text = Glossary.GetStringWithTrimAmpersand(3903);
			this.renameCheckBox.Text = Glossary.GetString(3904);
			this.renameButton.Text = Glossary.GetString(new int[] { 3905, 1009 });
			this.originalFileGroupBox.Text = Glossary.GetString(3906);
			this.originalFileDeletionCheckBox.Text = Glossary.GetString(3907);
			this.confirmationCheckBox.Text = Glossary.GetString(3908);
			this.lockedFileDeletionCheckBox.Text = Glossary.GetString(3909);

			//初期値代入。
			Initialize();

			//初期値代入中フラグ:OFF
			isInitializingNow = false;
		}

		/// <summary>
		/// 入力データの初期値をUIに設定します。
		/// </summary>
		private void Initialize()
		{
			// Setting Checked raises CheckedChanged only when the value actually changes. The
			// handlers then write the same value back to configXml and, since isInitializingNow is
			// still true, leave the apply button alone.
			this.downloadConfirmationCheckBox.Checked = this.configXml.EnablesFileSelectionInAutoDownload;
			this.renameCheckBox.Checked = this.configXml.EnablesFileRename;
			// Set explicitly because a box that stays unchecked raises no CheckedChanged, so the
			// handler that normally syncs the button would not run.
			this.renameButton.Enabled = this.renameCheckBox.Checked;
			this.originalFileDeletionCheckBox.Checked = this.configXml.EnablesOriginalFileDelete;
			this.confirmationCheckBox.Checked = this.configXml.ConfirmsOriginalFileDelete;
			this.lockedFileDeletionCheckBox.Checked = this.configXml.DeletesLockedOriginalFile;

			// Called for the same reason: if the deletion box stays at its default unchecked
			// state, its handler never runs to disable the two sub-options.
			SetOriginalFileDeletionSubItemEnabled();
		}

		/// <summary>
		/// 原本ファイル削除：子項目の有効/無効に応じて、CheckBoxを無効化する。
		/// </summary>
		private void SetOriginalFileDeletionSubItemEnabled()
		{
			// Both sub-options are enabled only while original-file deletion is checked. Their
			// checked values stay as they are in configXml even while disabled.
			this.confirmationCheckBox.Enabled = this.originalFileDeletionCheckBox.Checked;
			this.lockedFileDeletionCheckBox.Enabled = this.originalFileDeletionCheckBox.Checked;
		}

		/// <summary>
		/// 「ダウンロード前に確認ダイアログを表示」選択時。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void downloadConfirmationCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// configXml reflects every toggle at once; the apply button does not gate this
				// write, it only signals that something changed.
				this.configXml.EnablesFileSelectionInAutoDownload = this.downloadConfirmationCheckBox.Checked;

				if (!this.isInitializingNow)
				{
					//入力データの初期値反映中でない場合のみ、「OK」Buttonを有効化する。
					this.applyButton.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
			}
		}

		/// <summary>
		/// 「ファイル名をリネーム」選択時。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void renameCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				this.configXml.EnablesFileRename = this.renameCheckBox.Checked;

				// Keeps the format-settings button usable only while renaming is on.
				this.renameButton.Enabled = this.renameCheckBox.Checked;

				if (!this.isInitializingNow)
				{
					//入力データの初期値反映中でない場合のみ、「OK」Buttonを有効化する。
					this.applyButton.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
			}
		}

		/// <summary>
		/// 「記号・定型文の設定」クリック時：ファイル名書式設定画面オープン。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void renameButton_Click(object sender, EventArgs e)
		{
			try
			{
				// The dialog receives the current rule list and separator. Only on OK are its
				// results copied back, so Cancel leaves the configuration unchanged.
				List<ConfigXml.RenameFormatInfo> formatList = this.configXml.FileRenameRoutingRuleList;
				ConfigXml.RenameSeparator separator = this.configXml.FileRenameSeparator;

				// The using block disposes the modal dialog once its results have been read.
				using (FileNameFormatDialog fileNameFormatDialog = new FileNameFormatDialog(formatList, separator))
				{
					DialogResult result = fileNameFormatDialog.ShowDialog();

					if (result == DialogResult.OK)
					{
						this.configXml.FileRenameRoutingRuleList = fileNameFormatDialog.FormatList;
						this.configXml.FileRenameSeparator = fileNameFormatDialog.SelectedSeparator;

						// No isInitializingNow check is needed here because this path runs only
						// from a user click.
						this.applyButton.Enabled = true;
					}
				}
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
			}
		}

		/// <summary>
		/// 「原本ファイルを削除」選択時。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void originalFileDeletionCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				this.configXml.EnablesOriginalFileDelete = this.originalFileDeletionCheckBox.Checked;
				// Re-evaluates the two dependent boxes every time the parent toggles, including
				// during Initialize.
				SetOriginalFileDeletionSubItemEnabled();

				if (!this.isInitializingNow)
				{
					//入力データの初期値反映中でない場合のみ、「OK」Buttonを有効化する。
					this.applyButton.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
			}
		}

		/// <summary>
		/// 「削除前に確認ダイアログを表示」選択時。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void confirmationCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Users can change this box only while the deletion box is checked, since
				// SetOriginalFileDeletionSubItemEnabled disables it otherwise.
				this.configXml.ConfirmsOriginalFileDelete = this.confirmationCheckBox.Checked;

				if (!this.isInitializingNow)
				{
					//入力データの初期値反映中でない場合のみ、「OK」Buttonを有効化する。
					this.applyButton.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
			}
		}

		/// <summary>
		/// 「使用中の原本を削除する」選択時。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void lockedFileDeletionCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Same dependency as the confirmation box: editable by the user only while
				// original-file deletion is on.
				this.configXml.DeletesLockedOriginalFile = this.lockedFileDeletionCheckBox.Checked;

				if (!this.isInitializingNow)
				{
					//入力データの初期値反映中でない場合のみ、「OK」Buttonを有効化する。
					this.applyButton.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
			}
		}
	}
}
