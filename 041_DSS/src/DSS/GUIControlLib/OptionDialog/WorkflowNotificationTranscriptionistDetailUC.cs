/*
 * Builds an options page for workflow notification settings: a check interval in minutes, which
 * cases to notify, whether to show a dialog or play a sound, and which columns the notification
 * dialog shows. The base class drives loading and saving through the overridden properties and
 * hooks, and each control's change handler calls ApplySetting. The interval checkbox is the master
 * switch: it enables the other controls and re-runs the dialog, sound and new-item handlers so
 * their dependent controls follow it. WriteBackOptions copies control states and the display item
 * list into the held settings object, but only after the base write succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Text;
using System.IO;
using OptionManagement;

using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
	public class WorkflowNotificationTranscriptionistDetailUC : WorkflowNotificationDetailUC
	{
		/// <summary>
		/// Holds every control of the page, so their layout and tab order live inside this one
		/// group.
		/// </summary>
		private DSS.GUIControlLib.OptionDialog.LockGroupBox grpNotification;
		private System.Windows.Forms.LinkLabel llblSetNotification;
		private System.Windows.Forms.Label lblMinute;
		/// <summary>
		/// Interval in minutes, limited by the designer to 1..999 with 1 as the start value, so the
		/// uint cast in WriteBackOptions can neither go negative nor overflow.
		/// </summary>
		private System.Windows.Forms.NumericUpDown updwnInterval;
		private System.Windows.Forms.CheckBox chkNotifyNewDictation;
		private System.Windows.Forms.CheckBox chkSoundNotification;
		private System.Windows.Forms.CheckBox chkDialogNotification;
		private System.Windows.Forms.CheckBox chkNotifyHighPriority;
		private System.Windows.Forms.CheckBox chkRemainDictation;
		/// <summary>
		/// Master switch: the five other checkboxes, the interval box, the minute label and the
		/// link label are enabled only while it is checked.
		/// </summary>
		private System.Windows.Forms.CheckBox chkSpecifiedInterval;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Button btnPlay;
		private System.Windows.Forms.TextBox txtSoundNotification;
		private System.Windows.Forms.Button btnConfigureDisplay;

		/// <summary>
		/// Settings object that WriteBackOptions and the display dialog write into; while it is
		/// null, WriteBackOptions writes nothing and returns false.
		/// </summary>
		private OptionManagement.CfgWfNotification _objCfgWfNotification = null;  // Workflow設定の保持用
		private System.Windows.Forms.Button btnFileSelect;

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region プロパティ
		// チェック状態から音声通知フラグを取得
		protected override bool EnablesNotificationSound
		{
			// Read by the base class to decide whether a sound file takes part in the setting.
			get { return chkSoundNotification.Checked; }
		}

		// UIから音声通知ファイルを取得
		protected override string NotificationSoundPath
		{
			// Raw text of the path box, returned before any conversion; PathToOption is applied
			// only when saving.
			get { return txtSoundNotification.Text; }
		}
		//UIの再生ボタンのEnabledプロパティを設定
		protected override bool EnablesSoundPlayButton
		{
			// Write-only, so the base class can switch the play button without knowing the
			// concrete control.
			set { btnPlay.Enabled = value; }
		}

		//UIの停止ボタンのEnabledプロパティを設定
		protected override bool EnablesSoundStopButton
		{
			set { btnStop.Enabled = value; }
		}
		#endregion //プロパティ


		#region コンストラクタ
		public WorkflowNotificationTranscriptionistDetailUC()
			: base()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Runs after InitializeComponent, so any of the overridden button properties it
			// reaches find their controls already created.
			InitializeSimplePlayer();
		}
		#endregion //コンストラクタ

		#region protectedメソッド
		/// <summary>
		/// コントロールに表示される文言を設定する
		/// ※文言はResourceより取得
		/// </summary>
		protected override void SetControls()
		{
			// All labels come from Glossary by numeric id; the designer's placeholder texts such
			// as "checkBox1" are replaced here.
			grpNotification.Text = Glossary.GetString(1091); // "通知設定";
			chkSpecifiedInterval.Text = Glossary.GetString(1729); //"指定の間隔で確認する"; 
			lblMinute.Text = Glossary.GetString(1724);  // "分"; 
			llblSetNotification.Text = Glossary.GetString(1762); //"「表示デザイン設定」へ"
			chkRemainDictation.Text = Glossary.GetString(1750); // "自分あて未完了の原稿があれば通知"; 
			chkNotifyHighPriority.Text = Glossary.GetString(1728); //"優先度の高い原稿があれば通知"; 
			chkDialogNotification.Text = Glossary.GetString(1676); // "ダイアログを表示して通知 - 原稿リストなどを表示"; 
			btnConfigureDisplay.Text = Glossary.GetString(1635) + "..."; //"表示設定 - 表示内容や列の順番などを設定"; 
			chkSoundNotification.Text = Glossary.GetString(1768); // "音で知らせる";
			chkNotifyNewDictation.Text = Glossary.GetString(1726); // "自分に割り当てられた新規原稿があれば原稿一覧を開いて視覚的に知らせる"; 

			btnPlay.Image = Accessor.GetImage("DM_TM_Icon_Playback1_22");
			btnStop.Image = Accessor.GetImage("DM_TM_Icon_Stop_22");
			// The link to the display design page is hidden entirely when folder design is not
			// viewable, not just disabled.
			llblSetNotification.Visible = ViewableOptionsData.IsDisplayFolderDesign;
		}

		/// <summary>
		/// Builds the default column set for the display dialog's reset: eight items with orders 1
		/// through 8, where items 4, 7 and 8 start hidden (Visible 0) and the rest start shown
		/// (Visible 1).
		/// </summary>
		protected override List<ConfigureNotificationDialog.DisplayItem> CreateDisplayItemListForReset()
		{
			List<ConfigureNotificationDialog.DisplayItem> l_DisplayItemListForReset = new List<ConfigureNotificationDialog.DisplayItem>();
			uint l_StandardOrder = 1;	//表示順
			//優先度
			l_DisplayItemListForReset.Add(new ConfigureNotificationDialog.DisplayItem()
			{
				Visible = 1, Order = l_StandardOrder // 表示順
				, Name = Glossary.GetString(1109)	// 表示項目名
			});
			// Each item takes the current counter and then bumps it, so orders follow the order of
			// the Add calls; inserting an item shifts every later order by one.
			l_StandardOrder++;
			//タスク名
			l_DisplayItemListForReset.Add(new ConfigureNotificationDialog.DisplayItem()
			{
				Visible = 1, Order = l_StandardOrder // 表示順
				, Name = Glossary.GetString(1031)	// 表示項目名
			});
			l_StandardOrder++;
			//作成者 ： タスクの入力者名　つまり「作成者」
			l_DisplayItemListForReset.Add(new ConfigureNotificationDialog.DisplayItem()
			{
				Visible = 1, Order = l_StandardOrder // 表示順
				, Name = Glossary.GetString(1004)	// 表示項目名
			});
			l_StandardOrder++;
			//送り先： 入力時の宛先（送り先名）
			l_DisplayItemListForReset.Add(new ConfigureNotificationDialog.DisplayItem()
			{
				Visible = 0, Order = l_StandardOrder // 表示順
				, Name = Glossary.GetString(1990)	// 表示項目名
			});
			l_StandardOrder++;
			//フォルダー：（フォルダー名）
			l_DisplayItemListForReset.Add(new ConfigureNotificationDialog.DisplayItem()
			{
				Visible = 1, Order = l_StandardOrder // 表示順
				, Name = Glossary.GetString(1843)	// 表示項目名
			});
			l_StandardOrder++;
			//受信日時 ： 「転送」原稿を受信した時間
			l_DisplayItemListForReset.Add(new ConfigureNotificationDialog.DisplayItem()
			{
				Visible = 1, Order = l_StandardOrder // 表示順
				, Name = Glossary.GetString(1564)	// 表示項目名
			});
			l_StandardOrder++;
			//送信者： 送信者IDに対応した人名
			l_DisplayItemListForReset.Add(new ConfigureNotificationDialog.DisplayItem()
			{
				Visible = 0, Order = l_StandardOrder // 表示順
				, Name = Glossary.GetString(1123)	// 表示項目名
			});
			l_StandardOrder++;
			//備考： 備考
			l_DisplayItemListForReset.Add(new ConfigureNotificationDialog.DisplayItem()
			{
				Visible = 0, Order = l_StandardOrder // 表示順
				, Name = Glossary.GetString(1009)	// 表示項目名
			});
			l_StandardOrder++;

			return l_DisplayItemListForReset;
		}

		/// <summary>
		/// The two names here use the same Glossary ids as the first two reset items, 1109 and
		/// 1031, so the dialog can match them by name.
		/// </summary>
		protected override List<string> CreateFixedDisplayItemNameList()
		{
			List<string> l_FixedDisplayItemNameList = new List<string>() // 表示項目名
			{ 
				Glossary.GetString(1109), 
				Glossary.GetString(1031) 
			};
			return l_FixedDisplayItemNameList;
		}

		/// <summary>
		/// Leaves both lists unchanged, so the dialog receives the names exactly as they were
		/// built.
		/// </summary>
		protected override void RefreshItemName(
			ref List<ConfigureNotificationDialog.DisplayItem> displayItemListForReset
			, ref List<ConfigureNotificationDialog.DisplayItem> displayItemList)
		{
			return;
		}

		/// <summary>
		/// 設定を書き戻す
		/// </summary>
		/// <returns>書き戻しの成功：true、失敗：false</returns>
		public override bool WriteBackOptions()
		{
			bool blnResult = false;

			// With no settings object the base write is skipped as well, and false is returned.
			if (_objCfgWfNotification != null)
			{
				// The base part is written first; if it fails, none of this page's values reach
				// the settings object.
				blnResult = base.WriteBackOptions();
				if (blnResult)
				{
					_objCfgWfNotification.uiNotificationNotifyNewDictation = BoolToUint(chkSpecifiedInterval.Checked);
					_objCfgWfNotification.uiNotificationInterval			= (uint)(updwnInterval.Value);
					_objCfgWfNotification.uiNotificationRemaindDictation	= BoolToUint(chkRemainDictation.Checked);
					_objCfgWfNotification.uiNotificationHighPriorityDictation = BoolToUint(chkNotifyHighPriority.Checked);
					_objCfgWfNotification.uiNotificationDialogNotification	= BoolToUint(chkDialogNotification.Checked); 

					_objCfgWfNotification.uiNotificationSoundNotification	= BoolToUint(chkSoundNotification.Checked);
					_objCfgWfNotification.strNotificationSoundFile			= PathToOption(txtSoundNotification.Text);
					_objCfgWfNotification.uiNotificationClosing				= BoolToUint(chkNotifyNewDictation.Checked);

					var l_DisplayItemList = DisplayItemList;
					// Index 17 is read first because its order is passed as the second argument of
					// every Set...Order call below; for example, a comment order of 3 goes to all
					// seventeen setters.
					_objCfgWfNotification.uiNotificationCommentDisplay		= l_DisplayItemList[17].Visible;
					uint l_CommentOrder = l_DisplayItemList[17].Order;
					_objCfgWfNotification.SetNotificationCommentOrder(l_CommentOrder);

					// Entries 0 to 16 map by position: priority, file name, author, worktype,
					// folder, received, sender, then option items 1 to 10. Reordering the list or
					// the blocks below would store each Visible and Order value under the wrong
					// field, and a list with fewer than 18 entries throws
					// ArgumentOutOfRangeException.
					int l_Index = 0;
					_objCfgWfNotification.uiNotificationPriorityLevel = l_DisplayItemList[l_Index].Visible;
					_objCfgWfNotification.SetNotificationPriorityLevelOrder(l_DisplayItemList[l_Index].Order, l_CommentOrder);
					l_Index++;

					_objCfgWfNotification.uiNotificationFileName = l_DisplayItemList[l_Index].Visible;
					_objCfgWfNotification.SetNotificationFileNameOrder(l_DisplayItemList[l_Index].Order, l_CommentOrder);
					l_Index++;

					_objCfgWfNotification.uiNotificationAuthorID = l_DisplayItemList[l_Index].Visible;
					_objCfgWfNotification.SetNotificationAuthorIDOrder(l_DisplayItemList[l_Index].Order, l_CommentOrder);
					l_Index++;

					_objCfgWfNotification.uiNotificationWorkTypeID = l_DisplayItemList[l_Index].Visible;
					_objCfgWfNotification.SetNotificationWorktypeIDOrder(l_DisplayItemList[l_Index].Order, l_CommentOrder);
					l_Index++;

					_objCfgWfNotification.uiNotificationFolder = l_DisplayItemList[l_Index].Visible;
					_objCfgWfNotification.SetNotificationFolderOrder(l_DisplayItemList[l_Index].Order, l_CommentOrder);
					l_Index++;

					_objCfgWfNotification.uiNotificationReceived = l_DisplayItemList[l_Index].Visible;
					_objCfgWfNotification.SetNotificationReceivedOrder(l_DisplayItemList[l_Index].Order, l_CommentOrder);
					l_Index++;

					_objCfgWfNotification.uiNotificationSender = l_DisplayItemList[l_Index].Visible;
					_objCfgWfNotification.SetNotificationSenderOrder(l_DisplayItemList[l_Index].Order, l_CommentOrder);
					l_Index++;

					_objCfgWfNotification.uiNotificationOptionItem1 = l_DisplayItemList[l_Index].Visible;
					_objCfgWfNotification.SetNotificationOptionItem1Order(l_DisplayItemList[l_Index].Order, l_CommentOrder);
					l_Index++;

					_objCfgWfNotification.uiNotificationOptionItem2 = l_DisplayItemList[l_Index].Visible;
					_objCfgWfNotification.SetNotificationOptionItem2Order(l_DisplayItemList[l_Index].Order, l_CommentOrder);
					l_Index++;

					_objCfgWfNotification.uiNotificationOptionItem3 = l_DisplayItemList[l_Index].Visible;
					_objCfgWfNotification.SetNotificationOptionItem3Order(l_DisplayItemList[l_Index].Order, l_CommentOrder);
					l_Index++;

					_objCfgWfNotification.uiNotificationOptionItem4 = l_DisplayItemList[l_Index].Visible;
					_objCfgWfNotification.SetNotificationOptionItem4Order(l_DisplayItemList[l_Index].Order, l_CommentOrder);
					l_Index++;

					_objCfgWfNotification.uiNotificationOptionItem5 = l_DisplayItemList[l_Index].Visible;
					_objCfgWfNotification.SetNotificationOptionItem5Order(l_DisplayItemList[l_Index].Order, l_CommentOrder);
					l_Index++;

					_objCfgWfNotification.uiNotificationOptionItem6 = l_DisplayItemList[l_Index].Visible;
					_objCfgWfNotification.SetNotificationOptionItem6Order(l_DisplayItemList[l_Index].Order, l_CommentOrder);
					l_Index++;

					_objCfgWfNotification.uiNotificationOptionItem7 = l_DisplayItemList[l_Index].Visible;
					_objCfgWfNotification.SetNotificationOptionItem7Order(l_DisplayItemList[l_Index].Order, l_CommentOrder);
					l_Index++;

					_objCfgWfNotification.uiNotificationOptionItem8 = l_DisplayItemList[l_Index].Visible;
					_objCfgWfNotification.SetNotificationOptionItem8Order(l_DisplayItemList[l_Index].Order, l_CommentOrder);
					l_Index++;

					_objCfgWfNotification.uiNotificationOptionItem9 = l_DisplayItemList[l_Index].Visible;
					_objCfgWfNotification.SetNotificationOptionItem9Order(l_DisplayItemList[l_Index].Order, l_CommentOrder);
					l_Index++;

					_objCfgWfNotification.uiNotificationOptionItem10 = l_DisplayItemList[l_Index].Visible;
					_objCfgWfNotification.SetNotificationOptionItem10Order(l_DisplayItemList[l_Index].Order, l_CommentOrder);
					l_Index++;
				}
			}

			return blnResult;
		}

		/// <summary>
		/// 設定を読み込んで画面に表示する
		/// </summary>
		protected override void LoadOptions()
		{
			// Clears the base class's loading flag before the base loads the options and fills the
			// controls.
			_blnDataLoading=false;
			base.LoadOptions();
		}

		protected override void FocusSoundPlayButton()
		{
			btnPlay.Focus();
		}
		#endregion //protectedメソッド


		#region privateメソッド
		/// <summary>
		/// 指定の間隔で確認するチェックボックスのON/OFF切り替え
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkSpecifiedInterval_CheckedChanged(object sender, System.EventArgs e)
		{
			//各チェックボックスのENABLE/DISABLE切り替え
			updwnInterval.Enabled = chkSpecifiedInterval.Checked;
			// The four controls that depend on a second checkbox are handled by re-running that
			// checkbox's handler below, because enabling a checkbox does not raise its
			// CheckedChanged.
			lblMinute.Enabled = chkSpecifiedInterval.Checked;
			llblSetNotification.Enabled = chkSpecifiedInterval.Checked;

			chkRemainDictation.Enabled = chkSpecifiedInterval.Checked;
			chkNotifyHighPriority.Enabled = chkSpecifiedInterval.Checked;
			chkDialogNotification.Enabled = chkSpecifiedInterval.Checked;
			chkSoundNotification.Enabled = chkSpecifiedInterval.Checked;
			chkNotifyNewDictation.Enabled = chkSpecifiedInterval.Checked;

			// These handlers AND their own checkbox with the master switch, so calling them here
			// disables the configure button, the sound path and the play and file buttons whenever
			// the master switch goes off.
			chkDialogNotification_CheckedChanged(sender, e);
			chkSoundNotification_CheckedChanged(sender, e);
			chkNotifyNewDictation_CheckedChanged(sender, e);
			// ApplySetting therefore runs several times per toggle, once from each handler called
			// above and once here.
			ApplySetting();
		}

		private void updwnInterval_TextChanged(object sender, System.EventArgs e)
		{
			// TextChanged fires on every typed character, not only on spin clicks, so each
			// keystroke is applied.
			ApplySetting();
		}

		private void llblSetNotification_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			//ユーザ設定の場合は、Folder Designのユーザ設定へ
			//グループ設定の場合は、FolderDesignのグループ設定へ
			uint l_uiProfile = (uint)(OptionBaseForm.ProfileType.System == Profile || OptionBaseForm.ProfileType.AuthorGroup == Profile ? 3 : 103);

			//表示デザイン設定へ切り替え
			OnChangeCategory(OptionBaseForm.CategoryType.Workflow.ToString()
				,WorkflowSettingUC.SubCategoryType.NotificationTM.ToString()
				,OptionBaseForm.CategoryType.FolderDesign.ToString()
				,l_uiProfile);
		}

		private void chkRemainDictation_CheckedChanged(object sender, System.EventArgs e)
		{
			ApplySetting();
		}

		private void chkNotifyHighPriority_CheckedChanged(object sender, System.EventArgs e)
		{
			ApplySetting();
		}

		private void chkDialogNotification_CheckedChanged(object sender, System.EventArgs e)
		{
			// The configure button needs both the dialog option and the master switch, so it stays
			// disabled when either is off.
			btnConfigureDisplay.Enabled = chkDialogNotification.Checked && chkSpecifiedInterval.Checked;	//表示設定ボタン
			ApplySetting();
		}

		/// <summary>
		/// 表示設定ボタンをクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnConfigureDisplay_Click(object sender, System.EventArgs e)
		{
			//現在の表示デザイン設定を他言語も含めた項目に更新する。
			var l_DisplayItemListForReset = DisplayItemListForReset;
			// Properties cannot be passed by ref, so both lists are copied to locals, passed
			// through RefreshItemName and assigned back.
			var l_DisplayItemList = DisplayItemList;
			RefreshItemName(
				 ref l_DisplayItemListForReset
				, ref l_DisplayItemList);
			DisplayItemListForReset = l_DisplayItemListForReset;
			DisplayItemList = l_DisplayItemList;

			// The dialog receives the reset defaults and the fixed names at construction, and the
			// current list and auto-close settings afterwards.
			ConfigureNotificationDialog dlg = new ConfigureNotificationDialog(DisplayItemListForReset, FixedDisplayItemNameList);
			dlg.StartPosition = FormStartPosition.CenterParent;

			//表示デザインの設定を読み込む
			dlg.SetDisplayItemList(DisplayItemList);
			dlg.AutoClosing = UintToBool(_objCfgWfNotification.uiNotificationAutoClosing);
			dlg.AutoClosingTime = _objCfgWfNotification.uiNotificationClosingTime;

			// On Cancel neither DisplayItemList nor the settings object changes; only OK copies
			// the dialog's values back and applies them.
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				//表示デザインの設定を書き戻す
				DisplayItemList = dlg.GetDisplayItemList();
				_objCfgWfNotification.uiNotificationClosingTime = (uint)dlg.AutoClosingTime;
				_objCfgWfNotification.uiNotificationAutoClosing = BoolToUint(dlg.AutoClosing);
				ApplySetting();
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is released here.
			dlg.Dispose();
		}

		private void chkSoundNotification_CheckedChanged(object sender, System.EventArgs e)
		{
			// The stop button is left alone here; only the play and stop handlers change it.
			bool blnEnabled = chkSoundNotification.Checked && chkSpecifiedInterval.Checked;
			txtSoundNotification.Enabled = blnEnabled;
			btnPlay.Enabled = blnEnabled;
			btnFileSelect.Enabled = blnEnabled;
			ApplySetting();
		}

		private void txtSoundNotification_TextChanged(object sender, System.EventArgs e)
		{
			ApplySetting();
		}

		private void btnPlay_Click(object sender, System.EventArgs e)
		{
			// Playback needs both a working player and an existing file; otherwise a warning shows
			// the path, an error is logged and the buttons stay as they are.
			if (!ValidatesSoundPlayer() ||
				!File.Exists(txtSoundNotification.Text))
			{
				MessageBox.Show(
					string.Format(Glossary.GetString(2068), 
					txtSoundNotification.Text),
					Glossary.GetString(1091),
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				Log.Output(Log.LogType.Error, "WorkflowNotificationDetailUC",
					"btnPlay_Click",
					"SimplePlayerの生成に失敗しているかファイルが存在しないので音声ファイルを再生できない");
				return;
			}

			//UIの更新
			btnStop.Enabled = true;
			// Play is disabled while stop is enabled, so only one of the two can be clicked during
			// playback.
			btnPlay.Enabled = false;
			IsPlayingNow = false;

			//音声ファイル再生処理
			PlayWaveFile(txtSoundNotification.Text);
			btnStop.Focus();
		}

		// 再生停止ボタンイベント
		private void btnStop_Click(object sender, System.EventArgs e)
		{
			StopWave();

			//UIの更新
			btnStop.Enabled = false;
			btnPlay.Enabled = true;
			IsPlayingNow = false;
			// Focus returns to play, mirroring btnPlay_Click, which moves focus to stop.
			btnPlay.Focus();
		}

		private void btnFileSelect_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.OpenFileDialog og = new System.Windows.Forms.OpenFileDialog();
			string strFilter = Glossary.GetString(1153); // "サウンドファイル";
			strFilter += "(*.wav)|*.wav";
			og.Filter = strFilter;
			// An existing file is preselected; otherwise the dialog opens in the directory that
			// the [MediaFolder] alias resolves to.
			if (File.Exists(txtSoundNotification.Text))
			{
				//通知音設定欄に入力済でありそのファイルが存在するならそれを初期表示
				og.FileName = txtSoundNotification.Text;
			}
			else
			{
				//通知音設定欄のファイルが存在しないなら[MediaFolder]を取得して初期表示
				string dir;
				UtilDataManager.GetInstance().OptionManager.Alias2Dir("[MediaFolder]", out dir);
				og.InitialDirectory = dir;
			}

			// Only OK replaces the path, and setting Text raises txtSoundNotification_TextChanged,
			// which applies the change.
			if (og.ShowDialog() == DialogResult.OK)
				txtSoundNotification.Text = og.FileName;
			og.Dispose();
		}

		private void chkNotifyNewDictation_CheckedChanged(object sender, System.EventArgs e)
		{
			ApplySetting();
		}

		private void chkNotificationLock_CheckedChanged(object sender, System.EventArgs e)
		{
			ApplySetting();
		}

		//入力完了後に最大値最小値外のテキストが入力されているならそれを入力完了前の値に修正する
		//入力状態の値と一致しないのならControlValueChangedイベントと矛盾が発生しエラー

		private void updwnInterval_Leave(object sender, System.EventArgs e)
		{
			// Reading Value makes the control settle the typed text into a number within
			// Minimum..Maximum (1..999); writing it back keeps Text and Value the same.
			if(sender is NumericUpDown)
				((Control)sender).Text = ((NumericUpDown)sender).Value.ToString();
		}
		#endregion //privateメソッド

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.grpNotification = new LockGroupBox();
			this.btnFileSelect = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.btnPlay = new System.Windows.Forms.Button();
			this.txtSoundNotification = new System.Windows.Forms.TextBox();
			this.lblMinute = new System.Windows.Forms.Label();
			this.btnConfigureDisplay = new System.Windows.Forms.Button();
			this.llblSetNotification = new System.Windows.Forms.LinkLabel();
			this.updwnInterval = new System.Windows.Forms.NumericUpDown();
			this.chkNotifyNewDictation = new System.Windows.Forms.CheckBox();
			this.chkSoundNotification = new System.Windows.Forms.CheckBox();
			this.chkDialogNotification = new System.Windows.Forms.CheckBox();
			this.chkNotifyHighPriority = new System.Windows.Forms.CheckBox();
			this.chkRemainDictation = new System.Windows.Forms.CheckBox();
			this.chkSpecifiedInterval = new System.Windows.Forms.CheckBox();
			this.grpNotification.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.updwnInterval)).BeginInit();
			this.SuspendLayout();

			// 
			// grpNotification
			//
			this.grpNotification.Controls.Add(this.btnFileSelect);
			this.grpNotification.Controls.Add(this.btnStop);
			this.grpNotification.Controls.Add(this.btnPlay);
			this.grpNotification.Controls.Add(this.txtSoundNotification);
			this.grpNotification.Controls.Add(this.lblMinute);
			this.grpNotification.Controls.Add(this.btnConfigureDisplay);
			this.grpNotification.Controls.Add(this.llblSetNotification);
			this.grpNotification.Controls.Add(this.updwnInterval);
			this.grpNotification.Controls.Add(this.chkNotifyNewDictation);
			this.grpNotification.Controls.Add(this.chkSoundNotification);
			this.grpNotification.Controls.Add(this.chkDialogNotification);
			this.grpNotification.Controls.Add(this.chkNotifyHighPriority);
			this.grpNotification.Controls.Add(this.chkRemainDictation);
			this.grpNotification.Controls.Add(this.chkSpecifiedInterval);
			this.grpNotification.ExecudeControls = new System.Collections.ArrayList();
			this.grpNotification.Location = new System.Drawing.Point(16, 8);
			this.grpNotification.Name = "grpNotification";
			this.grpNotification.Size = new System.Drawing.Size(600, 315);
			this.grpNotification.TabIndex = 0;
			this.grpNotification.TabStop = false;
			this.grpNotification.Text = "groupBox1";
			//
			// btnFileSelect
			//
			this.btnFileSelect.Enabled = false;
			this.btnFileSelect.Location = new System.Drawing.Point(447, 235);
			this.btnFileSelect.Name = "btnFileSelect";
			this.btnFileSelect.Size = new System.Drawing.Size(25, 23);
			this.btnFileSelect.TabIndex = 12;
			this.btnFileSelect.Text = "...";
			this.btnFileSelect.UseVisualStyleBackColor = true;
			this.btnFileSelect.Click += new System.EventHandler(this.btnFileSelect_Click);

			//
			// btnStop
			//
			this.btnStop.Enabled = false;
			this.btnStop.Location = new System.Drawing.Point(399, 235);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(35, 23);
			this.btnStop.TabIndex = 11;
			this.btnStop.UseVisualStyleBackColor = true;
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);

			//
			// btnPlay
			//
			this.btnPlay.Enabled = false;
			this.btnPlay.Location = new System.Drawing.Point(365, 235);
			this.btnPlay.Name = "btnPlay";
			this.btnPlay.Size = new System.Drawing.Size(35, 23);
			this.btnPlay.TabIndex = 10;
			this.btnPlay.UseVisualStyleBackColor = true;
			this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);

			//
			// txtSoundNotification
			//
			this.txtSoundNotification.Enabled = false;
			this.txtSoundNotification.Location = new System.Drawing.Point(108, 235);
			this.txtSoundNotification.MaxLength = 260;
			this.txtSoundNotification.Name = "txtSoundNotification";
			this.txtSoundNotification.Size = new System.Drawing.Size(251, 21);
			this.txtSoundNotification.TabIndex = 9;
			this.txtSoundNotification.TextChanged += new System.EventHandler(this.txtSoundNotification_TextChanged);

			//
			// lblMinute
			//
			this.lblMinute.AutoSize = true;
			this.lblMinute.Enabled = false;
			this.lblMinute.Location = new System.Drawing.Point(180, 68);
			this.lblMinute.Name = "lblMinute";
			this.lblMinute.Size = new System.Drawing.Size(41, 15);
			this.lblMinute.TabIndex = 2;
			this.lblMinute.Text = "label1";

			//
			// btnConfigureDisplay
			//
			this.btnConfigureDisplay.Enabled = false;
			this.btnConfigureDisplay.Location = new System.Drawing.Point(295, 171);
			this.btnConfigureDisplay.Name = "btnConfigureDisplay";
			this.btnConfigureDisplay.Size = new System.Drawing.Size(121, 23);
			this.btnConfigureDisplay.TabIndex = 7;
			this.btnConfigureDisplay.Text = "button1";
			this.btnConfigureDisplay.UseVisualStyleBackColor = true;
			this.btnConfigureDisplay.Click += new System.EventHandler(this.btnConfigureDisplay_Click);

			//
			// llblSetNotification
			//
			this.llblSetNotification.AutoSize = true;
			this.llblSetNotification.Enabled = false;
			this.llblSetNotification.Location = new System.Drawing.Point(255, 68);
			this.llblSetNotification.Name = "llblSetNotification";
			this.llblSetNotification.Size = new System.Drawing.Size(64, 15);
			this.llblSetNotification.TabIndex = 3;
			this.llblSetNotification.TabStop = true;
			this.llblSetNotification.Text = "linkLabel1";
			this.llblSetNotification.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblSetNotification_LinkClicked);

			//
			// updwnInterval
			//
			this.updwnInterval.Enabled = false;
			this.updwnInterval.Location = new System.Drawing.Point(129, 65);
			this.updwnInterval.Maximum = new decimal(new int[] {
														999,
														0,
														0,
														0});
			this.updwnInterval.Minimum = new decimal(new int[] {
														1,
														0,
														0,
														0});
			this.updwnInterval.Name = "updwnInterval";
			this.updwnInterval.Size = new System.Drawing.Size(45, 21);
			this.updwnInterval.TabIndex = 1;
			this.updwnInterval.Value = new decimal(new int[] {
														1,
														0,
														0,
														0});
			this.updwnInterval.TextChanged += new System.EventHandler(this.updwnInterval_TextChanged);
			this.updwnInterval.Leave += new System.EventHandler(this.updwnInterval_Leave);

			//
			// chkNotifyNewDictation
			//
			this.chkNotifyNewDictation.Enabled = false;
			this.chkNotifyNewDictation.Location = new System.Drawing.Point(56, 267);
			this.chkNotifyNewDictation.Name = "chkNotifyNewDictation";
			this.chkNotifyNewDictation.Size = new System.Drawing.Size(528, 38);
			this.chkNotifyNewDictation.TabIndex = 13;
			this.chkNotifyNewDictation.Text = "checkBox6";
			this.chkNotifyNewDictation.UseVisualStyleBackColor = true;
			this.chkNotifyNewDictation.CheckedChanged += new System.EventHandler(this.chkNotifyNewDictation_CheckedChanged);

			//
			// chkSoundNotification
			//
			this.chkSoundNotification.AutoSize = true;
			this.chkSoundNotification.Enabled = false;
			this.chkSoundNotification.Location = new System.Drawing.Point(56, 203);
			this.chkSoundNotification.Name = "chkSoundNotification";
			this.chkSoundNotification.Size = new System.Drawing.Size(85, 19);
			this.chkSoundNotification.TabIndex = 8;
			this.chkSoundNotification.Text = "checkBox5";
			this.chkSoundNotification.UseVisualStyleBackColor = true;
			this.chkSoundNotification.CheckedChanged += new System.EventHandler(this.chkSoundNotification_CheckedChanged);

			//
			// chkDialogNotification
			//
			this.chkDialogNotification.AutoSize = true;
			this.chkDialogNotification.Enabled = false;
			this.chkDialogNotification.Location = new System.Drawing.Point(56, 171);
			this.chkDialogNotification.Name = "chkDialogNotification";
			this.chkDialogNotification.Size = new System.Drawing.Size(85, 19);
			this.chkDialogNotification.TabIndex = 6;
			this.chkDialogNotification.Text = "checkBox4";
			this.chkDialogNotification.UseVisualStyleBackColor = true;
			this.chkDialogNotification.CheckedChanged += new System.EventHandler(this.chkDialogNotification_CheckedChanged);

			//
			// chkNotifyHighPriority
			//
			this.chkNotifyHighPriority.AutoSize = true;
			this.chkNotifyHighPriority.Enabled = false;
			this.chkNotifyHighPriority.Location = new System.Drawing.Point(56, 139);
			this.chkNotifyHighPriority.Name = "chkNotifyHighPriority";
			this.chkNotifyHighPriority.Size = new System.Drawing.Size(85, 19);
			this.chkNotifyHighPriority.TabIndex = 5;
			this.chkNotifyHighPriority.Text = "checkBox3";
			this.chkNotifyHighPriority.UseVisualStyleBackColor = true;
			this.chkNotifyHighPriority.CheckedChanged += new System.EventHandler(this.chkNotifyHighPriority_CheckedChanged);

			//
			// chkRemainDictation
			//
			this.chkRemainDictation.Enabled = false;
			this.chkRemainDictation.Location = new System.Drawing.Point(56, 89);
			this.chkRemainDictation.Name = "chkRemainDictation";
			this.chkRemainDictation.Size = new System.Drawing.Size(528, 38);
			this.chkRemainDictation.TabIndex = 4;
			this.chkRemainDictation.Text = "checkBox2";
			this.chkRemainDictation.UseVisualStyleBackColor = true;
			this.chkRemainDictation.CheckedChanged += new System.EventHandler(this.chkRemainDictation_CheckedChanged);

			//
			// chkSpecifiedInterval
			//
			this.chkSpecifiedInterval.Location = new System.Drawing.Point(24, 24);
			this.chkSpecifiedInterval.Name = "chkSpecifiedInterval";
			this.chkSpecifiedInterval.Size = new System.Drawing.Size(493, 38);
			this.chkSpecifiedInterval.TabIndex = 0;
			this.chkSpecifiedInterval.Text = "checkBox1";
			this.chkSpecifiedInterval.UseVisualStyleBackColor = true;
			this.chkSpecifiedInterval.CheckedChanged += new System.EventHandler(this.chkSpecifiedInterval_CheckedChanged);

			//
			// WorkflowNotificationTranscriptionistDetailUC
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpNotification);
			this.Name = "WorkflowNotificationTranscriptionistDetailUC";
			this.grpNotification.ResumeLayout(false);
			this.grpNotification.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.updwnInterval)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			// Releases the designer container only during explicit disposal and only when it
			// exists, then lets the base release the rest.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
