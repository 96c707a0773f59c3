using System;
using System.Security.Permissions;

using DSS;
using OM = OptionManagement;

namespace DSS.PlayerLib
{
	/// <summary>
	/// サウンドプロセッサ 通知処理実装クラス (COM-Callback実装)
	/// </summary>
	public class AudioProcNotification : IApNotificationCB, IDisposable
	{
		/// <summary>
		/// サウンドプロセッサ通知イベントハンドラー。
		/// </summary>
		public event ApNotifyEventHandler Notification;

		/// <summary>
		/// サウンドプロセッサ 通知処理実装クラス
		/// </summary>
		public AudioProcNotification()
		{
		}

		/// <summary>
		/// サウンドプロセッサ 通知処理実装クラス
		/// </summary>
		~AudioProcNotification()
		{
			// Finalizer and Dispose only clear the event handlers, so calling Dispose twice has no
			// further effect.
			Dispose();
		}

		/// <summary>
		/// 通知イベントハンドラーを解放します。
		/// </summary>
		public void Dispose()
		{
			Notification = null;
		}

		/// <summary>
		/// スピーカーデバイス追加通知(COM-CallBackインターフェース IApNotificationCB.ApNotifyEventの実装)
		/// </summary>
		/// <param name="DeviceName">デバイス名</param>
		/// <returns>0固定</returns>
		/// <remarks>[COM-Callback情報]
		/// IApNotificationCBのメソッドを実装します。
		/// strVolumeChangeFunc.SpeakerDeviceChangedから呼出されます。
		/// アクセスドライバー内部においては追加を認識しないため、アクセスドライバー外部からの場合限定となります。
		/// </remarks>
		public virtual int OnSpeakerAdded(string DeviceName)
		{
			PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty);

			if (this.Notification != null)
			{
				// DeviceName is passed on as received and may be null, which replaces the
				// empty-string default.
				ApNotifyEventArgs e = new ApNotifyEventArgs(ApNotifyType.NotifySpeakerAdded, DeviceName);
				this.Notification(this, e);
			}

			return 0;
		}

		/// <summary>
		/// スピーカーデバイス削除通知(COM-CallBackインターフェース IApNotificationCB.ApNotifyEventの実装)
		/// </summary>
		/// <param name="DeviceName">デバイス名</param>
		/// <returns>0固定</returns>
		/// <remarks>[COM-Callback情報]
		/// IApNotificationCBのメソッドを実装します。
		/// strVolumeChangeFunc.SpeakerDeviceChangedから呼出されます。
		/// アクセスドライバー内部においては削除を認識しないため、アクセスドライバー外部からの場合限定となります。
		/// </remarks>
		public virtual int OnSpeakerRemoved(string DeviceName)
		{
			PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty);

			if (this.Notification != null)
			{
				ApNotifyEventArgs e = new ApNotifyEventArgs(ApNotifyType.NotifySpeakerRemoved, DeviceName);
				this.Notification(this, e);
			}

			return 0;
		}

		/// <summary>
		/// マイクデバイス追加通知(COM-CallBackインターフェース IApNotificationCB.ApNotifyEventの実装)
		/// </summary>
		/// <param name="DeviceName">デバイス名</param>
		/// <returns>0固定</returns>
		/// <remarks>[COM-Callback情報]
		/// IApNotificationCBのメソッドを実装します。
		/// strVolumeChangeFunc.MicrophoneDeviceChangedから呼出されます。
		/// </remarks>
		public virtual int OnMicrophoneAdded(string DeviceName)
		{
			PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty);

			if (this.Notification != null)
			{
				ApNotifyEventArgs e = new ApNotifyEventArgs(ApNotifyType.NotifyMicrophoneAdded, DeviceName);
				this.Notification(this, e);
			}

			return 0;
		}

		/// <summary>
		/// マイクデバイス削除通知(COM-CallBackインターフェース IApNotificationCB.ApNotifyEventの実装)
		/// </summary>
		/// <param name="DeviceName">デバイス名</param>
		/// <returns>0固定</returns>
		/// <remarks>[COM-Callback情報]
		/// IApNotificationCBのメソッドを実装します。
		/// strVolumeChangeFunc.MicrophoneDeviceChangedから呼出されます。
		/// </remarks>
		public virtual int OnMicrophoneRemoved(string DeviceName)
		{
			PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty);

			if (this.Notification != null)
			{
				ApNotifyEventArgs e = new ApNotifyEventArgs(ApNotifyType.NotifyMicrophoneRemoved, DeviceName);
				this.Notification(this, e);
			}

			return 0;
		}
	}
}
