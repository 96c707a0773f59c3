/*
 * Receives callbacks from the audio player engine through IPlayNotificationCB and turns each one
 * into a single Notification event carrying ApNotifyEventArgs. Every callback checks for
 * subscribers, builds args with the matching ApNotifyType and payload, raises the event
 * synchronously on the calling thread, and returns 0. Dispose, which the finalizer also calls,
 * drops all subscribers; after that, callbacks raise nothing.
 */
using System;
using System.Reflection;

using DSS;

namespace DSS.PlayerLib
{
	/// <summary>
	/// オーディオプレイヤー 通知処理実装クラス (COM-Callback実装)
	/// </summary>
	public class PlayerNotification : IPlayNotificationCB , IDisposable
	{
		/// <summary>
		/// プレイヤー通知イベントハンドラー。
		/// </summary>
		public event ApNotifyEventHandler Notification;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PlayerNotification()
		{
		}

		/// <summary>
		/// デストラクタ
		/// </summary>
		~PlayerNotification()
		{
			// The finalizer only clears the event.
			Dispose();
		}

		/// <summary>
		/// 通知イベントハンドラーを解放します。
		/// </summary>
		public void Dispose()
		{
			// Setting the event field to null removes every handler at once.
			Notification = null;
		}

		/// <summary>
		/// 進捗通知(COM-CallBackインターフェース IPlayNotificationCB.strNotifyProgressの実装)
		/// </summary>
		/// <param name="kind">進捗の種別(1:オープン、それ以外:再生)</param>
		/// <param name="rate">進捗度%を通知(0-100)</param>
		/// <returns>0固定</returns>
		/// <remarks>[COM-Callback情報]
		/// IPlayNotificationCBのメソッドを実装します。
		/// strFileProgressFunc.OpenProgressから呼出されます。
		/// 比較的細かい間隔で呼び出されます。画面表示などの負担の大きい処理は処理時間に大きくなることが判明しています。
		/// </remarks>
		public virtual int OnProgress( int kind, int rate)
		{
			// No log call here, unlike the other callbacks; handlers run inside the callback, so
			// their time adds to each progress report.
			if (this.Notification != null)
			{
				// kind 1 maps to open progress and any other value to play progress, with rate
				// carried in Progress; kind 2 and rate 40 give NotifyPlayProgress with Progress
				// 40.
				ApNotifyEventArgs e = new ApNotifyEventArgs(kind == 1 ? ApNotifyType.NotifyOpenProgress : ApNotifyType.NotifyPlayProgress, rate);
				this.Notification(this, e);
			}

			return 0;
		}

		/// <summary>
		/// ファイルのオープン完了通知(COM-CallBackインターフェース IPlayNotificationCB.ApNotifyEventの実装)
		/// </summary>
		/// <returns>0固定</returns>
		/// <remarks>[COM-Callback情報]
		/// IPlayNotificationCBのメソッドを実装します。
		/// strPlayEventFunc.OpenEventから呼出されます。
		/// </remarks>
		public virtual int OnOpenProcessEnded()
		{
			PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty);

			if (this.Notification != null)
			{
				ApNotifyEventArgs e = new ApNotifyEventArgs(ApNotifyType.NotifyOpenProcessEnded);
				this.Notification(this, e);
			}

			// Returns 0 whether or not anyone is subscribed.
			return 0;
		}

		/// <summary>
		/// 再生終了通知(COM-CallBackインターフェース IPlayNotificationCB.ApNotifyEventの実装)
		/// </summary>
		/// <returns>0固定</returns>
		/// <remarks>[COM-Callback情報]
		/// IPlayNotificationCBのメソッドを実装します。
		/// strPlayEventFunc.PlayStopに対する応答から呼出されます。
		/// </remarks>
		public virtual int OnPlayStoped()
		{
			PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty);

			if (this.Notification != null)
			{
				ApNotifyEventArgs e = new ApNotifyEventArgs(ApNotifyType.NotifyPlayStoped);
				this.Notification(this, e);
			}

