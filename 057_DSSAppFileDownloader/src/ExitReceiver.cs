using System.Reflection;
using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.ComponentModel;

namespace DSS.App.FileDownloader
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class ExitReceiver : NativeWindow
    {
        /// <summary>
        /// @~english
        /// Window name.
        /// 
        /// @~japanese
        /// ウィンドウ名.
        /// </summary>
        private const string WindowCaption = "DORVETRODownloaderToolForDPM";

        /// <summary>
        /// @~english
        /// Windows message to request exit.
        /// 
        /// @~japanese
        /// 終了要求を示すWindowsメッセージ.
        /// </summary>
        private const uint WmRequestExit = 0x0411;

        /// <summary>
        /// @~english
        /// Event handler to notice of a receiving exit message.
        /// 
        /// @~japanese
        /// 終了メッセージを受信したことを通知するイベントハンドラ.
        /// </summary>
        private event EventHandler onReceiveExit;
        internal event EventHandler OnReceiveExit
        {
            add
            {
                this.onReceiveExit += value;
            }
            remove
            {
                this.onReceiveExit -= value;
            }
        }

        /// <summary>
        /// @~english
        /// Constructor.
        /// 
        /// @~japanese
        /// コンストラクタ
        /// </summary>
        internal ExitReceiver()
        {
            try
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                // なんでもいいから、オーバーラップしないトップレベルウィンドウを作ります。(WS_POPUP)
                uint style = 0x80000000;

                // The window is created hidden and never shown; it exists only so another process
                // can find it by caption and post the exit message.
                CreateParams param = new CreateParams();
                param.Caption = WindowCaption;
                param.ClassStyle = 0;
                // 0x80000000 is WS_POPUP; the unchecked cast keeps the high bit as a negative int
                // instead of failing on overflow.
                param.Style = unchecked((int)style);

                this.CreateHandle(param);

                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }
            catch (Win32Exception ex)
            {
                // Creation failures are only logged, leaving the object without a window, so no
                // exit message can then arrive.
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, Win32Exception", ex);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, Exception", ex);
            }
        }

        /// <summary>
        /// @~english
        /// Destructor.
        /// 
        /// @~japanese
        /// デストラクタ
        /// </summary>
        ~ExitReceiver()
        {
            try
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");
                this.DestroyHandle();
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }
            catch (Exception ex)
            {
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, Exception", ex);
            }
        }

        /// <summary>
        /// @~english
        /// Windows message processing.
        /// Only finished Windows message processing is carried out.
        /// 
        /// @~japanese
        /// Windowsメッセージ処理
        /// 終了のWindowsメッセージ処理のみを行う。
        /// </summary>
        /// <param name="m">@~english The message that window received. @~japanese ウィンドウが受信したメッセージ</param>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            // 終了要求メッセージを受け取った
            if ((m.Msg == WmRequestExit) && (this.onReceiveExit != null))
            {
                // Handlers run on the thread that owns the window, inside message processing.
                this.onReceiveExit(this, new EventArgs());
            }

            // The base handler is still called for every message, including the exit one, so
            // default processing is kept.
            base.WndProc(ref m);
        }
    }
}
