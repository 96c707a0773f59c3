/*
 * Listens for an exit request by creating a hidden native window and watching its messages. The
 * constructor creates the window, WndProc raises OnReceiveExit whenever message 0x0411 arrives and
 * a handler is attached, and the finalizer destroys the window. Handlers run on the thread that
 * pumps messages for the window, before default processing of that message.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Security.Permissions;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// シャットダウン通知を受信するクラス
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class ExitReceiver : NativeWindow
    {
        #region "定数"

        /// <summary>
        /// メッセージを受け取るためのウィンドウのキャプション
        /// </summary>
        private const string WindowCaption = "DORVETRO R6 File Downloader";

        /// <summary>
        /// シャットダウン通知のメッセージ番号
        /// </summary>
        private const uint WmRequestExit = 0x0411;
        #endregion

        #region イベント

        /// <summary>
        /// シャットダウン通知受信イベント
        /// </summary>
        private event EventHandler onReceiveExit;

        #endregion

        /// <summary>
        /// Exposes the private event to this assembly only; a handler must be attached before the
        /// message arrives, since messages received with no handler are just passed on.
        /// </summary>
        internal event EventHandler OnReceiveExit
        {
            add { this.onReceiveExit += value; }
            remove { this.onReceiveExit -= value; }
        }

        #region 関数

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal ExitReceiver()
        {
            // Failures are only logged and not rethrown, so construction still succeeds without a
            // window, and no exit request will then be delivered.
            try
            {
                //ログ出力
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                //ウィンドウスタイル
                uint uiStyle = 0x80000000;

                //ウィンドウクラスの宣言
                CreateParams cp = new CreateParams();
                cp.Caption = WindowCaption;
                cp.ClassStyle = 0;
                // 0x80000000 is WS_POPUP without WS_VISIBLE, so the window is never shown; the
                // value exceeds Int32.MaxValue, hence the unchecked cast to -2147483648.
                cp.Style = unchecked((Int32)uiStyle);

                //ウィンドウの生成
                CreateHandle(cp);

                //ログ出力
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");

            }
            catch (Win32Exception ex)
            {
                //ログ出力
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, Win32Exception", ex);
            }
            catch (Exception ex)
            {
                //ログ出力
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, Exception", ex);

            }

        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~ExitReceiver()
        {
            // With no Dispose, the window handle lives until the garbage collector finalizes this
            // object.
            try
            {
                //ログ出力
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

                //ウィンドウの破棄
                DestroyHandle();

                //ログ出力
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
            }
            catch (Exception ex)
            {
                //ログ出力
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, Exception", ex);
            }

        }

        /// <summary>
        /// ウィンドウメッセージプロシージャ
        /// </summary>
        /// <param name="m"></param>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            //シャットダウン通知であれば
            if (m.Msg == WmRequestExit && this.onReceiveExit != null)
            {
                //ハンドラの実行
                this.onReceiveExit(this, new EventArgs());
            }

            //デフォルトのウィンドウメッセージプロシージャの呼び出し
            base.WndProc(ref m);
        }

        #endregion

    }
}
