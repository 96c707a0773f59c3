/*
 * Represents a recorder device opened through the recorder SDK and builds its recorder and system
 * information objects from the capability and settings interfaces passed to the constructor. A
 * hidden control created on the constructing thread is the marshalling target: author ID and
 * active media changes raised by SystemInformation are posted to that thread, and the raising
 * thread waits up to two seconds for the handler. Each outward notification accepts one
 * subscriber, which is kept so Dispose can remove it. ModelName pushes the name into whichever
 * information objects exist, and Dispose disposes the system information and drops the recorder
 * information.
 */
using System.Reflection;
using interop.SoltaRel;
using System.Windows.Forms;
using System;

namespace DSS.DeviceOperation
{
    /// <summary>
    /// ODIデバイスクラス
    /// </summary>
    public class ODIDevice : System.IDisposable
    {

        private bool disposed = false;

        /// <summary>
        /// When null, the constructor skips building recorder and system information, which leaves
        /// the default RecorderInformation and a null systemInfo.
        /// </summary>
        private IOADevice ioaDevice = null;             //IOADeviceドリームデバイスクラス

        /// <summary>
        /// Starts as an empty instance so recorderInfo and ModelName work even without a device;
        /// CreateRecorderInfo replaces it.
        /// </summary>
        private RecorderInformation recorderInfoClass = new RecorderInformation();      //RecorderInformation対応機能機種クラス


        /// <summary>
        /// Stays null when no device is given or the device does not expose IOADvrDevice.
        /// </summary>
        private SystemInformation systemInfoClass = null;                               //SystemInformation製品機候クラス

        private string modelName = "";
        /// <summary>
        /// The setter copies the name into systemInfoClass and recorderInfoClass if they exist;
        /// objects created afterwards do not receive it from here.
        /// </summary>
        internal string ModelName
        {
            private get
            {
                return this.modelName;
            }
            set
            {
                this.modelName = value;

                if (this.systemInfoClass != null)
                {       // m_systm_info が先に生成されていた場合 
                    this.systemInfoClass.ModelName = this.modelName;
                }
                if (this.recorderInfoClass != null)
                {       // m_recorder_info が先に生成されていた場合 
                    this.recorderInfoClass.ModelName = this.modelName;
                }
            }
        }

        private Control invokeControl = null;

        #region パブリックプロパティ

        /// <summary>
        /// レコーダー機能へのアクセス
        /// </summary>
        public RecorderInformation recorderInfo { get { return this.recorderInfoClass; } }

        /// <summary>
        /// システム機能(製品機能)へのアクセス
        /// </summary>
        public SystemInformation systemInfo
        {
            get
            {
                return this.systemInfoClass;
            }
        }

        /// <summary>
        /// The dealer options of the older device manager (olydvmgr), which the recorder SDK's
        /// devices do not open: always null.
        /// </summary>
        public DealerOption dealerOptionInfo
        {
            get { return null; }
        }
        #endregion

        #region コンストラクタ

        internal ODIDevice(IOADevice ioaDevice, IOADvrCapabilities2 dvrCapabilities, IOADvrSettings3 dvrSettings)
        {
            this.invokeControl = new Control();
            // CreateControl creates the window handle now, which binds the control to the
            // constructing thread so later BeginInvoke calls run handlers there and Created is
            // true.
            this.invokeControl.CreateControl();

            this.ioaDevice = ioaDevice;

            // 機能情報の取得処理は外へ  機種と機能が紐づいているように見せるのは違うと考える。
            if (this.ioaDevice != null)
            {
                // Recorder info must be built first because SystemInformation receives
                // recorderInfoClass.
                this.CreateRecorderInfo(dvrCapabilities);
                this.CreateSystemInfo(dvrCapabilities, dvrSettings);
            }
        }
        #endregion

        #region デストラクタ
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~ODIDevice()
        {
            this.Dispose(false);
        }
        #endregion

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
            if (!this.disposed)
            {
                if (isDisposing)
                {
                    MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
                    Logger.LogDebug(method, "[000] Start");

                    // Outward handlers are removed before the information objects are released.
                    this.UnsubscribeAuthorIDChangeNotify(); //AuthorID変更通知解除
                    this.UnsubscribeActiveMediaChangeNotify();//OnChangActiveMediaリスナー解除

                    Logger.LogDebug(method, "[001] systemInfoClass");
                    if (this.systemInfoClass != null)
                    {
                        this.systemInfoClass.Dispose();  // ファイルバージョン取得用のComポインタ削除
                        this.systemInfoClass = null;
                    }

                    Logger.LogDebug(method, "[002] recorderInfoClass");
                    if (this.recorderInfoClass != null)
                    {
                        // RecorderInformation is only dropped, not disposed.
                        this.recorderInfoClass = null;
                    }

                    Logger.LogDebug(method, "[999] End");
                }
                // ODIDevice クラスのdisposedプロパティ
                this.disposed = true;
            }
        }

