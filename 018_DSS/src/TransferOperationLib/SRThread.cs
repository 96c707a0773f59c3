/*
 * Drives automatic sending and receiving on a timer. StartProcess clears the matching cancel flag
 * and starts a thread that only sleeps for the configured interval and then ends. It also runs
 * ThreadSendProcess or ThreadReceiveProcess on the thread pool through BeginInvoke on a stored
 * delegate. Each loop wakes once a minute and calls
 * TransferOperationExec.myInstance.StartTransferOperation with the Auto option whenever its
 * countdown reaches zero. A loop stops when its cancel flag is set or when the stored delegate no
 * longer matches the one it started with; Terminate causes this by nulling the delegate, and a
 * later StartProcess by replacing it.
 */
using System.Threading;

using DSS.TransferOperationLib;

namespace DSS.TransferOperationLib
{
	/// <summary>
	/// SRThreadのクラスの説明。
	/// ユーザから非同期で呼ばれる
	/// 同期で立ち上がる為、ここを非同期で呼ぶ
	/// </summary>
	public class SRThread
	{
		#region MemberVariable
		/// <summary>
		/// 送信間隔
		/// </summary>
		private uint sendingInterval;
		/// <summary>
		/// 受信間隔
		/// </summary>
		private uint receivingInterval;

		/// <summary>
		/// 送信Thread終了変数
		/// </summary>
		private bool sendCancel = false;
		/// <summary>
		/// 受信Thread終了変数
		/// </summary>
		private bool receiveCancel = false;

		/// <summary>
		/// Static and shared by every SRThread. Each StartProcess call overwrites them, and
		/// Initialize and Terminate act on whichever thread was assigned last.
		/// </summary>
		public static Thread sendThreading;
		public static Thread receiveThreading;

