using System;
using System.Security.Permissions;

using DSS;
using OM = OptionManagement;

namespace DSS.PlayerLib
{
	/// <summary>
	/// 変換 通知処理実装クラス (COM-Callback実装)
	/// </summary>
	public class ConvertNotification : IConvertNotificationCB, IDisposable
	{
		/// <summary>
		/// 変換通知イベントハンドラー。
		/// </summary>
		public event ApNotifyEventHandler Notification;

		/// <summary>
		/// コンストラクタ（変換通知実装クラス）
		/// </summary>
		public ConvertNotification()
		{
		}

		/// <summary>
		/// デストラクタ
		/// </summary>
		~ConvertNotification()
		{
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
		/// 変換進捗通知(COM-CallBackインターフェース IConvertNotificationCB.ApNotifyEventの実装)
		/// </summary>
		/// <param name="rate">進捗度の割合(現在位置/総時間)</param>
		/// <returns>0固定</returns>
		/// <remarks>[COM-Callback情報]
		/// IConvertNotificationCBのメソッドを実装します。
		/// ConvertProgressFunc.ConvertProgressから呼出されます。
		/// </remarks>
		public virtual int OnProgress(int rate)
		{
			if (this.Notification != null)
			{
				// Rate is passed on unchanged as Progress.
				ApNotifyEventArgs e = new ApNotifyEventArgs(ApNotifyType.NotifyConvertProgress, rate);
				this.Notification(this, e);
			}

			return 0;
		}

		/// <summary>
		/// 変換完了通知(COM-CallBackインターフェース IConvertNotificationCB.ApNotifyEventの実装)
		/// </summary>
		/// <returns>0固定</returns>
		/// <remarks>[COM-Callback情報]
		/// IConvertNotificationCBのメソッドを実装します。
		/// ConvertStopFunc.ConvertStopから呼出されます。
		/// </remarks>
		public virtual int OnStopped()
		{
			PlayerLog.Info(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty);

			if (this.Notification != null)
			{
				// Raised when the conversion stops.
				ApNotifyEventArgs e = new ApNotifyEventArgs(ApNotifyType.NotifyConvertStopped);
				this.Notification(this, e);
			}

			return 0;
		}
	}
}
