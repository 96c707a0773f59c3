/*
 * Shows and edits whether the transcribe bar counter shows the length or the remaining time, kept
 * in the uiLength field of a CfgUsPlaybackControl. It uses the object passed to the constructor,
 * or else reads one from CacheOptionManager. It writes only uiLength back and then stores the
 * whole object.
 */
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// ユーザー設定のトランスクライブバーのページ：バーのカウンターに口述の長さを表示するか、残り時間を表示するか
	/// （017 の CfgUsPlaybackControl の /PlaybackControl/ControlIndication/Length：1 = 長さ、2 = 残り時間。
	/// PlayButtonEventOperation.RestoreDiaplayLengthInstedOfRemaining がトランスクライブバーに反映します）。
	/// </summary>
	public class UserSettingsTranscribeBarDetailUC : SettingDetailUC
	{
		/// <summary>
		/// These are the only two uiLength values this page writes; on reading, every value other
		/// than ShowRemaining is treated as ShowLength.
		/// </summary>
		private const uint ShowLength = 1;
		private const uint ShowRemaining = 2;

		/// <summary>外から渡された設定（Express の再生操作のページと共有する）。null ならキャッシュから読む</summary>
		private readonly CfgUsPlaybackControl sharedCfg;
		private CfgUsPlaybackControl cfg;

		private LockGroupBox grpCounter;
		private RadioButton rdoLength;
		private RadioButton rdoRemaining;

		public UserSettingsTranscribeBarDetailUC()
			: this(null)
		{
		}

		/// <param name="cfgUsPlaybackControl">編集する設定（null ならページのキャッシュオプションマネージャーから読む）</param>
		public UserSettingsTranscribeBarDetailUC(CfgUsPlaybackControl cfgUsPlaybackControl)
		{
			sharedCfg = cfgUsPlaybackControl;
			InitializeComponent();
			SetControlChandedEvent(this.Controls);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			grpCounter = new LockGroupBox();
			grpCounter.Location = new Point(8, 8);
			grpCounter.Size = new Size(460, 80);
			grpCounter.Name = "grpCounter";
			rdoLength = new RadioButton();
			rdoLength.AutoSize = true;
			rdoLength.Location = new Point(12, 22);
			rdoLength.Name = "rdoLength";
			rdoRemaining = new RadioButton();
			rdoRemaining.AutoSize = true;
			rdoRemaining.Location = new Point(12, 48);
			rdoRemaining.Name = "rdoRemaining";
			grpCounter.Controls.Add(rdoLength);
			grpCounter.Controls.Add(rdoRemaining);
			this.Controls.Add(grpCounter);
			this.Name = "UserSettingsTranscribeBarDetailUC";
			this.Size = new Size(480, 120);
			this.ResumeLayout(false);
		}

		protected override void SetEachProfileSettings()
		{
			grpCounter.Text = Glossary.GetString((int)Glossary.ID.TRANSCRIBEBAR_COUNTER);
			rdoLength.Text = Glossary.GetString((int)Glossary.ID.TRANSCRIBEBAR_SHOW_LENGTH);
			rdoRemaining.Text = Glossary.GetString((int)Glossary.ID.TRANSCRIBEBAR_SHOW_REMAINING);
		}

		protected override void LoadOptions()
		{
			_blnDataLoading = true;
			// A shared object takes priority; the cache is asked only when none was passed in.
			cfg = sharedCfg;
			if (cfg == null && CacheOptionManager != null)
			{
				CacheOptionManager.GetCfgUsPlaybackControl(out cfg);
			}
			if (cfg != null)
			{
				// Any value but 2 shows the length, as the transcribe bar reads it.
				rdoRemaining.Checked = cfg.uiLength == ShowRemaining;
				// Setting both buttons keeps exactly one of them on, even when the stored value is
				// neither 1 nor 2.
				rdoLength.Checked = !rdoRemaining.Checked;
			}
			else
			{
				Log.Output(Log.LogType.Error, "UserSettingsTranscribeBarDetailUC", "LoadOptions", "OptionManagerにUserSetting/PlaybackControlのXML情報がない");
			}
			_blnDataLoading = false;
			base.LoadOptions();
		}

		public override bool WriteBackOptions()
		{
			if (!base.WriteBackOptions())
			{
				return false;
			}
			if (cfg == null)
			{
				// 読めなかった設定は書き戻さない
				return true;
			}
			// Writing normalizes the value: for example, a stored 0 that was shown as length is
			// saved as 1.
			cfg.uiLength = rdoRemaining.Checked ? ShowRemaining : ShowLength;
			return CacheOptionManager.SetCfgUsPlaybackControl(cfg) == Return.NoError;
		}
	}
}