		/// <summary>
		/// The loops compare against these delegates by reference; setting one to null or to a new
		/// instance ends the running loop at its next one-minute check.
		/// </summary>
		ThreadSendAsync sendProcess = null;
		ThreadReceiveAsync receiveProcess = null;
		#endregion
		#region Property
		/// <summary>
		/// 送信SendingIntervalTime設定
		/// </summary>
		public uint SendingIntervalTime
		{
			// Interval in minutes, converted by the matching Minute property to minutes × 60 ×
			// 1000 ms. For example, 5 becomes 300000. The long product is cast to int, which holds
			// up to 35791 minutes. The loop reads the converted value only when it resets its
			// countdown, so a change takes effect after the next transfer.
			set { this.sendingInterval = value; }
			get { return this.sendingInterval; }
		}
		/// <summary>
		/// optionから取得したintervalを送信Threadの設定に適したミリ秒(int型)に変換
		/// </summary>
		public int SendingIntervalTimeMinute
		{
			// uint型からint型
			get { return (int)(this.sendingInterval * StaticValues.MINUTE_DEFAULT * StaticValues.SECOND_DEFAULT); }
		}
		/// <summary>
		/// 受信ReceivingIntervalTime設定
		///	</summary>
		public uint ReceivingIntervalTime
		{
			set { this.receivingInterval = value; }
			get { return this.receivingInterval; }
		}
		/// <summary>
		/// OptionManagerから取得したReceivingIntervalを受信Threadの設定に適したミリ秒(int型)に変換
		/// </summary>
		public int ReceivingIntervalTimeMinute
		{
			// uint型からint型
			get { return (int)(this.receivingInterval * StaticValues.MINUTE_DEFAULT * StaticValues.SECOND_DEFAULT); }
		}
		/// <summary>
		/// 送信Threadの状態確認
		/// </summary>
		public bool IsSendCancel
		{
			// Plain field with no locking. The loop reads it once per minute, so setting it takes
			// effect only at the next check.
			set { this.sendCancel = value; }
			get { return this.sendCancel; }
		}
		/// <summary>
		/// 受信Threadの状態確認
		/// </summary>
		public bool IsReceiveCancel
		{
			set { this.receiveCancel = value; }
			get { return this.receiveCancel; }
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Nothing is set here, so both intervals are 0 until the properties are assigned. With 0
		/// the loop transfers every minute.
		/// </summary>
		public SRThread()
		{
		}
		#endregion
		#region Public Method
		/// <summary>
		/// Thread初期設定
		/// </summary>
		/// <param name="mode">send:送信Thread receive:受信Thread</param>
		/// <returns>Transferresult.Success - 処理完了
		/// Transferresult.E_Invalid - modeの値異常</returns>
		public static TransferResult Initialize(TransferMode mode)
		{
			TransferOperationExec.myInstance.LogObject.Info(StaticValues.TO_THREAD_CLASSNAME, "Initialize", StaticValues.INFO_TO_METHOD_START);
			// 戻り値変数
			TransferResult returnType = TransferResult.Success;

			// Unlike StartProcess, this creates nothing. A mode whose thread field is still null
			// is skipped silently and still returns Success.
			switch(mode)
			{
				case TransferMode.Send:
					// Only a thread that StartProcess has assigned and that has not been started
					// yet is started here.
					StartIfUnstarted(sendThreading);
					break;
				case TransferMode.Recv:
					StartIfUnstarted(receiveThreading);
					break;
				case TransferMode.All:
					StartIfUnstarted(sendThreading);
					StartIfUnstarted(receiveThreading);
					break;
				default:
					returnType = TransferResult.E_Invalid;
					TransferOperationExec.myInstance.LogObject.Fatal(StaticValues.TO_THREAD_CLASSNAME, "Initialize", StaticValues.FATAL_TO_3);
					break;
			}
			TransferOperationExec.myInstance.LogObject.Info(StaticValues.TO_THREAD_CLASSNAME, "Initialize", StaticValues.INFO_TO_METHOD_END);
			return returnType;
		}

		/// <summary>
		/// 送受信処理の開始
		/// </summary>
		/// <param name="mode">Send,Receive,Both</param>
		/// <returns>TransferResult.Success - 処理完了
		/// TransferResult.Error - 想定外エラー
		/// TransferResult.E_Invalid - modeの値異常</returns>
		public TransferResult StartProcess(TransferMode mode)
		{
			TransferOperationExec.myInstance.LogObject.Info(StaticValues.TO_THREAD_CLASSNAME, "StartProcess", StaticValues.INFO_TO_METHOD_START);
			// 戻り値変数
			TransferResult returnType = TransferResult.Error;
			// Thread開始設定
			switch (mode)
			{
				case TransferMode.Send:
					//送信
					this.IsSendCancel = false;
					sendThreading = new Thread(new ThreadStart(ThreadSendProcessInterval));
					sendThreading.Name = "SRThread - ThreadSendProcessInterval(Send)";
					sendThreading.Start();
					sendProcess = new ThreadSendAsync(this.ThreadSendProcess);
					// Queues the loop on a pool thread and returns without waiting; the null
					// arguments mean no callback and no state object.
					sendProcess.BeginInvoke(null, null);
					returnType = TransferResult.Success;
					break;
				case TransferMode.Recv:
					//受信
					this.IsReceiveCancel = false;
					receiveThreading = new Thread(new ThreadStart(ThreadReceiveProcessInterval));
					receiveThreading.Name = "SRThread - ThreadReceiveProcessInterval(Recv)";
					receiveThreading.Start();
					receiveProcess = new ThreadReceiveAsync(this.ThreadReceiveProcess);
					receiveProcess.BeginInvoke(null, null);
					returnType = TransferResult.Success;
					break;
				case TransferMode.All:
					//両方
					this.IsSendCancel = false;
					this.IsReceiveCancel = false;
					sendThreading = new Thread(new ThreadStart(ThreadSendProcessInterval));
					sendThreading.Name = "SRThread - ThreadSendProcessInterval(All)";
					receiveThreading = new Thread(new ThreadStart(ThreadReceiveProcessInterval));
					receiveThreading.Name = "SRThread - ThreadReceiveProcessInterval(All)";
					sendThreading.Start();
					receiveThreading.Start();
					sendProcess = new ThreadSendAsync(this.ThreadSendProcess);
					receiveProcess = new ThreadReceiveAsync(this.ThreadReceiveProcess);
					sendProcess.BeginInvoke(null, null);
					receiveProcess.BeginInvoke(null, null);
					returnType = TransferResult.Success;
					break;
				default:
					// An unknown mode starts nothing and is reported as E_Invalid.
					returnType = TransferResult.E_Invalid;
					TransferOperationExec.myInstance.LogObject.Fatal(StaticValues.TO_THREAD_CLASSNAME, "StartProcess", StaticValues.FATAL_TO_3);
					break;
			}
			TransferOperationExec.myInstance.LogObject.Info(StaticValues.TO_THREAD_CLASSNAME, "StartProcess", StaticValues.INFO_TO_METHOD_END);
			return returnType;
		}

		/// <summary>
		/// Thread終了処理
		/// </summary>
		/// <param name="mode">Send,Receive,Both</param>
		/// <returns>TransferResult.Success - 処理完了
		/// TransferResult.Error - modeの値異常</returns>
		public TransferResult Terminate(TransferMode mode)
		{
			TransferOperationExec.myInstance.LogObject.Info(StaticValues.TO_THREAD_CLASSNAME, "Terminate", StaticValues.INFO_TO_METHOD_START);
			// 戻り値変数
			TransferResult returnType = TransferResult.Error;
			// Thread終了設定
			switch(mode)
			{
				case TransferMode.Send:
					//送信
					this.IsSendCancel = true;
					sendThreading.Abort();
					this.sendProcess = null;
					returnType = TransferResult.Success;
					break;
				case TransferMode.Recv:
					//受信
					this.IsReceiveCancel = true;
					receiveThreading.Abort();
					this.receiveProcess = null;
					returnType = TransferResult.Success;
					break;
				case TransferMode.All:
					//両方
					this.IsSendCancel = true;
					this.IsReceiveCancel = true;
					sendThreading.Abort();
					receiveThreading.Abort();
					this.sendProcess = null;
					this.receiveProcess = null;
					returnType = TransferResult.Success;
					break;
				default:
					// Unlike the other two switches, an unknown mode here returns Error, not
					// E_Invalid.
					TransferOperationExec.myInstance.LogObject.Fatal(StaticValues.TO_THREAD_CLASSNAME, "Terminate", StaticValues.FATAL_TO_3);
					break;
			}

			TransferOperationExec.myInstance.LogObject.Info(StaticValues.TO_THREAD_CLASSNAME, "Terminate", StaticValues.INFO_TO_METHOD_END);
			return returnType;
		}
		#endregion

		#region Private Method define
		private static void StartIfUnstarted(Thread thread)
		{
			// ThreadState is a flag set, so Unstarted is tested with a bitwise AND. A thread that
			// is already running or has finished is left alone, because starting it again would
			// throw ThreadStateException.
			if(thread != null && (thread.ThreadState & ThreadState.Unstarted) != 0)
			{
				thread.Start();
			}
		}

		/// <summary>
		/// 指定した時間ごとに送信処理を起動させる
		/// </summary>
		public void ThreadSendProcess()
		{
			// The countdown starts at one minute, so the first pass brings it to 0 and transfers
			// at once. After that it is reset to the full interval and cut by 60000 per
			// minute-long sleep. For example, with 5 minutes it goes 300000, 240000 and so on down
			// to 0, so transfers come about every 5 minutes plus the time each transfer takes.
			int interval = StaticValues.MINUTE_DEFAULT * StaticValues.SECOND_DEFAULT;
			// Captures the delegate that started this loop, so replacing or nulling the field from
			// StartProcess or Terminate stops only this run.
			ThreadSendAsync self = this.sendProcess;
			while(!this.IsSendCancel && object.ReferenceEquals(self, this.sendProcess))
			{
				interval = interval - (StaticValues.MINUTE_DEFAULT * StaticValues.SECOND_DEFAULT);
				if(interval <= 0)
				{
					//送信処理
					TransferOperationExec.myInstance.StartTransferOperation(TransferMode.Send,SendReceiveOption.Auto);

					interval = this.SendingIntervalTimeMinute; //intervalの初期化
				}
				Thread.Sleep(StaticValues.MINUTE_DEFAULT * StaticValues.SECOND_DEFAULT);
			}
		}
		/// <summary>
		/// 指定した時間ごとに受信処理を起動させる
		/// </summary>
		public void ThreadReceiveProcess()
		{
			// Same countdown as the send loop, driven by ReceivingIntervalTimeMinute and calling
			// the Recv transfer.
			int interval = StaticValues.MINUTE_DEFAULT * StaticValues.SECOND_DEFAULT;
			ThreadReceiveAsync self = this.receiveProcess;
			while(!this.IsReceiveCancel && object.ReferenceEquals(self, this.receiveProcess))
			{
				interval = interval - (StaticValues.MINUTE_DEFAULT * StaticValues.SECOND_DEFAULT);
				if(interval <= 0)
				{
					//受信処理
					TransferOperationExec.myInstance.StartTransferOperation(TransferMode.Recv,SendReceiveOption.Auto);

					interval = this.ReceivingIntervalTimeMinute; //intervalの初期化
				}
				Thread.Sleep(StaticValues.MINUTE_DEFAULT * StaticValues.SECOND_DEFAULT);
			}
		}

		/// <summary>
		/// （Thread用）指定した時間スリープさせる
		/// </summary>
		public void ThreadSendProcessInterval()
		{
			// Sleeps once for the full interval and returns, ending the thread; it triggers no
			// transfer itself.
			Thread.Sleep(this.SendingIntervalTimeMinute);
		}

		/// <summary>
		/// (Thread用）指定した時間スリープさせる
		/// </summary>
		public void ThreadReceiveProcessInterval()
		{
			Thread.Sleep(this.ReceivingIntervalTimeMinute);
		}
		#endregion
	}
}
