/*
 * Shows a modal, topmost "download finished" dialog that can close itself when a chosen device
 * becomes ready for playback. Both Show overloads fill the device field, subscribe to the device
 * controller's connection event for the duration of the dialog, and unsubscribe and clear the
 * field afterwards. When the main form is found, the dialog is shown through that form's Invoke so
 * it runs on the UI thread. The event handler uses the same form, kept in parentForm while the
 * dialog is open, to close the dialog. The dialog gets a callback that plays a notify sound, whose
 * path comes from the Windows media path in the registry.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using DSS.CommonGUILib;
using DSS.DeviceOperation;
using DSS.FileOperationLib.Log;

namespace DSS.FileOperationLib.CommandProc
{
    /// <summary>
    /// 完了ダイアログ表示クラス
    /// </summary>
    internal class ShowDownloadFinished
    {
        /// <summary>
        /// レジストリキー（メディアパス解決する文字列の有無確認）
        /// </summary>
        private const string RegKeyWindowsCurrentVersion = @"SOFTWARE\Microsoft\Windows\CurrentVersion";

        /// <summary>
        /// レジストリバリュー（メディアパス解決する文字列のレジストリバリュー名）
        /// </summary>
        private const string RegValMediaPathUnexpande = "MediaPathUnexpanded";

        /// <summary>
        /// ノーティファイファイル名
        /// </summary>
        private const string NotifyFileName = "Notify.wav";

        /// <summary>
        /// ダイアログオブジェクト
        /// </summary>
        private FinishDownloadDialog dialog;

        /// <summary>
        /// メインフォーム
        /// </summary>
        private Form parentForm;

        /// <summary>
        /// 判定対象装置
        /// </summary>
        private Device device;

        /// <summary>
        /// Get or Set ドライブ文字列
        /// </summary>
        public string DeviceDrive
        {
            // Returns the last non-empty drive set, or an empty string if none was ever set.
            get
            {
                return deviceDrive;
            }
            set
            {
                // Null or empty values are ignored, so an earlier drive is kept.
                if (value != null && value != string.Empty)
                {
                    deviceDrive = value;
                }
            }
        }

        /// <summary>
        /// ドライブ文字列
        /// </summary>
        private string deviceDrive = string.Empty;

        #region 関数

        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public ShowDownloadFinished()
        {
        }
        #endregion

        #region 各種ダイアログ表示関数
        /// <summary>
        /// 完了ダイアログ表示
        /// </summary>
        public void Show()
        {
            DeviceController.DelegateDeviceConnectionNotify deviceConnectionNotifyEventHandler = null;
            DeviceController deviceController = null;
            // The device is looked up from the drive only when a drive is set. If none is set, the
            // device stays null, no event subscription is made, and the dialog simply waits to be
            // closed by the user.
            if (this.deviceDrive != null && this.deviceDrive != string.Empty)
            {
                this.device = FileOperation.Instance.Processor.GetDeviceFromDrive(this.deviceDrive);
            }
            if (this.device != null)
            {
                // The handler is attached only when there is a device to watch and a controller
                // instance is returned.
                deviceController = DeviceController.GetInstance(false);
                if (deviceController != null)
                {
                    deviceConnectionNotifyEventHandler = new DeviceController.DelegateDeviceConnectionNotify(deviceManager_DeviceConnectionNotify);
                    deviceController.DeviceConnectionNotify += deviceConnectionNotifyEventHandler;
                }
            }

            try
            {
                // parentForm must be set before the dialog opens, because
                // deviceManager_DeviceConnectionNotify reads it to choose the thread to close on.
                // It is cleared in finally once the modal dialog returns.
                this.parentForm = GetParentForm();

                if (this.parentForm == null)
                {
                    ShowDialog();
                }
                else
                {
                    // Invoke runs ShowDialog on the main form's thread and blocks this caller
                    // until the modal dialog closes.
                    this.parentForm.Invoke(new Action<System.Windows.Forms.Form>(this.ShowDialog), this.parentForm);
                }
            }
            finally
            {
                this.parentForm = null;
            }
            // The handler is detached only after the dialog has closed, so a play-ready event can
            // close the dialog at any point while it is shown.
            if (this.device != null && deviceController != null && deviceConnectionNotifyEventHandler != null)
            {
                deviceController.DeviceConnectionNotify -= deviceConnectionNotifyEventHandler;
            }
            this.device = null;
        }

        /// <summary>
        /// 完了ダイアログ表示（指定された機器が再生可能になった場合は閉じる）
        /// </summary>
        /// <param name="device">対象機器</param>
        public void Show(Device device)
        {
            DeviceController.DelegateDeviceConnectionNotify deviceConnectionNotifyEventHandler = null;
            DeviceController deviceController = null;
            // The given device is watched directly, so a null device shows the dialog without any
            // automatic closing.
            this.device = device;
            if (this.device != null)
            {
                deviceController = DeviceController.GetInstance(false);
                if (deviceController != null)
                {
                    deviceConnectionNotifyEventHandler = new DeviceController.DelegateDeviceConnectionNotify(deviceManager_DeviceConnectionNotify);
                    deviceController.DeviceConnectionNotify += deviceConnectionNotifyEventHandler;
                }
            }

            try
            {
                this.parentForm = GetParentForm();

                if (this.parentForm == null)
                {
                    ShowDialog();
                }
                else
                {
                    // Same flow as the parameterless Show: the dialog runs modally on the main
                    // form's thread, and this call returns only after it closes.
                    this.parentForm.Invoke(new Action<System.Windows.Forms.Form>(this.ShowDialog), this.parentForm);
                }
            }
            finally
            {
                this.parentForm = null;
            }
            if (this.device != null && deviceController != null && deviceConnectionNotifyEventHandler != null)
            {
                deviceController.DeviceConnectionNotify -= deviceConnectionNotifyEventHandler;
            }
            this.device = null;
        }

        /// <summary>
        /// ダイアログ表示（指定ウィンドウの中央に表示）
        /// </summary>
        /// <param name="parentForm">位置合わせ対象ウィンドウ</param>
        private void ShowDialog(System.Windows.Forms.Form parentForm = null)
        {
            try
            {
                // The dialog is kept in a field so the device event handler can reach and close
                // it. The finally block disposes it and sets the field back to null.
                this.dialog = new FinishDownloadDialog();

                // 自身が最前面になるよう設定
                this.dialog.TopMost = true;

                // The dialog is centred on the main form only if that form is visible; otherwise
                // it is centred on the screen.
                if (parentForm != null && parentForm.Visible)
                {
                    this.dialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                }
                else
                {
                    this.dialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                }

                this.dialog.SetPlaySoundMethod(new Action(this.PlayNofitySound));

                var methodBase = System.Reflection.MethodBase.GetCurrentMethod();
                Logging.Debug(methodBase.DeclaringType.Name, methodBase.Name, "ShowDialog()");

                // When called through the main form's Invoke, the dialog is shown with that form
                // as its owner.
                if (parentForm == null)
                {
                    this.dialog.ShowDialog();
                }
                else
                {
                    // 表示するフォームを同一プロセス内の別フォームから呼び出される場合はダブルクリックで隠れるので、親ウィンドウを指定して表示
                    this.dialog.ShowDialog(parentForm);
                }
            }
            finally
            {
                if (this.dialog != null)
                {
                    this.dialog.Dispose();
                    this.dialog = null;
                }
            }
        }
        #endregion

        #region データ取得関数
        /// <summary>
        /// ノーティファイ再生
        /// </summary>
        private void PlayNofitySound()
        {
            try
            {
                // Any playback exception is logged and swallowed, so a sound failure never stops
                // the dialog.
                DssAppCore.Player.EasyPlayer.Play(this.GetNotitySoundFilePath());
            }
            catch (Exception e)
            {
                Logging.Error(System.Reflection.MethodBase.GetCurrentMethod(), e.Message, e);
            }
        }

        /// <summary>
        /// ノーティファイ再生ファイルパスの取得
        /// </summary>
        /// <returns>ファイルパス</returns>
        private string GetNotitySoundFilePath()
        {
            // Every failure path, whether a missing key, a missing or empty value, or an
            // exception, returns an empty string instead of throwing.
            try
            {
                // レジストリキーオープン
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(RegKeyWindowsCurrentVersion);

                // キーが取得できなかった場合は終了
                if (rk == null)
                {
                    Logging.Error(System.Reflection.MethodBase.GetCurrentMethod(), "key is null. subKey=[{0}]", RegKeyWindowsCurrentVersion);
                    return string.Empty;
                }

                // バリューを取得
                var val = (string)rk.GetValue(RegValMediaPathUnexpande);

                // バリューが取得できなかった場合はNGを返却
                if (string.IsNullOrEmpty(val))
                {
                    Logging.Error(System.Reflection.MethodBase.GetCurrentMethod(), "value is null or empty. name=[{0}]", RegValMediaPathUnexpande);
                    return string.Empty;
                }

                // ファイルパスを返却
                return Path2.Combine(val, NotifyFileName);
            }
            catch (Exception e)
            {
                Logging.Error(System.Reflection.MethodBase.GetCurrentMethod(), e.Message, e);
                return string.Empty;
            }
        }

        /// <summary>
        /// 親ウィンドウの取得
        /// </summary>
        /// <returns>親ウィンドウ</returns>
        private System.Windows.Forms.Form GetParentForm()
        {
            using (Process pc = Process.GetCurrentProcess())
            {
                foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
                {
                    // The main form is the first open form whose caption equals the process's main
                    // window title. If no form matches, null is returned and the dialog is shown
                    // without an owner.
                    if (f.Text == pc.MainWindowTitle)
                    {
                        return f;
                    }
                }
            }
            return null;
        }
        #endregion

        #region デバイスイベント
        /// <summary>
        /// デバイスイベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">デバイスのパラメータ</param>
        private void deviceManager_DeviceConnectionNotify(object sender, DeviceController.DeviceConnectEventArgs e)
        {
            // Closes the dialog only for a DevicePlayReady event whose device equals the one being
            // watched. Exceptions are logged and not rethrown into the device controller.
            System.Reflection.MethodBase mb = MethodBase.GetCurrentMethod();
            try
            {
                // デバイスが読み込み完了した場合
                if (e.connectEvent == DeviceController.DeviceConnectEvent.DevicePlayReady
                    && e.targetDevice != null
                    && e.targetDevice.Equals(this.device))
                {
                    Logging.Debug(mb.DeclaringType.Name, mb.Name, "CloseDloag");
                    // ダイアログ非表示に設定
                    if (this.dialog != null && this.dialog.IsHandleCreated)
                    {
                        // Invoke needs a created window handle, hence the IsHandleCreated check.
                        // The close is marshalled through the main form when present, and through
                        // the dialog itself otherwise.
                        if (this.parentForm != null)
                        {
                            this.parentForm.Invoke(new Action(this.CloseDloag));
                        }
                        else
                        {
                            this.dialog.Invoke(new Action(this.CloseDloag));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Logging.Error(mb.DeclaringType.Name, mb.Name, "Exception.", exc);
            }
        }

        /// <summary>
        /// ダイアログを閉じます。
        /// </summary>
        private void CloseDloag()
        {
            // Closing ends the modal ShowDialog call, which lets Show continue with unsubscribing.
            this.dialog.Close();
        }
        #endregion

        #endregion
    }
}
