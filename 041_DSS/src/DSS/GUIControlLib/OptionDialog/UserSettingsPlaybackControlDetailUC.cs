/*
 * Shows and edits the playback-control settings: the auto backspace seconds, four winding-speed
 * levels that each have a rate and a seconds value, and the cue/review option. LoadOptions takes
 * the CfgUsPlaybackControl passed to the constructor, or else reads one from CacheOptionManager,
 * and fills the controls while _blnDataLoading is set. WriteBackOptions copies the controls back
 * into that same object and stores it through CacheOptionManager. When the object is shared with
 * another page, both pages edit one instance, so each store also carries the other page's field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using OptionManagement;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// ユーザー設定の再生操作ページ：再開時の自動巻戻し（秒）、早送り・巻戻しの 4 段階の速度（倍率と、その段階に
	/// 入るまでの秒数）、早送り・巻戻し中の音声（キュー・レビュー）。017 の CfgUsPlaybackControl（/PlaybackControl）を
	/// 編集し、プレーヤー（PlayerWrapper.RestoreOptionManagerData）がそれを使います。
	/// カウンターの表示（長さ／残り時間）はトランスクライブバーのページが編集します。
	/// </summary>
	public class UserSettingsPlaybackControlDetailUC : SettingDetailUC
	{
		/// <summary>
		/// Size of the three per-level arrays. The config has a separate field for each level, so
		/// index 0 to 3 is mapped by hand to levels 1 to 4.
		/// </summary>
		private const int LevelCount = 4;

		/// <summary>外から渡された設定（Express のページがトランスクライブバーのページと共有する）。null ならキャッシュから読む</summary>
		private readonly CfgUsPlaybackControl sharedCfg;
		private CfgUsPlaybackControl cfg;

		private LockGroupBox grpAutoBackspace;
		private Label lblAutoBackspace;
		private NumericUpDown nudAutoBackspace;
		private LockGroupBox grpWindingSpeed;
		private Label lblRate;
		private Label lblSecond;
		/// <summary>
		/// Index i holds the controls of level i+1; all three arrays are filled in
		/// InitializeComponent.
		/// </summary>
		private Label[] lblLevels = new Label[LevelCount];
		private NumericUpDown[] nudRates = new NumericUpDown[LevelCount];
		private NumericUpDown[] nudSeconds = new NumericUpDown[LevelCount];
		private CheckBox chkCueReview;

		public UserSettingsPlaybackControlDetailUC()
			: this(null)
		{
		}

		/// <param name="cfgUsPlaybackControl">編集する設定（null ならページのキャッシュオプションマネージャーから読む）</param>
		public UserSettingsPlaybackControlDetailUC(CfgUsPlaybackControl cfgUsPlaybackControl)
		{
			sharedCfg = cfgUsPlaybackControl;
			InitializeComponent();
			// Called after InitializeComponent so that it is given the finished control tree.
			SetControlChandedEvent(this.Controls);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			grpAutoBackspace = new LockGroupBox();
			grpAutoBackspace.Location = new Point(8, 8);
			grpAutoBackspace.Size = new Size(460, 60);
			grpAutoBackspace.Name = "grpAutoBackspace";
			lblAutoBackspace = new Label();
			lblAutoBackspace.AutoSize = true;
			lblAutoBackspace.Location = new Point(12, 27);
			nudAutoBackspace = new NumericUpDown();
			nudAutoBackspace.DecimalPlaces = 1;
			nudAutoBackspace.Increment = 0.5m;
			nudAutoBackspace.Minimum = 0m;
			nudAutoBackspace.Maximum = 10m;
			nudAutoBackspace.Location = new Point(340, 24);
			nudAutoBackspace.Size = new Size(70, 23);
			nudAutoBackspace.Name = "nudAutoBackspace";
			grpAutoBackspace.Controls.Add(lblAutoBackspace);
			grpAutoBackspace.Controls.Add(nudAutoBackspace);

			grpWindingSpeed = new LockGroupBox();
			grpWindingSpeed.Location = new Point(8, 76);
			grpWindingSpeed.Size = new Size(460, 200);
			grpWindingSpeed.Name = "grpWindingSpeed";
			lblRate = new Label();
			lblRate.AutoSize = true;
			lblRate.Location = new Point(120, 22);
			lblSecond = new Label();
			lblSecond.AutoSize = true;
			lblSecond.Location = new Point(250, 22);
			grpWindingSpeed.Controls.Add(lblRate);
			grpWindingSpeed.Controls.Add(lblSecond);
			for (int i = 0; i < LevelCount; i++)
			{
				int y = 46 + i * 28;
				lblLevels[i] = new Label();
				lblLevels[i].AutoSize = true;
				lblLevels[i].Location = new Point(12, y + 3);
				nudRates[i] = new NumericUpDown();
				nudRates[i].DecimalPlaces = 1;
				nudRates[i].Increment = 0.5m;
				nudRates[i].Minimum = 1m;
				nudRates[i].Maximum = 64m;
				nudRates[i].Location = new Point(120, y);
				nudRates[i].Size = new Size(80, 23);
				nudRates[i].Name = "nudRate" + (i + 1);
				nudSeconds[i] = new NumericUpDown();
				nudSeconds[i].Minimum = 0m;
				nudSeconds[i].Maximum = 600m;
				nudSeconds[i].Location = new Point(250, y);
				nudSeconds[i].Size = new Size(80, 23);
				nudSeconds[i].Name = "nudSecond" + (i + 1);
				grpWindingSpeed.Controls.Add(lblLevels[i]);
				grpWindingSpeed.Controls.Add(nudRates[i]);
				grpWindingSpeed.Controls.Add(nudSeconds[i]);
			}
			chkCueReview = new CheckBox();
			chkCueReview.AutoSize = true;
			chkCueReview.Location = new Point(12, 46 + LevelCount * 28 + 6);
			chkCueReview.Name = "chkCueReview";
			grpWindingSpeed.Controls.Add(chkCueReview);

			this.Controls.Add(grpAutoBackspace);
			this.Controls.Add(grpWindingSpeed);
			this.Name = "UserSettingsPlaybackControlDetailUC";
			this.Size = new Size(480, 300);
			this.ResumeLayout(false);
		}

		protected override void SetEachProfileSettings()
		{
			grpAutoBackspace.Text = Glossary.GetString((int)Glossary.ID.PLAYBACK_AUTO_BACKSPACE);
			lblAutoBackspace.Text = Glossary.GetString((int)Glossary.ID.PLAYBACK_AUTO_BACKSPACE_SECONDS);
			grpWindingSpeed.Text = Glossary.GetString((int)Glossary.ID.PLAYBACK_WINDING_SPEED);
			lblRate.Text = Glossary.GetString((int)Glossary.ID.PLAYBACK_RATE);
			lblSecond.Text = Glossary.GetString((int)Glossary.ID.PLAYBACK_AFTER_SECONDS);
			for (int i = 0; i < LevelCount; i++)
			{
				// The glossary text is a format string, and the 1-based level number is put into
				// it.
				lblLevels[i].Text = string.Format(Glossary.GetString((int)Glossary.ID.PLAYBACK_LEVEL), i + 1);
			}
			chkCueReview.Text = Glossary.GetString((int)Glossary.ID.PLAYBACK_CUE_REVIEW);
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
				// Stored values are clamped into each control's range: for example, an auto
				// backspace of 12 shows as 10, and a rate of 0.5 shows as 1.
				SetValue(nudAutoBackspace, (decimal)cfg.dAutoBackSpace);
				// The four level fields are gathered into arrays so that one loop can fill the
				// indexed controls.
				double[] rates = { cfg.dWindingSpeedLevel1Rate, cfg.dWindingSpeedLevel2Rate, cfg.dWindingSpeedLevel3Rate, cfg.dWindingSpeedLevel4Rate };
				uint[] seconds = { cfg.uiWindingSpeedLevel1second, cfg.uiWindingSpeedLevel2second, cfg.uiWindingSpeedLevel3second, cfg.uiWindingSpeedLevel4second };
				for (int i = 0; i < LevelCount; i++)
				{
					SetValue(nudRates[i], (decimal)rates[i]);
					SetValue(nudSeconds[i], seconds[i]);
				}
				// Only the value 1 ticks the box; any other number reads as off.
				chkCueReview.Checked = cfg.uiWindingSpeedCUEREVIEW == 1u;
			}
			else
			{
				Log.Output(Log.LogType.Error, "UserSettingsPlaybackControlDetailUC", "LoadOptions", "OptionManagerにUserSetting/PlaybackControlのXML情報がない");
			}
			_blnDataLoading = false;
			base.LoadOptions();
		}

		/// <summary>
		/// 範囲外の保存値（壊れた設定ファイル等）はコントロールの範囲に収めて表示する
		/// </summary>
		private static void SetValue(NumericUpDown control, decimal value)
		{
			control.Value = Math.Min(control.Maximum, Math.Max(control.Minimum, value));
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
			// Rates and the auto backspace go back as double, and second counts are cast to uint.
			cfg.dAutoBackSpace = (double)nudAutoBackspace.Value;
			cfg.dWindingSpeedLevel1Rate = (double)nudRates[0].Value;
			cfg.dWindingSpeedLevel2Rate = (double)nudRates[1].Value;
			cfg.dWindingSpeedLevel3Rate = (double)nudRates[2].Value;
			cfg.dWindingSpeedLevel4Rate = (double)nudRates[3].Value;
			cfg.uiWindingSpeedLevel1second = (uint)nudSeconds[0].Value;
			cfg.uiWindingSpeedLevel2second = (uint)nudSeconds[1].Value;
			cfg.uiWindingSpeedLevel3second = (uint)nudSeconds[2].Value;
			cfg.uiWindingSpeedLevel4second = (uint)nudSeconds[3].Value;
			// Stored as 1 or 0, the same values that LoadOptions reads.
			cfg.uiWindingSpeedCUEREVIEW = chkCueReview.Checked ? 1u : 0u;
			// The page reports success only when the cache accepts the object.
			return CacheOptionManager.SetCfgUsPlaybackControl(cfg) == Return.NoError;
		}
	}
}
