/*
 * Shows and edits the recording bar settings: whether the bar stays on top, and which of eight
 * buttons appear on it. LoadOptions reads a CfgUsRecordingBar from CacheOptionManager, locks each
 * group according to the config's group and user fields, and ticks the boxes from their 1/0 flags.
 * WriteBackOptions writes the boxes back into the same object and stores it. The whole object is
 * written back, so fields the page has no control for stay as they were read.
 */
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// ユーザー設定のレコーディングバーのページ：バーを常に手前に表示するか、バーに表示するボタン（音量、速度、
	/// ノイズキャンセル、音質、チャンネル選択、インデックスマークの挿入・削除、プロパティ表示、表示モードの切り替え）。
	/// 017 の CfgUsRecordingBar（/RecordingBar）を編集します（ボタンの並び順と表示モードはそのまま残します）。
	/// </summary>
	public class UserSettingsRecordingBarDetailUC : SettingDetailUC
	{
		/// <summary>
		/// Kept from LoadOptions to WriteBackOptions; it is null when the cache had no entry, and
		/// then nothing is written.
		/// </summary>
		private CfgUsRecordingBar cfg;

		private LockGroupBox grpAlwaysOnTop;
		private CheckBox chkAlwaysOnTop;
		private LockGroupBox grpButtons;
		private CheckBox chkVolume;
		private CheckBox chkSpeedControl;
		private CheckBox chkNoiseCancel;
		private CheckBox chkToneControl;
		private CheckBox chkSelectChannel;
		private CheckBox chkIndexMark;
		private CheckBox chkPropertyView;
		private CheckBox chkSwitchViewMode;

		public UserSettingsRecordingBarDetailUC()
		{
			InitializeComponent();
			// Called after InitializeComponent so that it is given the finished control tree.
			SetControlChandedEvent(this.Controls);
		}

		/// <summary>
		/// Makes an auto-sized check box at the given position; its text is filled in later by
		/// SetEachProfileSettings.
		/// </summary>
		private CheckBox NewCheckBox(string name, int x, int y)
		{
			CheckBox checkBox = new CheckBox();
			checkBox.AutoSize = true;
			checkBox.Location = new Point(x, y);
			checkBox.Name = name;
			return checkBox;
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			grpAlwaysOnTop = new LockGroupBox();
			grpAlwaysOnTop.Location = new Point(8, 8);
			grpAlwaysOnTop.Size = new Size(460, 56);
			grpAlwaysOnTop.Name = "grpAlwaysOnTop";
			chkAlwaysOnTop = NewCheckBox("chkAlwaysOnTop", 12, 24);
			grpAlwaysOnTop.Controls.Add(chkAlwaysOnTop);

			grpButtons = new LockGroupBox();
			grpButtons.Location = new Point(8, 72);
			grpButtons.Size = new Size(460, 140);
			grpButtons.Name = "grpButtons";
			chkVolume = NewCheckBox("chkVolume", 12, 24);
			chkSpeedControl = NewCheckBox("chkSpeedControl", 12, 52);
			chkNoiseCancel = NewCheckBox("chkNoiseCancel", 12, 80);
			chkToneControl = NewCheckBox("chkToneControl", 12, 108);
			chkSelectChannel = NewCheckBox("chkSelectChannel", 230, 24);
			chkIndexMark = NewCheckBox("chkIndexMark", 230, 52);
			chkPropertyView = NewCheckBox("chkPropertyView", 230, 80);
			chkSwitchViewMode = NewCheckBox("chkSwitchViewMode", 230, 108);
			grpButtons.Controls.AddRange(new Control[] { chkVolume, chkSpeedControl, chkNoiseCancel, chkToneControl,
				chkSelectChannel, chkIndexMark, chkPropertyView, chkSwitchViewMode });

			this.Controls.Add(grpAlwaysOnTop);
			this.Controls.Add(grpButtons);
			this.Name = "UserSettingsRecordingBarDetailUC";
			this.Size = new Size(480, 230);
			this.ResumeLayout(false);
		}

		protected override void SetEachProfileSettings()
		{
			grpAlwaysOnTop.Text = Glossary.GetString((int)Glossary.ID.RECBAR_ALWAYS_ON_TOP_GROUP);
			chkAlwaysOnTop.Text = Glossary.GetString((int)Glossary.ID.RECBAR_ALWAYS_ON_TOP);
			grpButtons.Text = Glossary.GetString((int)Glossary.ID.RECBAR_BUTTONS);
			chkVolume.Text = Glossary.GetString((int)Glossary.ID.RECBAR_BUTTON_VOLUME);
			chkSpeedControl.Text = Glossary.GetString((int)Glossary.ID.RECBAR_BUTTON_SPEED);
			chkNoiseCancel.Text = Glossary.GetString((int)Glossary.ID.RECBAR_BUTTON_NOISE_CANCEL);
			chkToneControl.Text = Glossary.GetString((int)Glossary.ID.RECBAR_BUTTON_TONE);
			chkSelectChannel.Text = Glossary.GetString((int)Glossary.ID.RECBAR_BUTTON_CHANNEL);
			chkIndexMark.Text = Glossary.GetString((int)Glossary.ID.RECBAR_BUTTON_INDEX_MARK);
			chkPropertyView.Text = Glossary.GetString((int)Glossary.ID.RECBAR_BUTTON_PROPERTY_VIEW);
			chkSwitchViewMode.Text = Glossary.GetString((int)Glossary.ID.RECBAR_BUTTON_VIEW_MODE);
		}

		protected override void LoadOptions()
		{
			_blnDataLoading = true;
			// Reset first so that a failed read doesn't leave the previous load's object to be
			// written back.
			cfg = null;
			if (CacheOptionManager != null)
			{
				CacheOptionManager.GetCfgUsRecordingBar(out cfg);
			}
			if (cfg != null)
			{
				// GetLockCondition decides each group's lock from the group and user fields stored
				// for that setting.
				grpAlwaysOnTop.ControlLocked = GetLockCondition(cfg.strAlwaysOnTopGroup, cfg.strAlwaysOnTopUser);
				grpButtons.ControlLocked = GetLockCondition(cfg.strButtonCustomizationGroup, cfg.strButtonCustomizationUser);
				// Only the value 1 ticks a box; any other stored number reads as unticked.
				chkAlwaysOnTop.Checked = cfg.uiAlwaysOnTop == 1u;
				chkVolume.Checked = cfg.uiButtonCustomizationVolume == 1u;
				chkSpeedControl.Checked = cfg.uiButtonCustomizationSpeedControl == 1u;
				chkNoiseCancel.Checked = cfg.uiButtonCustomizationNoiseCancel == 1u;
				chkToneControl.Checked = cfg.uiButtonCustomizationToneControl == 1u;
				chkSelectChannel.Checked = cfg.uiButtonCustomizationSelectChannel == 1u;
				chkIndexMark.Checked = cfg.uiButtonCustomizationInsertDeleteIndexMark == 1u;
				chkPropertyView.Checked = cfg.uiButtonCustomizationPropertyView == 1u;
				chkSwitchViewMode.Checked = cfg.uiButtonCustomizationSwitchViewMode == 1u;
			}
			else
			{
				Log.Output(Log.LogType.Error, "UserSettingsRecordingBarDetailUC", "LoadOptions", "OptionManagerにUserSetting/RecordingBarのXML情報がない");
			}
			_blnDataLoading = false;
			base.LoadOptions();
		}

		public override bool WriteBackOptions()
		{
			// The base check runs first, and a false result stops the write.
			if (!base.WriteBackOptions())
			{
				return false;
			}
			if (cfg == null)
			{
				// 読めなかった設定は書き戻さない
				return true;
			}
			// BoolToUint turns each tick back into a flag in the same field that LoadOptions read
			// it from.
			cfg.uiAlwaysOnTop = BoolToUint(chkAlwaysOnTop.Checked);
			cfg.uiButtonCustomizationVolume = BoolToUint(chkVolume.Checked);
			cfg.uiButtonCustomizationSpeedControl = BoolToUint(chkSpeedControl.Checked);
			cfg.uiButtonCustomizationNoiseCancel = BoolToUint(chkNoiseCancel.Checked);
			cfg.uiButtonCustomizationToneControl = BoolToUint(chkToneControl.Checked);
			cfg.uiButtonCustomizationSelectChannel = BoolToUint(chkSelectChannel.Checked);
			cfg.uiButtonCustomizationInsertDeleteIndexMark = BoolToUint(chkIndexMark.Checked);
			cfg.uiButtonCustomizationPropertyView = BoolToUint(chkPropertyView.Checked);
			cfg.uiButtonCustomizationSwitchViewMode = BoolToUint(chkSwitchViewMode.Checked);
			// The page reports success only when the cache accepts the object.
			return CacheOptionManager.SetCfgUsRecordingBar(cfg) == Return.NoError;
		}
	}
}
