/*
 * Connects the download engine (FileDownloaderMain, built from the shared DeviceController) to the
 * tray application's main form and its dialogs. The constructor only wires objects together, and
 * Init must then be called to set the install mode, activate the downloader, register a UI handler
 * for each engine event and start the offline folder monitor. From then on the engine calls back
 * into the private handlers to ask for a device choice, a decryption password or a delete
 * confirmation, and to report errors, failed decryptions and finished downloads or moves. The
 * settings dialogs open only while holding a lock and a flag kept on the engine, so at most one of
 * them is open through this class at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using interop.SoltaRel;
using System.IO;
using SCPClient.Util;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Reflection;
using DSS;
using System.Web;
using DSS.DeviceOperation;
using DSS.App.FileDownloader;
using SOLLATRA.App.FileDownloader;
using StorageDevice = DSS.App.FileDownloader.StorageDevice;

namespace SCPClient.FileDownloader
{
    public class FileDownloader
    {
        // -------------------------------------------------------------
        #region "会社情報更新"

        private ApiConnection apiCon;

        private OAFileControl fileControl = new OAFileControl();

        /// <summary>
        /// Engine created in the constructor from ctrl; Init registers all handlers on it, and
        /// OpenSettingsDialog locks on its ExclusionSynchronizar.
        /// </summary>
        private DSS.App.FileDownloader.FileDownloaderMain fdMain;
        public FileDownloaderMain FdMain { get { return fdMain; } }

        #endregion

        // -----------------------------------------------------------

        // -------------------------------------------------------------
        #region 情報表示系

        /// <summary>
        /// General.Form_Main
        /// </summary>
        private Form_main mainForm;

        /// <summary>
        /// ログ表示用コンポーネント名
        /// </summary>
        private const string logComponent = "File Downloader";

        #endregion

        // -----------------------------------------------------------

        /// <summary>
        /// デバイスコントローラ
        /// </summary>
        private DeviceController ctrl;



        // -------------------------------------------------------------
        #region 情報取得系

        /// <summary>
        /// 処理を行ったかどうか
        /// </summary>
        private bool initialized = false;

        #endregion


        // -------------------------------------------------------------
        #region 操作系

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FileDownloader(Form_main form_main, ApiConnection apiCon, DeviceController ctrl)
        {
            this.mainForm = form_main;
            this.apiCon = apiCon;
            this.ctrl = ctrl;

            // fdMain exists from construction on, so FdMain is never null here, but none of its
            // callbacks are registered until Init runs.
            this.fdMain = new FileDownloaderMain(this.ctrl);

            DebugLogWritter.Initialize();
        }

        /// <summary>
        /// File Downloader機能の初期化
        /// </summary>
        public void Init()
        {
            // Prevents every callback from being registered a second time; the flag is set only at
            // the very end, so a call that throws part way leaves it false and a later call
            // repeats all the steps.
            if (initialized == true)
                return;

            Log.Info(logComponent, "Loaded", Log.Meta.Message);

            // ActivationクラスからFile Downloader用"DeviceController"クラスをActivation
            DSS.App.FileDownloader.Activator activator = new DSS.App.FileDownloader.Activator();

            // Workgroup or Standalone どちらのモードで動くかを設定
            if (mainForm.Standalone)
            {
                ConfigBase.CurrentMode = ConfigBase.InstallMode.Standalone;
            }
            else
            {
                // Only workgroup mode hands apiCon to FDManager; in standalone mode
                // FDManager.ApiConnection is left untouched.
                ConfigBase.CurrentMode = ConfigBase.InstallMode.Workgroup;

                // AD認証を行う際に利用する、ApiConnectionを設定
                FDManager.ApiConnection = this.apiCon;
            }

            Glossary.Initialize();

            bool hasMigrated;
            activator.Activate(out hasMigrated);

            // エラーが起きたときの処理
            fdMain.AddInformErrorOccurredCallback(InformErrorOccured);

            // 復号失敗時の処理
            fdMain.AddInformDecryptionFailedCallback(InformDecryptionFailed);

            // デバイス選択ダイアログ実行時の処理
            fdMain.AddSelectDeviceCallback(SelectDeviceCallback);

            // AD認証の際のパスワードを入手する処理
            fdMain.AddGetDecryptionPasswordCallback(GetDecryptionPassword);

            // Download終了時に実行するシステムメッセージ
            fdMain.AddInformDownloadFinishedCallback(InformDownloadFinished);
            // A finished download fires two handlers: InformDownloadFinished queues its dialog on
            // the form's thread and returns at once, while InformDownloadMessageFinished shows the
            // notice list modally on the calling thread, and only when that list is not empty.
            fdMain.AddInformDownloadFinishedCallback(InformDownloadMessageFinished);

            // Move終了時に実行するシステムメッセージ
            fdMain.AddInformMoveFinishedCallback(InformMoveFinished);
            // Move completion uses the same pairing of a queued system dialog and a modal notice
            // dialog as downloads.
            fdMain.AddInformMoveFinishedCallback(InformMoveMessageFinished);

            // Move後に実行される、データファイルの削除確認メッセージ
            fdMain.AddComfirmOriginalFileDeleteCallback(ConfirmOriginalFileDelete);

            // MainFormのコンテキストメニューの各項目を有効/無効化するためのイベント
            this.fdMain.AddEndDownladCallback(() =>
                mainForm.Invoke(new Action(() => mainForm.UpdateContextMenu(false))));
            // Invoke runs UpdateContextMenu on the form's thread and blocks the engine's calling
            // thread until it has run; true is passed when a download starts, false when it ends
            // or a device is added or removed.
            this.fdMain.AddStartDownladCallback(() =>
                mainForm.Invoke(new Action(() => mainForm.UpdateContextMenu(true))));
            this.fdMain.AddDeviceAddAndRemoveCallback(() =>
                mainForm.Invoke(new Action(() => mainForm.UpdateContextMenu(false))));

            // ダウンロードイベントハンドラ
            // 初期化中の場合は、trayIconのアイコンをアニメーションさせ、
            // 初期化終了の場合は、アイコンを固定する
            this.fdMain.ActivateEventNotify((sender, args) =>
                {
                    // IsDownloading switches the tray icon between animated and fixed and logs
                    // each change of state.
                    if (args.IsDownloading)
                    {
                        Log.Info(logComponent, "Downloading files...", Log.Meta.Message);
                        mainForm.AnimateTrayIcon();
                    }
                    else
                    {
                        Log.Info(logComponent, "Finished downloading files from device", Log.Meta.Message);
                        mainForm.FixedTrayIcon();
                    }
                });

            // オフラインフォルダ監視スレッドを起動
            this.fdMain.StartOfflineFolderMonitor();

            initialized = true;
        }

        /// <summary>
        /// 元データのファイル削除の確認メッセージ
        /// </summary>
        private bool ConfirmOriginalFileDelete()
        {
            using (DummyDialog dialog = new DummyDialog())
            {
                // The bool answer goes straight back to fdMain, and the dialog is disposed before
                // the method returns.
                return dialog.ShowComfirmMessageBox(Glossary.GetString(80003)); // 元データをデバイスから削除しますか？
            }
        }

        /// <summary>
        /// Moveが完了した際に表示する機能メッセージ
        /// </summary>
        private void InformMoveMessageFinished(NotificationResult result)
        {
            // 通知リストがなければ何もしない
            if (result.NoticeList.Count < 1)
                return;
            // 通知ダイアログの生成と表示
            using (MoveFinishMessageDialog dialog = new MoveFinishMessageDialog())
            {
                dialog.Result = result;
                // ShowDialog blocks the calling thread until the user closes the dialog, so the
                // engine's callback does not return before then.
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Downloadが完了した際に表示する機能メッセージ
        /// </summary>
        private void InformDownloadMessageFinished(NotificationResult result)
        {
            // 通知リストがなければ何もしない
            if (result.NoticeList.Count < 1)
                return;
            // 通知ダイアログの生成と表示
            using (DownloadFinishMessageDialog dialog = new DownloadFinishMessageDialog())
            {
                dialog.Result = result;
                // As with moves, the engine's callback returns only after this dialog has been
                // closed.
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Moveが完了した際に表示するシステムメッセージ
        /// </summary>
        private void InformMoveFinished(bool evacuatesOffline)
        {
            // The dialog runs on the main window's thread (a second message loop on another thread
            // fights it for the window system's events), so this callback returns without waiting
            // for the user to close it.
            mainForm.BeginInvoke(new Action(() =>
            {
                using (MoveFinishedDialog dialog = new MoveFinishedDialog(evacuatesOffline))
                {
                    // The same flag is passed to the dialog's constructor and also picks the
                    // SetMessageLine argument.
                    if (evacuatesOffline)
                        dialog.SetMessageLine(10);
                    else
                        dialog.SetMessageLine(6);
                    dialog.ShowDialog();
                }
            }));
        }

        /// <summary>
        /// Downloadが完了した際に表示するシステムメッセージ
        /// </summary>
        private void InformDownloadFinished(bool evacuatesOffline)
        {
            // Queued with BeginInvoke, as in InformMoveFinished, so the dialog is created, shown
            // and disposed later on the form's thread.
            mainForm.BeginInvoke(new Action(() =>
            {
                using (DownloadFinishDialog dialog = new DownloadFinishDialog(evacuatesOffline))
                {
                    if (evacuatesOffline)
                        dialog.SetMessageLine(10);
                    else
                        dialog.SetMessageLine(6);
                    dialog.ShowDialog();
                }
            }));
        }

        /// <summary>
        /// 復号に失敗した際に実行するログ
        /// </summary>
        private void InformDecryptionFailed(string filename)
        {
            // Only logged with the file name inserted into the glossary text; no dialog is shown.
            Log.Error(logComponent, Glossary.GetFormatString(80004, filename), Log.Meta.Message); // {0}の復号に失敗しました。
        }

        /// <summary>
        /// AD認証の際のパスワードを取得する処理
        /// </summary>
        private string GetDecryptionPassword(string filename)
        {
            using (DecryptDialog dialog = new DecryptDialog())
            {
                dialog.FileName = filename;
                // Any result other than OK, such as closing the dialog, makes this callback return
                // null instead of a password.
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    return dialog.DecryptionPassword;
                else
                    return null;
            }
        }

        /// <summary>
        /// エラー発生の際の処理
        /// </summary>
        private void InformErrorOccured(ErrorType type, Exception excp)
        {
            // The enum value's name goes into the message text, e.g. "Error: " followed by that
            // name, and the exception is passed to the log separately.
            Log.Error(logComponent, string.Format("Error: {0}", type), excp);
        }

        /// <summary>
        /// デバイスが複数ある場合に、どのデバイスのファイルをダウンロードするかを選択するダイアログを表示する処理
        /// </summary>
        private FileDownloaderMain.DeviceSelectResult
            SelectDeviceCallback(List<StorageDevice> devices, DeviceSelectDialog.DownloadedFolderType folder)
        {
            using (var deviceSelectDialog = new DeviceSelectDialog(devices, folder))
            {
                var result = deviceSelectDialog.ShowDialog();

                // IsSelected is true only for OK; SelectedDevice is read from the dialog in every
                // case, before the using block disposes it.
                return new FileDownloaderMain.DeviceSelectResult
                {
                    IsSelected = (result == System.Windows.Forms.DialogResult.OK),
                    SelectedDevice = deviceSelectDialog.SelectedDevice
                };
            }
        }

        #endregion



        /// <summary>
        /// User Settingsを開くメソッド
        /// </summary>
        public void OpenOptionSettingsDialog()
        {
            this.OpenSettingsDialog<OptionSettingsDialog>();
        }

        /// <summary>
        /// Folder Settingsを開くメソッド
        /// </summary>
        public void OpenFolderSettingsDialog()
        {
            this.OpenSettingsDialog<FolderSettingsDialog>();
        }

        /// <summary>
        /// 各Settingsを開き、同時に開かないようにする制御メソッド
        /// </summary>
        /// <typeparam name="T">表示させる設定画面</typeparam>
        private void OpenSettingsDialog<T>() where T : System.Windows.Forms.Form, IDisposable, new()
        {
            // Becomes true only if TryEnter acquires the monitor; finally uses it to decide
            // whether Exit is owed.
            bool lockTaken = false;

            // ロック状態で使用中フラグを追加し、追加した状態でロックを解除する
            bool useTheExclusion = false;

            try
            {
                // Enterは該当オブジェクトにロックがかかってるか？を確認するメソッド
                Monitor.TryEnter(this.FdMain.ExclusionSynchronizar, 1, ref lockTaken);
                // TryEnter waits at most 1 ms, so if another thread holds ExclusionSynchronizar no
                // dialog opens and control falls straight through to finally.
                if (lockTaken)
                {
                    // Monitor lets the owning thread enter again, so a second call on the UI
                    // thread while a dialog is open would still get the lock; this flag check is
                    // what keeps a second dialog from opening then.
                    if (!this.FdMain.IsWorkingExclusion)
                    {
                        DebugLogWritter.Debug(MethodBase.GetCurrentMethod(), "Monitor - IN");
                        // 排他フラグを on にする
                        this.FdMain.IsWorkingExclusion = true;
                        // Records that this call set the flag, so finally clears it only in that
                        // case and leaves a flag set by other work alone.
                        useTheExclusion = true;
                        this.mainForm.UpdateContextMenu(true);

                        // 各つのSettingダイアログのロード
                        using (var dialog = new T())
                            dialog.ShowDialog();
                    }
                }
            }
            catch (Exception excp)
            {
                // Any exception, including one from the dialog's constructor, is reported in an
                // error box with its message, and finally still runs afterwards.
                using (var dialog = new DummyDialog())
                    dialog.ShowErrorMessageBox(Glossary.GetFormatString(83002, excp.Message)); // Cannot open this screen.
            }
            finally
            {
                // Runs on every exit, including when the lock or the flag was busy and no dialog
                // was opened.
                this.mainForm.UpdateContextMenu(false);

                // 排他フラグのドロップ
                if (useTheExclusion)
                    this.FdMain.IsWorkingExclusion = false;

                if (lockTaken)
                {
                    Monitor.Exit(FdMain.ExclusionSynchronizar);
                    DebugLogWritter.Debug(MethodBase.GetCurrentMethod(), "Monitor - OUT");
                }
            }
        }
    }
}
