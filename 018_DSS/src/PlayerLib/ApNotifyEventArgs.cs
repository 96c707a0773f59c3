/*
 * Carries one asynchronous notification as event data: a notification kind plus whatever payload
 * that kind needs. Each constructor sets only its own fields. The rest keep their defaults of
 * zero, false or an empty device name, so readers should use only the properties that match
 * NotifyType.
 */
using System;
using System.Security.Permissions;


using DSS;
using OM = OptionManagement;

namespace DSS.PlayerLib
{
	/// <summary>
	/// 非同期処理通知時のイベント情報
	/// </summary>
	public class ApNotifyEventArgs : EventArgs
	{
		/// <summary>
		/// 通知処理の種別
		/// </summary>
		private ApNotifyType notifyType;
		private int volume;
		private bool mute;
		private int progress;
		private string deviceName = string.Empty;

		public ApNotifyEventArgs(ApNotifyType type)
		{
			this.notifyType = type;
		}

		public ApNotifyEventArgs(ApNotifyType type, string name)
		{
			this.notifyType = type;
			this.deviceName = name;
		}

		public ApNotifyEventArgs(ApNotifyType type, string name, int volume, bool mute)
		{
			this.notifyType = type;
			this.deviceName = name;
			this.volume = volume;
			this.mute = mute;
		}

		/// <summary>
		/// Progress-only form, used by the progress callbacks; DeviceName stays empty and Volume
		/// stays 0.
		/// </summary>
		public ApNotifyEventArgs(ApNotifyType type, int progress)
		{
			this.notifyType = type;
			this.progress = progress;
		}

		/// <summary>
		/// 通知処理の種別
		/// </summary>
		public ApNotifyType NotifyType
		{
			get
			{
				return notifyType;
			}
		}

		/// <summary>
		/// デバイス名
		/// </summary>
		public string DeviceName
		{
			get
			{
				return deviceName;
			}
		}

		/// <summary>
		/// ボリュームを取得
		/// </summary>
		public int Volume
		{
			get
			{
				return volume;
			}
		}

		/// <summary>
		/// ミュート状態を取得
		/// </summary>
		public bool Mute
		{
			get
			{
				return mute;
			}
		}
			/// <summary>
		/// 現在の通知処理ポジションを取得
		/// </summary>
		public int Progress
		{
			get
			{
				return progress;
			}
		}
	}
}