			return 0;
		}

		/// <summary>
		/// ボリューム変更通知(COM-CallBackインターフェース IPlayNotificationCB.ApNotifyEventの実装)
		/// </summary>
		/// <param name="iNewVolume">ボリューム</param>
		/// <param name="bMute">ミュート</param>
		/// <returns>0固定</returns>
		/// <remarks>[COM-Callback情報]
		/// IPlayNotificationCBのメソッドを実装します。
		/// strPlayEventFunc.VolumeChangedから呼出されます。
		/// DLL内部(DLLのスピーカーアクセスから)においてもDLLを用いれば、DLLを通してボリュームを変更するため、通知を上げます。
		/// OS側のボリューム直接の場合は通知を上げられないのでどちらかに限られます。
		/// </remarks>
		public virtual int OnVolumeChanged(int iNewVolume, bool bMute)
		{
			PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty);

			if (this.Notification != null)
			{
				// DeviceName is empty, so handlers read only Volume and Mute.
				ApNotifyEventArgs e = new ApNotifyEventArgs(ApNotifyType.NotifyVolumeChanged, string.Empty, iNewVolume, bMute);
				this.Notification(this, e);
			}

			return 0;
		}

		/// <summary>
		/// マイク音量変更通知(COM-CallBackインターフェース IPlayNotificationCB.ApNotifyEventの実装)
		/// </summary>
		/// <param name="iNewVolume">ボリューム</param>
		/// <returns>0固定</returns>
		/// <remarks>[COM-Callback情報]
		/// IPlayNotificationCBのメソッドを実装します。
		/// strPlayEventFunc.MicrophoneLevelChangedから呼出されます。
		/// DLL内部(DLLのスピーカーアクセスから)においてもDLLを用いれば、DLLを通してボリュームを変更するため、通知を上げます。
		/// OS側のボリューム直接の場合は通知を上げられないのでどちらかに限られます。
		/// </remarks>
		public virtual int OnMicrophoneLevelChanged(int iNewVolume)
		{
			PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty);

			if (this.Notification != null)
			{
				// The microphone level travels in Volume, and Mute is always false for this kind.
				ApNotifyEventArgs e = new ApNotifyEventArgs(ApNotifyType.NotifyMicrophoneLevelChanged, string.Empty, iNewVolume, false);
				this.Notification(this, e);
			}

			return 0;
		}

		/// <summary>
		/// スピーカーの変更通知(COM-CallBackインターフェース IPlayNotificationCB.ApNotifyEventの実装)
		/// </summary>
		/// <returns>0固定</returns>
		/// <remarks>[COM-Callback情報]
		/// IPlayNotificationCBのメソッドを実装します。
		/// strPlayEventFunc.SpeakerChangedから呼出されます。
		/// DLL内部(DLLのスピーカーアクセスから)においてもDLLを用いれば、DLLを通してスピーカーを変更するため、通知を上げます。
		/// OS側のスピーカー直接の場合は通知を上げられないのでどちらかに限られます。
		/// </remarks>
		public virtual int OnSpeakerChanged()
		{
			PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty);

			if (this.Notification != null)
			{
				// Carries only the kind: DeviceName is empty and Volume is 0.
				ApNotifyEventArgs e = new ApNotifyEventArgs(ApNotifyType.NotifySpeakerChanged);
				this.Notification(this, e);
			}

			return 0;
		}

		/// <summary>
		/// マイクの変更通知(COM-CallBackインターフェース IPlayNotificationCB.ApNotifyEventの実装)
		/// </summary>
		/// <returns>0固定</returns>
		/// <remarks>[COM-Callback情報]
		/// IPlayNotificationCBのメソッドを実装します。
		/// strPlayEventFunc.MicrophoneChangedから呼出されます。
		/// DLL内部(DLLのスピーカーアクセスから)においてもDLLを用いれば、DLLを通してマイクを変更するため、通知を上げます。
		/// OS側のマイク直接の場合は通知を上げられないのでどちらかに限られます。
		/// </remarks>
		public virtual int OnMicrophoneChanged()
		{
			PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty);

			if (this.Notification != null)
			{
				// Carries only the kind, like the speaker change notification.
				ApNotifyEventArgs e = new ApNotifyEventArgs(ApNotifyType.NotifyMicrophoneChanged);
				this.Notification(this, e);
			}

			return 0;
		}	
	}
}
