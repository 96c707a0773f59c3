/*
 * Turns a window message into an event. The constructor creates a hidden popup window with a fixed
 * caption, and WndProc raises OnReceiveExit whenever that window receives WM_REQUEST_EXIT. Errors
 * during handle creation are swallowed, so if creation fails the object exists without a window
 * and the event never fires. The finalizer destroys the window handle.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Minoza.Audio.WD
{
    /// <summary>
    /// プロセス終了通知受信クラス
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    internal sealed class ExitReceiver : NativeWindow
    {
        #region 定数定義

        /// <summary>
        /// このウインドウのCaption
        /// </summary>
        const string WindowCaption = "DORVETRO Wireless Downloader";

        /// <summary>
        /// プロセス終了通知メッセージ
        /// </summary>
        const System.UInt32 WM_REQUEST_EXIT = 0x0411;

        #endregion


        #region フィールド

        #endregion

        #region プロパティ

        #endregion

        #region イベント

        #region OnReceiveExit

        /// <summary>
        /// 終了通知受信時に発生
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        internal event EventHandler OnReceiveExit;

        #endregion

        #endregion

        #region コンストラクタ・デストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal ExitReceiver()
        {
            try
            {
                // Popup style without WS_VISIBLE, so the window is created hidden and has no
                // frame.
                const UInt32 WS_POPUP = 0x80000000;

                CreateParams cp = new CreateParams();
                cp.Caption = WindowCaption;
                cp.ClassStyle = 0;
                cp.Style = unchecked((int)WS_POPUP);

                // CreateHandle ties the new window to this instance, so its messages arrive in
                // WndProc.
                this.CreateHandle(cp);
            }
            catch (Win32Exception)
            {
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~ExitReceiver()
        {
            try
            {
                // Errors are ignored, because no exception may escape a finalizer.
                this.DestroyHandle();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// メッセージ検査
        /// </summary>
        /// <param name="m">Windowsメッセージ</param>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            // Only this message raises the event; every message, this one included, still goes on
            // to the default handling below.
            if (m.Msg == WM_REQUEST_EXIT)
            {
                // With no subscriber, the message gets only default processing.
                if (this.OnReceiveExit != null)
                {
                    this.OnReceiveExit(this, new EventArgs());
                }
            }

            base.WndProc(ref m);
        }

        #endregion

    }
}
