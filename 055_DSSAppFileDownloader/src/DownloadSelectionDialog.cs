/*
 * Shows a modal list of candidate dictation files, each with a folder-type icon, a duration and a
 * check box, and returns the ones the user keeps checked. The caller passes the candidate list to
 * the constructor, shows the dialog, and after an OK result reads SelectedDictationFileList. Load
 * fills the list view with DictationListViewItem rows, which start checked, and pulls the dialog
 * to the foreground. Select-all and clear-all toggle every row, and each check change keeps the
 * download button enabled only while at least one row is checked. Pressing download rebuilds the
 * selection from the checked rows in list order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Threading;

using DSS.App.FileDownloader.Properties;
using DSS.Util;


namespace DSS.App.FileDownloader
{
	/// <summary>
	/// ダウンロード選択ダイアログ。
	/// </summary>
	public class DownloadSelectionDialog : Form
	{
		/// <summary>
		/// リストビュー内ファイルフォルダアイコンIndex：フォルダA。
		/// </summary>
		private const string ImageKeyFolderA = "FolderA";
		/// <summary>
		/// リストビュー内ファイルフォルダアイコンIndex:フォルダB。
		/// </summary>
		private const string ImageKeyFolderB = "FolderB";
		/// <summary>
		/// リストビュー内ファイルフォルダアイコンIndex:フォルダC。
		/// </summary>
		private const string ImageKeyFolderC = "FolderC";
		/// <summary>
		/// リストビュー内ファイルフォルダアイコンIndex:フォルダD。
		/// </summary>
		private const string ImageKeyFolderD = "FolderD";
		/// <summary>
		/// リストビュー内ファイルフォルダアイコンIndex:フォルダE。
		/// </summary>
		private const string ImageKeyFolderE = "FolderE";
		/// <summary>
		/// リストビュー内ファイルフォルダアイコンIndex:フォルダF。
		/// </summary>
		private const string ImageKeyFolderF = "FolderF";
		/// <summary>
		/// リストビュー内ファイルフォルダアイコンIndex:フォルダG。
		/// </summary>
		private const string ImageKeyFolderG = "FolderG";
		/// <summary>
		/// リストビュー内ファイルフォルダアイコンIndex:フォルダ(fileName=NULL)。
		/// </summary>
		private const string ImageKeyFolderOther = "FolderOther";
		
		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer container, which owns folderImageList, when called with
			// disposing true.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windowsフォームデザイナで生成されたコード 
		/// <summary> 
		/// デザイナサポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。 
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.downloadButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.folderImageList = new System.Windows.Forms.ImageList(this.components);
			this.fileListView = new System.Windows.Forms.ListView();
			this.fileName = new System.Windows.Forms.ColumnHeader();
			this.duration = new System.Windows.Forms.ColumnHeader();
			this.selectAllButton = new System.Windows.Forms.Button();
			this.clearAllButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// downloadButton
			// 
			this.downloadButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.downloadButton.Location = new System.Drawing.Point(244, 273);
			this.downloadButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.downloadButton.Name = "downloadButton";
			this.downloadButton.Size = new System.Drawing.Size(90, 23);
			this.downloadButton.TabIndex = 1;
			this.downloadButton.Text = "download";
			this.downloadButton.UseVisualStyleBackColor = true;
			this.downloadButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cancelButton.Location = new System.Drawing.Point(340, 273);
			this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(90, 23);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// folderImageList
			// 
			this.folderImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.folderImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.folderImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// fileListView
			// 
			this.fileListView.CheckBoxes = true;
			this.fileListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.fileName,
            this.duration});
			this.fileListView.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fileListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.fileListView.Location = new System.Drawing.Point(13, 13);
			this.fileListView.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.fileListView.Name = "fileListView";
			this.fileListView.Size = new System.Drawing.Size(416, 235);
			this.fileListView.SmallImageList = this.folderImageList;
			this.fileListView.TabIndex = 3;
			this.fileListView.UseCompatibleStateImageBehavior = false;
			this.fileListView.View = System.Windows.Forms.View.Details;
			this.fileListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.fileListView_ItemChecked);
			// 
			// fileName
			// 
			this.fileName.Text = "fileName";
			this.fileName.Width = 280;
			// 
			// duration
			// 
			this.duration.Text = "duration";
			this.duration.Width = 80;
			// 
			// selectAllButton
			// 
			this.selectAllButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.selectAllButton.Location = new System.Drawing.Point(12, 273);
			this.selectAllButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.selectAllButton.Name = "selectAllButton";
			this.selectAllButton.Size = new System.Drawing.Size(90, 23);
			this.selectAllButton.TabIndex = 4;
			this.selectAllButton.Text = "selectAll";
			this.selectAllButton.UseVisualStyleBackColor = true;
			this.selectAllButton.Click += new System.EventHandler(this.selectAllButton_Click);
			// 
			// clearAllButton
			// 
			this.clearAllButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.clearAllButton.Location = new System.Drawing.Point(108, 273);
			this.clearAllButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.clearAllButton.Name = "clearAllButton";
			this.clearAllButton.Size = new System.Drawing.Size(90, 23);
			this.clearAllButton.TabIndex = 5;
			this.clearAllButton.Text = "clearAll";
			this.clearAllButton.UseVisualStyleBackColor = true;
			this.clearAllButton.Click += new System.EventHandler(this.clearAllButton_Click);
			// 
			// DownloadSelectionDialog
			// 
			this.AcceptButton = this.downloadButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(442, 308);
			this.Controls.Add(this.clearAllButton);
			this.Controls.Add(this.selectAllButton);
			this.Controls.Add(this.fileListView);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.downloadButton);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DownloadSelectionDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "autoDownload";
			this.Load += new System.EventHandler(this.DownloadSelectionDialog_Load);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// 入力データProperty:ファイル一覧。
		/// </summary>
		public List<DictationFile> SelectedDictationFileList
		{
			// Returns the live list, which is empty until the download button has been pressed;
			// each press clears and refills the same instance.
			get { return selectedDictationFileList; }
		}

		/// <summary>
		/// 入力データ:ファイル一覧。
		/// </summary>
		private List<DictationFile> candidateDictationFileList = new List<DictationFile>();
		/// <summary>
		/// 選択されたファイル一覧。
		/// </summary>
		private List<DictationFile> selectedDictationFileList = new List<DictationFile>();

		/// <summary>
		/// ダウンロード選択ダイアログのコンストラクタ。
		/// </summary>
		/// <param name="dictationFileList">ファイル一覧</param>
		public DownloadSelectionDialog(List<DictationFile> dictationFileList)
		{
			// Keeps the caller's list reference; rows are built from it later in the Load handler,
			// not here.
			candidateDictationFileList = dictationFileList;

			InitializeComponent();

			//ファイル一覧のアイコンリストを初期化。
			InitializeFolderImageList();

			//Glossary対象文言を設定。
			this.Text = Glossary.GetString(3206);
			this.Icon = Resources.Icon_FD;
			this.downloadButton.Text = Glossary.GetString(3703);
			this.cancelButton.Text = Glossary.GetString(1002);
			this.selectAllButton.Text = Glossary.GetString(2012);
			this.clearAllButton.Text = Glossary.GetString(2013);
			// Column 0 holds the file name and column 1 the duration sub-item added by
			// DictationListViewItem.
			this.fileListView.Columns[0].Text = Glossary.GetString(2010);
			this.fileListView.Columns[1].Text = Glossary.GetString(2011);
		}

		/// <summary>
		/// リストビューのフォルダアイコンImageListを初期化します。
		/// </summary>
		private void InitializeFolderImageList()
		{
			// Cleared first so the keyed images below never duplicate. The string keys are what
			// each row uses to pick its icon.
			this.folderImageList.Images.Clear();
			
			this.folderImageList.Images.Add(ImageKeyFolderA, Resources.DM_TM_Icon_CloseFolderA_22);
			this.folderImageList.Images.Add(ImageKeyFolderB, Resources.DM_TM_Icon_CloseFolderB_22);
			this.folderImageList.Images.Add(ImageKeyFolderC, Resources.DM_TM_Icon_CloseFolderC_22);
			this.folderImageList.Images.Add(ImageKeyFolderD, Resources.DM_TM_Icon_CloseFolderD_22);
			this.folderImageList.Images.Add(ImageKeyFolderE, Resources.DM_TM_Icon_CloseFolderE_22);
			this.folderImageList.Images.Add(ImageKeyFolderF, Resources.DM_TM_Icon_CloseFolderF_22);
			this.folderImageList.Images.Add(ImageKeyFolderG, Resources.DM_TM_Icon_CloseFolderG_22);
			this.folderImageList.Images.Add(ImageKeyFolderOther, Resources.DM_TM_Icon_Folder_22);
		}

		/// <summary>
		/// 本ダイアログをメイン画面より前面に表示するためのおまじない。
		/// </summary>
		private void ShowTopScreen()
		{
			// Passing IntPtr.Zero asks only for the thread id of the foreground window's owner,
			// not its process id.
			int wndPid = Win32.GetWindowThreadProcessId(Win32.GetForegroundWindow(), IntPtr.Zero);
			int myThreadId = AppDomain.GetCurrentThreadId();
			// Attaches this thread's input to that thread so Activate can bring the dialog
			// forward, then detaches right after.
			Win32.AttachThreadInput(myThreadId, wndPid, true);
			Activate();
			Win32.AttachThreadInput(myThreadId, wndPid, false);
		}

		/// <summary>
		/// ダウンロード選択ダイアログオープン直後処理
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void DownloadSelectionDialog_Load(object sender, EventArgs e)
		{
			try
			{
				foreach (DictationFile dictation in this.candidateDictationFileList)
				{
					// Files whose SourceFolderType matches none of the seven cases keep the
					// generic folder icon, and a warning with the type is logged.
					string imageKey = ImageKeyFolderOther;

					switch (dictation.SourceFolderType)
					{
						case DictationFolder.FolderType.FolderA:
							imageKey = ImageKeyFolderA;
							break;
						case DictationFolder.FolderType.FolderB:
							imageKey = ImageKeyFolderB;
							break;
						case DictationFolder.FolderType.FolderC:
							imageKey = ImageKeyFolderC;
							break;
						case DictationFolder.FolderType.FolderD:
							imageKey = ImageKeyFolderD;
							break;
						case DictationFolder.FolderType.FolderE:
							imageKey = ImageKeyFolderE;
							break;
						case DictationFolder.FolderType.FolderF:
							imageKey = ImageKeyFolderF;
							break;
						case DictationFolder.FolderType.FolderG:
							imageKey = ImageKeyFolderG;
							break;
						default:
							DebugLogWritter.Warn(
								MethodBase.GetCurrentMethod(),
								"dictation.SourceFolderType=[{0}]",
								dictation.SourceFolderType.ToString());
							break;
					}

					// The image key is passed through to the base ListViewItem, which resolves it
					// against the list view's SmallImageList.
					DictationListViewItem dicItem = new DictationListViewItem(dictation, imageKey);
					this.fileListView.Items.Add(dicItem);
				}

				//ダイアログがメイン画面の背後に隠れないためのおまじない。
				this.ShowTopScreen();

			}
			catch (Exception ex)
			{
				// A failure stops filling mid-list; rows already added stay, and the dialog
				// remains open.
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
			}
		}

		/// <summary>
		/// ダウンロードクリック時処理。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void okButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Cleared first so repeated presses never accumulate duplicates. An empty list
				// view yields OK with an empty selection.
				this.selectedDictationFileList.Clear();

				// The loop casts every item to DictationListViewItem, which holds because Load
				// adds only that type.
				foreach (DictationListViewItem dicItem in this.fileListView.Items)
				{
					if (dicItem.Checked)
					{
						this.selectedDictationFileList.Add(dicItem.Dictation);
					}
				}

				// Setting DialogResult on a modal form ends ShowDialog with that result; Close
				// makes the exit explicit.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
			}
		}

		/// <summary>
		/// キャンセルクリック時処理。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			try
			{
				// The button also carries DialogResult.Cancel and is the form's CancelButton, so
				// Esc closes the dialog the same way.
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
			}
		}

		/// <summary>
		/// 「全選択」クリック時。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void selectAllButton_Click(object sender, EventArgs e)
		{
			try
			{
				foreach (ListViewItem item in this.fileListView.Items)
				{
					// Each change of a row's state raises ItemChecked, so the download button
					// state is recomputed per row.
					item.Checked = true;
				}
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
			}
		}

		/// <summary>
		/// 「全解除」クリック時処理。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void clearAllButton_Click(object sender, EventArgs e)
		{
			try
			{
				foreach (ListViewItem item in this.fileListView.Items)
				{
					// Unchecking every row leaves none checked, so the last ItemChecked disables
					// the download button.
					item.Checked = false;
				}
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
			}
		}

		/// <summary>
		/// ファイルリストチェック時処理。：「ダウンロード」ボタンActive制御。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void fileListView_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			try
			{
				// Stops at the first checked row. The button is enabled if any row is checked and
				// disabled when none is, for example after clear all.
				bool isChecked = false;
				foreach (ListViewItem item in this.fileListView.Items)
				{
					if (item.Checked)
					{
						isChecked = true;
						break;
					}
				}
				if (isChecked)
				{
					this.downloadButton.Enabled = true;
				}
				else
				{
					this.downloadButton.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
				MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
			}
		}
		
		/// <summary>
		/// lower.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// lower.
		/// </summary>
		private System.Windows.Forms.Button downloadButton;
		/// <summary>
		/// lower.
		/// </summary>
		private System.Windows.Forms.Button cancelButton;
		/// <summary>
		/// lower.
		/// </summary>
		private System.Windows.Forms.ImageList folderImageList;
		/// <summary>
		/// lower.
		/// </summary>
		private System.Windows.Forms.ListView fileListView;
		/// <summary>
		/// lower.
		/// </summary>
		private System.Windows.Forms.Button selectAllButton;
		/// <summary>
		/// lower.
		/// </summary>
		private System.Windows.Forms.Button clearAllButton;
		/// <summary>
		/// lower.
		/// </summary>
		private System.Windows.Forms.ColumnHeader fileName;
		/// <summary>
		/// lower.
		/// </summary>
		private System.Windows.Forms.ColumnHeader duration;
	}

	/// <summary>
	/// ダウンロード選択ダイアログのファイル一覧で、リストビュー項目に固有情報を保持させるためのサブクラス。
	/// </summary>
	public class DictationListViewItem : ListViewItem
	{
		/// <summary>
		/// このリストビュー項目が保持する、固有情報。
		/// </summary>
		private DictationFile dictation;

		/// <summary>
		/// このリストビュー項目が保持する、固有情報Peoperty。
		/// </summary>
		public DictationFile Dictation
		{
			get { return this.dictation; }
		}

		/// <summary>
		/// リストビュー項目のコンストラクタ。
		/// </summary>
		/// <param name="dictation">固有情報</param>
		/// <param name="imageKey">リストビュー内アイコンIndex</param>
		public DictationListViewItem(
			DictationFile dictation,
			string imageKey)
			: base(string.Empty, imageKey)
		{
			// The base constructor has set the icon key. The text is then replaced with the file
			// name, and the duration becomes the single sub-item shown in column 1.
			this.dictation = dictation;

			this.Text = this.dictation.FileName;

			string durationText = GetRecordingTimeText(this.dictation.RecordingTime);
			this.SubItems.Add(durationText);

			// Rows start checked; the owning dialog relies on this to preselect every candidate.
			this.Checked = true;
		}

		/// <summary>
		/// 録音時間(ミリ秒)をフォーマット。(hh:mm:ss)
		/// </summary>
		/// <param name="recordingTime">ミリ秒</param>
		/// <returns>フォーマット済み文字列</returns>
		private string GetRecordingTimeText(int recordingTime)
		{
			// Integer division truncates: 3725500 ms becomes 3725 s, giving hh 1, remainder 125,
			// mm 2, ss 5 and the text 01:02:05.
			recordingTime /= 1000;
			int hh = recordingTime / 3600;
			int mmAndss = recordingTime % 3600;
			int mm = mmAndss / 60;
			int ss = mmAndss % 60;
			// The 00 format pads to at least two digits without capping, so 100 hours or more
			// print with three or more hour digits; for example, 360000000 ms gives 100:00:00.
			string formattedDurationText = string.Format("{0:00}:{1:00}:{2:00}", hh, mm, ss);

			return formattedDurationText;
		}

	}
}
