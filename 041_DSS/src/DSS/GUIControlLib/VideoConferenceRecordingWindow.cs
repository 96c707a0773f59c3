using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CoreAudioLib;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using DSS.PlayerLib;
using AudioFormat = OptionManagement.AudioFormat;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// ビデオ会議録音ウィンドウです（最も簡素な形）。選んだスピーカーに流れる音と選んだマイクを 027 の CoreRecControl で録音し、
	/// 録音中はレベルメーターと録音時間を表示します。停止すると録音を完了し、開いたときのフォルダに取り込んで閉じます。
	/// 録音の上限に達するか録音が止まったときも同じように完了します。
	/// </summary>
	public class VideoConferenceRecordingWindow : Form
	{
		private readonly CoreRecControl recorder = new CoreRecControl();
		private readonly FolderReference folder;
		private readonly string fileName;
		private readonly AudioFormat format;
		private readonly ComboBox speakerList = new ComboBox();
		private readonly ComboBox micList = new ComboBox();
		private readonly ProgressBar leftLevel = new ProgressBar();
		private readonly ProgressBar rightLevel = new ProgressBar();
		private readonly System.Windows.Forms.Label timeLabel = new System.Windows.Forms.Label();
		private readonly Button recordButton = new Button();
		private readonly Button stopButton = new Button();
		private readonly Timer meterTimer = new Timer();
		private bool recording;

		/// <param name="folder">録音を取り込むフォルダ</param>
		/// <param name="fileName">録音のファイル名（拡張子なし）</param>
		/// <param name="format">録音フォーマット</param>
		public VideoConferenceRecordingWindow(FolderReference folder, string fileName, AudioFormat format)
		{
			this.folder = folder;
			this.fileName = fileName;
			this.format = format;
			this.Result = ResultCode.Success;

			this.Text = Glossary.GetStringTrimAccesskey(GuiResIndex.GID04962);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ClientSize = new Size(320, 150);

			this.speakerList.SetBounds(10, 10, 300, 21);
			this.micList.SetBounds(10, 40, 300, 21);
			this.speakerList.DropDownStyle = ComboBoxStyle.DropDownList;
			this.micList.DropDownStyle = ComboBoxStyle.DropDownList;
			this.leftLevel.SetBounds(10, 72, 300, 8);
			this.rightLevel.SetBounds(10, 84, 300, 8);
			this.timeLabel.SetBounds(10, 100, 300, 16);
			this.timeLabel.Text = FormatTime(0);
			this.recordButton.SetBounds(150, 120, 75, 23);
			this.recordButton.Text = Glossary.GetStringTrimAccesskey(907124);
			this.recordButton.Click += new EventHandler(recordButton_Click);
			this.stopButton.SetBounds(235, 120, 75, 23);
			this.stopButton.Text = Glossary.GetStringTrimAccesskey(900119);
			this.stopButton.Enabled = false;
			this.stopButton.Click += new EventHandler(stopButton_Click);
			this.Controls.AddRange(new Control[] { this.speakerList, this.micList, this.leftLevel, this.rightLevel, this.timeLabel, this.recordButton, this.stopButton });

			this.meterTimer.Interval = 100;
			this.meterTimer.Tick += new EventHandler(meterTimer_Tick);
			this.recorder.StoppedEvent += new EventHandler<RecStoppedEventArgs>(recorder_StoppedEvent);
		}

		/// <summary>
		/// 録音の結果（完了して取り込めたら Success）
		/// </summary>
		public ResultCode Result { get; private set; }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// 前回中断された録音（一時ファイルが残っているもの）があれば復帰し、それぞれのフォルダに取り込む
			ResultCode restored;
			CoreRecControl.Restore(out restored);
			this.Result = this.recorder.Initialize();
			ResultCode speakerResult, micResult;
			List<CoreAudioDeviceInfo> speakers = this.recorder.GetSpeakerDeviceList(out speakerResult);
			List<CoreAudioDeviceInfo> mics = this.recorder.GetMicDeviceList(out micResult);
			this.speakerList.Items.AddRange(speakers.ToArray());
			this.micList.Items.AddRange(mics.ToArray());
			if (speakers.Count > 0) this.speakerList.SelectedIndex = 0;
			if (mics.Count > 0) this.micList.SelectedIndex = 0;
			// スピーカーかマイクがなければ録音できない
			this.recordButton.Enabled = this.Result == ResultCode.Success && speakers.Count > 0 && mics.Count > 0;
			if (this.Result == ResultCode.Success && !this.recordButton.Enabled)
			{
				this.Result = speakerResult != ResultCode.Success ? speakerResult : micResult;
			}
		}

		private void recordButton_Click(object sender, EventArgs e)
		{
			if (!this.recorder.IsSetRecordingInfo)
			{
				this.Result = this.recorder.SetRecordInfo(this.folder, this.fileName, this.format,
					(CoreAudioDeviceInfo)this.speakerList.SelectedItem, (CoreAudioDeviceInfo)this.micList.SelectedItem, new JobData());
			}
			if (this.Result == ResultCode.Success)
			{
				this.Result = this.recorder.Start();
			}
			if (this.Result != ResultCode.Success)
			{
				Close();
				return;
			}
			this.recording = true;
			this.speakerList.Enabled = false;
			this.micList.Enabled = false;
			this.recordButton.Enabled = false;
			this.stopButton.Enabled = true;
			this.meterTimer.Start();
		}

		private void stopButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// 録音の上限に達したときや録音が止まったときは、停止と同じく録音を完了して閉じる
		/// </summary>
		private void recorder_StoppedEvent(object sender, RecStoppedEventArgs e)
		{
			if (this.recording)
			{
				Close();
			}
		}

		private void meterTimer_Tick(object sender, EventArgs e)
		{
			ResultCode result;
			CoreAudioMeterInfo meter = this.recorder.GetLevelMeterInfo(out result);
			this.leftLevel.Value = Math.Max(0, Math.Min(100, meter.Left));
			this.rightLevel.Value = Math.Max(0, Math.Min(100, meter.Right));
			this.timeLabel.Text = FormatTime(this.recorder.GetTotalPlayTimeMilliseconds());
		}

		/// <summary>
		/// 閉じるときに録音中なら停止して完了し（フォルダに取り込む）、録音部品を終了する
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			this.meterTimer.Stop();
			if (this.recording)
			{
				this.recording = false;
				this.Result = this.recorder.Stop();
				ResultCode finished = this.recorder.Finish();
				if (this.Result == ResultCode.Success)
				{
					this.Result = finished;
				}
			}
			this.recorder.Finalize();
			base.OnFormClosed(e);
		}

		private static string FormatTime(int milliseconds)
		{
			TimeSpan time = TimeSpan.FromMilliseconds(milliseconds);
			return string.Format("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
		}
	}
}
