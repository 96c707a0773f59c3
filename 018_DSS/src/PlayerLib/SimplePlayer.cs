using System;
using System.Reflection;

namespace DSS.PlayerLib
{
	/// <summary>
	/// A player of one audio file without editing (a notification sound, a device file to listen
	/// to): open, play, stop. UpdateState tells Ready when the file is opened or stopped, Playing
	/// while it plays, and PlayEndWithFile when play reached its end; with PlayAfterClose the file is
	/// then closed.
	/// </summary>
	public class SimplePlayer : IDisposable
	{
		private readonly PlayerNotification notification = new PlayerNotification();
		private IPlayControl control;
		private string speakerName;
		private PlayerState state = PlayerState.NotOpen;

		public event UpdateStateEventHandler UpdateState;

		public SimplePlayer()
		{
			this.notification.Notification += new ApNotifyEventHandler(this.OnNotification);
		}

		/// <summary>閉じる: play ends with the file closed.</summary>
		public bool PlayAfterClose { get; set; }

		public PlayerState State
		{
			get { return this.state; }
		}

		public ResultCode SetSpeakerDevice(string deviceName)
		{
			this.speakerName = deviceName;
			if (this.control != null)
			{
				return ApError.ToResultCode(this.control.SetSpeakerDevice(deviceName));
			}
			return ResultCode.Success;
		}

		public ResultCode OpenFile(string path)
		{
			PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args(path));
			this.Close();
			IPlayControl opened = AudioProcWrapper.GetPlayControl();
			if (opened == null)
			{
				return ResultCode.ErrorAudio;
			}
			opened.SetNotification(this.notification);
			ResultCode result = ApError.ToResultCode(opened.OpenFile(path, null, true));
			ApOpenState openState;
			opened.GetOpenState(out openState);
			if (result != ResultCode.Success || openState != ApOpenState.Opend)
			{
				AudioProcWrapper.Release(opened);
				PlayerLog.Error(MethodBase.GetCurrentMethod(), result.ToString());
				return result != ResultCode.Success ? result : ResultCode.E_ENCRYPT;
			}
			if (this.speakerName != null)
			{
				opened.SetSpeakerDevice(this.speakerName);
			}
			this.control = opened;
			this.ChangeState(PlayerState.Ready);
			return ResultCode.Success;
		}

		/// <summary>Plays from where it is; from the start after play reached the end.</summary>
		public ResultCode Play()
		{
			if (this.control == null)
			{
				return ResultCode.ErrorFileNotOpen;
			}
			if (this.state == PlayerState.PlayEndWithFile)
			{
				this.control.SetPosition(0);
			}
			ResultCode result = ApError.ToResultCode(this.control.Play());
			if (result == ResultCode.Success)
			{
				this.ChangeState(PlayerState.Playing);
			}
			return result;
		}

		/// <summary>Stops play and goes back to the start.</summary>
		public ResultCode Stop()
		{
			if (this.control == null)
			{
				return ResultCode.ErrorFileNotOpen;
			}
			this.control.Stop();
			this.control.SetPosition(0);
			this.ChangeState(PlayerState.Ready);
			return ResultCode.Success;
		}

		public ResultCode Close()
		{
			if (this.control != null)
			{
				AudioProcWrapper.Release(this.control);
				this.control = null;
				this.state = PlayerState.NotOpen;
			}
			return ResultCode.Success;
		}

		public void Dispose()
		{
			this.Close();
			this.notification.Dispose();
		}

		private void OnNotification(object sender, ApNotifyEventArgs e)
		{
			if (e.NotifyType == ApNotifyType.NotifyPlayStoped && this.state == PlayerState.Playing)
			{
				this.ChangeState(PlayerState.PlayEndWithFile);
				if (this.PlayAfterClose)
				{
					this.Close();
				}
			}
		}

		private void ChangeState(PlayerState changed)
		{
			this.state = changed;
			UpdateStateEventHandler handler = this.UpdateState;
			if (handler != null)
			{
				handler(this, new UpdateStateEventArgs(changed));
			}
		}
	}
}