        private void CreateRecorderInfo(IOADvrCapabilities2 dvrCapabilities)
        {
            this.recorderInfoClass = new RecorderInformation(this.ioaDevice, dvrCapabilities);
        }

        private void CreateSystemInfo(IOADvrCapabilities2 dvrCapabilities, IOADvrSettings3 dvrSettings)
        {

            // The as cast gives null when the device lacks IOADvrDevice; then no system info is
            // built and no change notifications are wired.
            IOADvrDevice ioaDvr = this.ioaDevice as IOADvrDevice;

            if (ioaDvr == null)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), "ioaDvr = null");
                return;
            }

            this.systemInfoClass = new SystemInformation(ioaDvr, dvrCapabilities, dvrSettings, this.recorderInfoClass);
            // These subscriptions feed OnChangeAuthorID and OnChangeActiveMedia, which forward the
            // changes to this class's own subscribers.
            this.systemInfoClass.SubscribeAuthorIDChangeNotify(this.OnChangeAuthorID);    // AuthorID変更通知

            this.systemInfoClass.SubscribeActiveMediaChangeNotify(this.OnChangeActiveMedia);
        }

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
            // Only the first handler is stored; later calls are ignored until Dispose removes it.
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
            // The notification is dropped when there is no subscriber or the control's handle does
            // not exist.
            if ((this.AuthorIDChangeNotify != null) && (this.invokeControl != null) && (this.invokeControl.Created))
            {
                try
                {
                    // The handler runs on the control's thread with this ODIDevice as sender; the
                    // raising thread waits at most 2000 ms and then continues whether or not the
                    // handler has finished.
                    this.invokeControl.BeginInvoke((MethodInvoker)(() =>
                    {
                        try
                        {
                            this.AuthorIDChangeNotify(this, e);       // iNetROSアプリケーションに通知
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError(MethodBase.GetCurrentMethod(), ex);
                        }
                    })).AsyncWaitHandle.WaitOne(2000, false);
                }
                catch (Exception ex)
                {
                    // Catches failures of BeginInvoke or the wait; handler exceptions are logged
                    // inside the posted lambda.
                    Logger.LogError(MethodBase.GetCurrentMethod(), ex);
                }
            }
        }
        #endregion

        #region ActiveMediaChange通知

        /// <summary>
        /// ActiveMediaChange通知デリゲート登録するイベント
        /// </summary>
        private event StorageDevice.DelegateChangeActiveMedia ActiveMediaChangeNotify;

        private StorageDevice.DelegateChangeActiveMedia keepActiveMediaChangeNotify = null;

        /// <summary>
        /// ActiveMediaChange通知デリゲート登録
        /// </summary>
        /// <param name="function"></param>
        internal void SubscribeActiveMediaChangeNotify(StorageDevice.DelegateChangeActiveMedia function)
        {
            // Same single-slot rule as the author ID subscription.
            if (this.keepActiveMediaChangeNotify == null)
            {
                this.keepActiveMediaChangeNotify = function;
                this.ActiveMediaChangeNotify += this.keepActiveMediaChangeNotify;    // iNetROSアプリケーションに通知
            }
        }
        /// <summary>
        /// ActiveMediaChange通知デリゲート登録解除
        /// </summary>
        private void UnsubscribeActiveMediaChangeNotify()
        {
            if (this.keepActiveMediaChangeNotify != null)
            {
                this.ActiveMediaChangeNotify -= this.keepActiveMediaChangeNotify;
                this.keepActiveMediaChangeNotify = null;
            }
        }

        /// <summary>
        /// ActiveMediaChange通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChangeActiveMedia(object sender, ActiveMediaChangeEventArgs e)
        {
            // Same marshalling and 2000 ms wait as OnChangeAuthorID, forwarding the
            // ActiveMediaChangeEventArgs unchanged.
            if ((this.ActiveMediaChangeNotify != null) && (this.invokeControl != null) && (this.invokeControl.Created))
            {
                try
                {
                    this.invokeControl.BeginInvoke((MethodInvoker)(() =>
                    {
                        try
                        {
                            this.ActiveMediaChangeNotify(this, e);       // iNetROSアプリケーションに通知
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError(MethodBase.GetCurrentMethod(), ex);
                        }
                    })).AsyncWaitHandle.WaitOne(2000, false);
                }
                catch (Exception ex)
                {
                    Logger.LogError(MethodBase.GetCurrentMethod(), ex);
                }
            }
        }

        #endregion
    }
}
