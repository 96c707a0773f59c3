/*
 * Wraps one HID device interface, forwarding its button presses and author ID changes to at most
 * one subscriber each, and takes part in orderly release. Button notifications from the device are
 * queued, passed to an asynchronous delegate call, and then posted to the thread that owns
 * invokeControl, where the subscriber receives the whole pending queue. The cached button type
 * from GetKeepData and GetHIDOperation avoids querying the device again once a button or slider
 * type is known. Dispose removes both handlers and runs DisposeHelper on the control's thread when
 * needed, and ReleaseProcess hands the release thread to the parent device and the controller for
 * removal.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using OlyAudCom = interop.SoltaRel;

namespace DSS.DeviceOperation
{
    public partial class HIDDevice : IDisposable
    {
        #region private フィールド
        /// <summary>
        /// The device callback enqueues into this and the subscriber receives the queue itself; it
        /// must exist before the first button notification, because device_OnButtonNotify enqueues
        /// unconditionally.
        /// </summary>
        private ConcurrentQueue<ASDKButtonEventInfo> _buttonInfoQueue = null;   //ここのQueueはキー入力配送用キュー

        private bool disposed = false;
        /// <summary>
        /// When null, GetHIDOperation and GetKeepData log an error and return without touching the
        /// device.
        /// </summary>
        private OlyAudCom.IOADevice ioaDevice = null;     // IOADeviceインターフェース
        private DirectrecDevice directrecDevClass = null;
        private System.Threading.Thread releaseThread = null;
        private Device parentDeviceClass = null;

        /// <summary>
        /// Cached button type; stays UnKnown until the device reports ButtonType or SliderType, so
        /// any other answer is queried again on the next call.
        /// </summary>
        private ButtonType keepButtonType = ButtonType.UnKnown;

        /// <summary>
        /// Holds the reference count behind IncrementRef, DecrementRef and CanRemove.
        /// </summary>
        private ObjectExclusion objectexclusion = new ObjectExclusion();
        #endregion
        /// <summary>
        /// The single handler registered through SubscribeButtonEventNotify, kept so it can be
        /// removed again; while it is set, further subscriptions are ignored.
        /// </summary>
        private DelegateButtonEventNotification keepButtonEventNotify = null;

        /// <summary>
        /// Marshalling target: button events are posted to its thread, and Dispose runs
        /// DisposeHelper on it when called from another thread; when null, button events are
        /// dropped.
        /// </summary>
        private Control invokeControl;
   /// <summary>
   /// Held while Dispose synchronously invokes DisposeHelper on the control's thread.
   /// </summary>
   private Object lockHidAdvise = new Object();
        
        #region パブリック プロパティ
        public DirectrecDevice directrecDev
        {
            get
            {
                return this.directrecDevClass;
            }
        }

        /// <summary>
        /// Write-only; also passes the parent to directrecDevClass when that already exists, so
        /// both point at the same parent device.
        /// </summary>
        internal Device parentDevice
        {
            set
            {
                this.parentDeviceClass = value;
                if (this.directrecDevClass !=null)
                {
                    this.directrecDevClass.parentDevice = value;
                }
            }
        }
        #endregion

        internal bool CanRemove()
        {
            return this.objectexclusion.CanRemove();
        }

        /// <summary>
        /// Delegates to the parent device, so parentDevice must have been set before this is
        /// called.
        /// </summary>
        internal UInt32 GetDeviceHandle()
        {
            return this.parentDeviceClass.GetDeviceHandle();
        }

        internal int IncrementRef()
        {
            return this.objectexclusion.IncrementRef();
        }
        internal int DecrementRef()
        {
            return this.objectexclusion.DecrementRef();
        }

        #region User Notify ONの時のイベントハンドラ
        /// <summary>
        /// デバイスボタン情報通知
        /// </summary>
        /// <param name="buttonID"></param>
        /// <param name="functionID"></param>
        /// <param name="buttonEvent"></param>
        void device_OnButtonNotify(OlyAudCom.oaButtonID buttonID, OlyAudCom.oaFunctionID functionID, OlyAudCom.oaButtonEvent buttonEvent)
        {
            // forms.Controlのinvokeを使用するとアプリが固まるのでasync方式に変更
            _buttonInfoQueue.Enqueue(new ASDKButtonEventInfo(buttonID, functionID, buttonEvent));
            // The device callback only enqueues and starts an asynchronous delegate call, so it
            // returns without waiting for the UI thread; OnButtonEventNotify then runs on a
            // thread-pool thread.
            ButtonNotifyDelegate buttonNotifyDlgt = new ButtonNotifyDelegate(OnButtonEventNotify);
            // The delegate itself is passed as async state so ButtonNotifyCallback can pair the
            // call with EndInvoke.
            buttonNotifyDlgt.BeginInvoke(_buttonInfoQueue, new AsyncCallback(ButtonNotifyCallback), buttonNotifyDlgt);  // ここのQueueはキー入力配送用キュー
        }
        /// <summary>
        /// Delegateデータをデバイスのボタンが押下イベントのUIスレッドへディスパッチしたAsync呼び出し後に戻ってきたイベントハンドラ
        /// </summary>
        /// <param name="ar"></param>
        private static void ButtonNotifyCallback(IAsyncResult ar)
        {
            // EndInvoke completes the asynchronous call started in device_OnButtonNotify,
            // releasing its resources and rethrowing any exception that OnButtonEventNotify let
            // escape.
            ButtonNotifyDelegate notifyDlgt = (ButtonNotifyDelegate)ar.AsyncState;
            notifyDlgt.EndInvoke(ar);
        }

        /// <summary>
        /// 非同期通知用デリゲート
        /// </summary>
        /// <param name="buttonEventQueue"></param>
        private delegate void ButtonNotifyDelegate(ConcurrentQueue<ASDKButtonEventInfo> buttonEventQueue);

        /// <summary>
        /// デバイスボタン情報通知デリゲート
        /// </summary>
        /// <param name="buttonEventQueue"></param>
        public delegate void DelegateButtonEventNotification(ConcurrentQueue<ASDKButtonEventInfo> buttonEventQueue);


        /// <summary>
        /// デバイスボタン情報通知デリゲート登録するイベント
        /// </summary>
        private event DelegateButtonEventNotification ButtonEventNotify;
        /// <summary>
        /// デバイスボタン情報通知デリゲート登録
        /// </summary>
        /// <param name="function"></param>
        internal void SubscribeButtonEventNotify(DelegateButtonEventNotification function)
        {
            // Only the first handler is stored; a second call is ignored until
            // UnsubscribeButtonEventNotify clears the slot during Dispose.
            if (this.keepButtonEventNotify == null)
            {
                this.keepButtonEventNotify = function;
                this.ButtonEventNotify += this.keepButtonEventNotify;    // iNetROSアプリケーションに通知
            }
        }
        /// <summary>
        /// デバイスボタン情報通知デリゲート登録解除
        /// </summary>
        private void UnsubscribeButtonEventNotify()
        {
            if (this.keepButtonEventNotify != null)
            {
                this.ButtonEventNotify -= this.keepButtonEventNotify;
                // Clearing the slot allows a later SubscribeButtonEventNotify to register again.
                this.keepButtonEventNotify = null;
            }
        }

        /// <summary>
        /// デバイスイベント　ボタン押下 MainFormのデバイスリスト選択行変更イベント　
        /// </summary>
        /// <param name="buttonEventQueue"></param>
        private void OnButtonEventNotify(ConcurrentQueue<ASDKButtonEventInfo> buttonEventQueue)
        {

            // The notification is dropped when there is no subscriber, no control, no controller
            // instance, or the controller is ending.
            DeviceController instance = DeviceController.GetNowInstance();
            if ((ButtonEventNotify != null) && (this.invokeControl != null) && (instance != null) && (!instance.endProcess))
            {
                try
                {
                    // Disposeで解放された後に使われるので解消
                    if (!this.invokeControl.IsDisposed)
                    {
                        // blockを使えるようにlambdaへ変換
                        this.invokeControl.BeginInvoke((MethodInvoker)(() =>
                        {
                            // Runs on the control's thread; by then the queue may already hold
                            // entries from several presses.
                            try
                            {
                                this.ButtonEventNotify.Invoke(buttonEventQueue);       // ネットロアプリケーションに通知
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError(MethodBase.GetCurrentMethod(), ex);
                            }
                        }));
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures of BeginInvoke itself; exceptions from the subscriber are
                    // logged inside the posted lambda.
                    Logger.LogError(MethodBase.GetCurrentMethod(), ex);
                }
            }
        }
        #endregion

        #region AuthorID変更通知

        /// <summary>
        /// AuthorID変更通知デリゲート登録するイベント
        /// </summary>
        private event Device.DelegateAuthorIDChangeNotify AuthorIDChangeNotify;

        private Device.DelegateAuthorIDChangeNotify keepAuthorIDChangeNotify = null;

        /// <summary>
        /// AuthorID変更通知デリゲート登録
        /// </summary>
        /// <param name="function"></param>
        internal void SubscribeAuthorIDChangeNotify(Device.DelegateAuthorIDChangeNotify function)
        {
            // Same single-slot rule as the button subscription: only the first handler is kept
            // until Dispose removes it.
            if (this.keepAuthorIDChangeNotify == null)
            {
                this.keepAuthorIDChangeNotify = function;
                this.AuthorIDChangeNotify += this.keepAuthorIDChangeNotify;    // iNetROSアプリケーションに通知
            }
        }
        /// <summary>
        /// AuthorID変更通知デリゲート登録解除
        /// </summary>
        private void UnsubscribeAuthorIDChangeNotify()
        {
            if (this.keepAuthorIDChangeNotify != null)
            {
                this.AuthorIDChangeNotify -= this.keepAuthorIDChangeNotify;
                this.keepAuthorIDChangeNotify = null;
            }
        }
        /// <summary>
        /// AuthorID変更通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChangeAuthorID(object sender, AuthorIDChangeEventArgs e)
        {
            // Raised synchronously on the calling thread, with this HIDDevice passed as sender in
            // place of the original sender.
            if (this.AuthorIDChangeNotify != null)
            {
                this.AuthorIDChangeNotify(this, e);
            }
        }
        /// <summary>
        /// Serializes the DisposeHelper runs of concurrent Dispose calls.
        /// </summary>
        private Object lockDispose = new Object();
        private Object lockDispose2 = new Object();
        #endregion 

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~HIDDevice()
        {
            // From the finalizer only the disposed flag is set; handlers and DisposeHelper are
            // left alone because other managed objects may already be finalized.
            this.Dispose(false);
        }

        /// <summary>
        /// デバイスをDispose
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// デバイスをDispose
        /// </summary>
        /// <param name="isDisposing"></param>
        protected virtual void Dispose(bool isDisposing)
        {
            MethodBase method;

            if (!this.disposed)
            {
                if (isDisposing)
                {
                    method = MethodBase.GetCurrentMethod();
                    Logger.LogDebug(method, "[000] Start");

                    // 登録解除
                    // AuthorID変更通知解除
                    this.UnsubscribeAuthorIDChangeNotify();

                    //User Notify値 ON時、キーイベント解除
                    //User Notify上がっている場合のみ
                    this.UnsubscribeButtonEventNotify();

                    lock (lockDispose)
                    {
                        Trace.WriteLine("Start HID Dispose");
                        // Off the control's thread, DisposeHelper runs synchronously on that
                        // thread through Invoke, so Dispose returns only after it finishes;
                        // failures are logged, not thrown.
                        if (this.invokeControl != null && this.invokeControl.InvokeRequired)
                        {
                            Logger.LogDebug(method, "[001] DisposeHelper()をInvokeで実行");
                            lock (lockHidAdvise)
                            {
                                try
                                {
                                    // blockを使えるようにlambdaへ変換
                                    this.invokeControl.Invoke(new MethodInvoker(delegate ()
                                    {
                                        try
                                        {
                                            this.DisposeHelper();
                                        }
                                        catch (Exception ex)
                                        {
                                            Logger.LogError(method, "delegateに失敗", ex);
                                        }
                                    }));
                                }
                                catch (Exception ex)
                                {
                                    Logger.LogError(method, "Invokeに失敗", ex);
                                }
                            }
                        }
                        else
                        {
                            Logger.LogDebug(method, "[001] DisposeHelper()を実行");
                            // On the owning thread, or with no control, DisposeHelper runs
                            // directly, and its exceptions are not caught here.
                            this.DisposeHelper();
                        }
                    }

                    Logger.LogDebug(method, "[999] End");
                }
                
                // Also set on the finalizer path, so a later Dispose(true) does nothing.
                this.disposed = true;
            }
        }

			internal ResultCode GetHIDOperation(out HIDOperation hidOpeInfo)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            // hidOpeInfo stays null only on the missing-device path; after a query failure it is
            // returned holding UnKnown.
            hidOpeInfo = null;
            if (this.ioaDevice == null)
            {
                Logger.LogError(method, "this.ioaDevice == null"); 
                return ResultCode.SleepTimerExceeded; //-99996
            }

            hidOpeInfo = new HIDOperation();

            // ButtonTypeはキープする
            if (this.keepButtonType != ButtonType.UnKnown)
            {
                // A cached button or slider type is returned without querying the device.
                hidOpeInfo.buttonType = this.keepButtonType;
            }
            else
            {
                try
                {   // ASDK経由で ICDC 情報を取得
                    hidOpeInfo.buttonType = Device.GetButtonType(this.ioaDevice);
                }
                catch (Exception ex)
                {
                    // The exception is logged and NotSupported returned, with hidOpeInfo still
                    // non-null.
                    Logger.LogError(method, ex);
                    hidOpeInfo.buttonType = ButtonType.UnKnown;
                    return ResultCode.NotSupported;//-100000
                }

                // Only a button or slider result is cached; an UnKnown result, for example, is
                // returned with Success but queried again next time.
                if (hidOpeInfo.buttonType == ButtonType.ButtonType ||
                        hidOpeInfo.buttonType == ButtonType.SliderType)
                {
                    this.keepButtonType = hidOpeInfo.buttonType;
                }
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// HIDデバイスの情報をスキャンニングしメンバへ退避
        /// </summary>
        private void GetKeepData()
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            if (this.ioaDevice == null)
            {
                Logger.LogError(method, "this.ioaDevice == null"); 
                return;
            }

            try
            {
                // Reset first, so a failed or unrecognized query leaves the cache UnKnown and
                // GetHIDOperation queries again.
                keepButtonType = ButtonType.UnKnown;
                ButtonType nowButtonType = Device.GetButtonType(this.ioaDevice); 

                if (nowButtonType == ButtonType.ButtonType ||
                        nowButtonType == ButtonType.SliderType)
                {
                    this.keepButtonType = nowButtonType;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(method, ex);
            }
        }

        /// <summary>
        /// 終了処理 releaseThread破棄
        /// </summary>
        private void ReleaseProcess()
        {
             Trace.WriteLine("HID ReleaseProcess");
            if (this.parentDeviceClass != null)
            {
                // 終了の検知を行うタイミングをスレッドスタート直後に
                ThreadPool.QueueUserWorkItem(this.parentDeviceClass.RemoveChildReleaseThread, this.releaseThread);
                // Thread.Name can be assigned only once, so it is set only while still unnamed; by
                // this point the thread has already been queued to the parent's
                // RemoveChildReleaseThread.
                if (this.releaseThread.Name == null)
                {
                    this.releaseThread.Name = "HIDDevice - releaseThread";
                }
            }
            Trace.WriteLine("HID Release : QueueUserWorkItem");

            DeviceController instance = DeviceController.GetNowInstance();
            if (instance != null)
            {
                // Separately from the parent, the thread is also removed from the controller when
                // a controller instance exists.
                instance.RemoveReleaseThread(this.releaseThread);
            }

            Trace.WriteLine("HID Release : devController.RemoveReleaseThread(this.releaseThread);");
        }
    }
}
