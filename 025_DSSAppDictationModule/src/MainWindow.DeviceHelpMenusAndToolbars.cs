/*
 * Handles the main window's Device and Help menus and keeps the standard, edit and mail toolbar
 * layouts in step with the option data. Opening the Device menu recomputes each item's Enabled
 * state from checks on wkaDataField.DeviceEvent. The item handlers then log and forward to the
 * matching action on that object. Help items forward to wkaDataField.HelpEvent or CommonMethods,
 * and the log-tool item starts an executable that sits beside the application. The toolbar code
 * pairs each toolbar item with a context-menu entry of equal Text, and that entry's position in
 * the context menu picks which optionMainData flag and position field is written, so the context
 * menus' item order and texts must stay aligned with the switch cases.
 */
#region Using

using System;
using System.Resources;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Security.Principal;
using Microsoft.Win32;

using DSS.GUIControlLib;
using DSS.GUIResourceLib;
using DSS.FileOperationLib;
using FolderType = DSS.FileOperationLib.FolderType;


using DSS.DeviceOperation;
#endregion

namespace DSS.App.DictationModule
{
    /// <summary>
    /// MainWindow クラスの概要の説明です。
    /// </summary>
    public partial class MainWindow : Form
    {
        #region イベントeader
        /// <summary>
        /// DeviceMenuメニューアイテム クリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deviceMenuItem_Click(object sender, System.EventArgs e)
        {
            // Runs when the Device menu header is clicked, before its drop-down is used, so every
            // item's Enabled state reflects the device and folder state at that moment. Each of
            // the seven download-folder items A to G is checked separately against its own
            // FolderType. The remaining items each ask one DeviceEvent check method, except Device
            // Settings, which uses the local IsDeviceSettingMenuEnable so that option and
            // permission rules apply.
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "DeviceMenuItem_Click", "DeviceMenu有効無効チェック開始");
            // DownloadFolder有効無効チェック
            this.downloadFolderAMenuItem.Enabled = wkaDataField.DeviceEvent.DownloadFolderCheck(FolderType.FolderA);
            this.downloadFolderBMenuItem.Enabled = wkaDataField.DeviceEvent.DownloadFolderCheck(FolderType.FolderB);
            this.downloadFolderCMenuItem.Enabled = wkaDataField.DeviceEvent.DownloadFolderCheck(FolderType.FolderC);
            this.downloadFolderDMenuItem.Enabled = wkaDataField.DeviceEvent.DownloadFolderCheck(FolderType.FolderD);
            this.downloadFolderEMenuItem.Enabled = wkaDataField.DeviceEvent.DownloadFolderCheck(FolderType.FolderE);
            this.downloadFolderFMenuItem.Enabled = wkaDataField.DeviceEvent.DownloadFolderCheck(FolderType.FolderF);
            this.downloadFolderGMenuItem.Enabled = wkaDataField.DeviceEvent.DownloadFolderCheck(FolderType.FolderG);

            // DownloadSelectedFiles有効無効チェック
            this.downloadSelectedFilesMenuItem.Enabled = wkaDataField.DeviceEvent.DownloadSelectedFilesCheck();
            // DownloadAll有効無効チェック
            this.downloadAllMenuItem.Enabled = wkaDataField.DeviceEvent.DownloadAllCheck();
            // UploadSelctedFiles有効無効チェック
            this.uploadSelectedFilesMenuItem.Enabled = wkaDataField.DeviceEvent.UploadSelectedFilesCheck();
            // ChangeDeviceMode有効無効チェック
            this.changeDeviceModeMenuItem.Enabled = wkaDataField.DeviceEvent.ChangeDeviceModeCheck();
            //ChangeStorage有効無効チェック
            this.changeStorageMedia.Enabled = wkaDataField.DeviceEvent.ChangeStorageMediaCheck();
            // SyncronizeDateTime有効無効チェック
            this.syncronizeDateTimeMenuItem.Enabled = wkaDataField.DeviceEvent.SynchronizeDateTimeCheck();

            // DeviceSettings有効無効チェック
            this.deviceSettingsMenuItem.Enabled = IsDeviceSettingMenuEnable();
            // DeviceWizard有効無効チェック
            if (!wkaDataField.DeviceEvent.DeviceWizardCheck())
            {
                // The wizard entry and its separator are hidden together so that no lone separator
                // is left in the menu. This method only ever hides them; nothing here sets them
                // visible again, so once hidden they stay hidden for later openings of the menu.
                toolStripDeviceWizardSeparator.Visible = false;
                deviceWizardMenuItem.Visible = false;
            }

            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "DeviceMenuItem_Click", "DeviceMenu有効無効チェック終了");
        }

        /// <summary>
        /// 装置設定(DeviceSettings)メニューアイテム押下チェック
        /// </summary>
        private bool IsDeviceSettingMenuEnable()
        {
            // Returns true only when option settings are not globally disabled and the read
            // permission structure reports a non-zero uiPermissionEnabled. Any exception thrown
            // along the way, including one from the option manager call, is swallowed and the
            // result is false.
            try
            {
                // オプション設定禁止チェック
                if (CommonMethods.IsOptionDisable())
                {
                    // The global option-disable rule takes priority, so the option manager is not
                    // queried at all in that case.
                    return false;
                }

                // 読み取ったオプション情報が取得できなかった場合
                OptionManagement.CfgMnPermission pOptionCfgMnPermission = null;
                ((OptionManagement.IOptionManager)optionManager).GetCfgMnPermission(out pOptionCfgMnPermission);
                // A value of 0 disables the item and any other value enables it, for example 1
                // gives true. If GetCfgMnPermission leaves the out value null, reading the field
                // throws, the catch below absorbs it, and the method returns false.
                if (pOptionCfgMnPermission.uiPermissionEnabled == 0)
                {
                    // DeviceSettingsメニューを無効にする
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            { 
            }

            // Reached only after an exception, so a failure while checking always leaves Device
            // Settings disabled.
            return false;
        }

        /// <summary>
        /// DownloadFolder(フォルダ2)メニューアイテム押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downloadFolderBMenuItem_Click(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "DownloadFolderBmenuItem_Click", "DownloadFolderB処理開始");
            // The seven download-folder handlers differ only in the FolderType they pass and in
            // their log text; FolderB belongs to this item.
            this.wkaDataField.DeviceEvent.DownloadFolder(FolderType.FolderB);
        }

        /// <summary>
        /// DownloadFolder(機器メモリカード)メニューアイテム押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downloadFolderAMenuItem_Click(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "DownloadFolderAMenuitem_Click", "DownloadFolderA処理開始");
            // FolderA is the item whose description names the device's memory card, unlike B to G,
            // which are numbered folders 2 to 7.
            this.wkaDataField.DeviceEvent.DownloadFolder(FolderType.FolderA);
        }

        /// <summary>
        /// DownloadFolder(フォルダ3)メニューアイテム押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void downloadFolderCMenuItem_Click(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "DownloadFolderCMenuitem_Click", "DownloadFolderC処理開始");
            this.wkaDataField.DeviceEvent.DownloadFolder(FolderType.FolderC);
        }

        /// <summary>
        /// DownloadFolder(フォルダ4)メニューアイテム押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downloadFolderDMenuItem_Click(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "DownloadFolderDMenuitem_Click", "DownloadFolderD処理開始");
            this.wkaDataField.DeviceEvent.DownloadFolder(FolderType.FolderD);
        }

        /// <summary>
        /// DownloadFolder(フォルダ5)メニューアイテム押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downloadFolderEMenuItem_Click(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "DownloadFolderEMenuitem_Click", "DownloadFolderE処理開始");
            this.wkaDataField.DeviceEvent.DownloadFolder(FolderType.FolderE);
        }

        /// <summary>
        /// DownloadFolder(フォルダ6)メニューアイテム押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downloadFolderFMenuItem_Click(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "DownloadFolderFMenuitem_Click", "DownloadFolderF処理開始");
            this.wkaDataField.DeviceEvent.DownloadFolder(FolderType.FolderF);
        }

        /// <summary>
        /// DownloadFolder(フォルダ7)メニューアイテム押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downloadFolderGMenuItem_Click(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "DownloadFolderGMenuitem_Click", "DownloadFolderG処理開始");
            this.wkaDataField.DeviceEvent.DownloadFolder(FolderType.FolderG);
        }

        /// <summary>
        /// UpLoadFiles(選択ファイル送信)メニューアイテム押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uploadSelectedFilesMenuItem_Click(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "uploadSelectedFilesMenuItem_Click", "UploadSelectedFiles処理開始");
            // UploadFiles takes no arguments, so the file selection is not passed from here.
            this.wkaDataField.DeviceEvent.UploadFiles();
        }

        /// <summary>
        /// DownloadAll（一括転送）メニューアイテム押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downloadAllMenuItem_Click(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "DownloadAllMenuItem_Click", "DownloadALL処理開始");
            // Unlike the folder items, DownloadAll takes no folder argument.
            this.wkaDataField.DeviceEvent.DownloadAll();
        }

        /// <summary>
        /// SyncronizeDateTimeメニューアイテム押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void syncronizeDateTimeMenuItem_Click(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "SyncronizeDateTimeMenuItem_Click", "SyncronizeDateTimeMenuItem処理開始");
            // The log text uses the menu's spelling, while the called method is named Synchronize.
            this.wkaDataField.DeviceEvent.Synchronize();
        }
    
        /// <summary>
        /// DownloadSelectedFiles(ファイル指定転送)メニューアイテム押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downloadSelectedFilesMenuItem_Click(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "downloadSelectedFilesMenuItem_Clik", "DownloadSelectedFiles処理開始");
            this.wkaDataField.DeviceEvent.DownloadSelectedFiles();
        }

        /// <summary>
        /// ChangeDeviceModeメニューアイテム押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void changeDeviceModeMenuItem_Click(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "changeDeviceModeMenuitem_Click", "ChangeDevice処理開始");
            // The menu item is named ChangeDeviceMode but the action called is ChangeDevice; its
            // availability was decided earlier by ChangeDeviceModeCheck.
            this.wkaDataField.DeviceEvent.ChangeDevice();
        }

        /// <summary>
        /// DeviceSettingsメニューアイテム押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deviceSettingsMenuItem_Click(object sender, System.EventArgs e)
        {
            // Device Settings first confirms that at least one device is connected, then runs the
            // settings action and afterwards calls DisplayDeviceWizard.
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "DeviceSettingsMenuitem_Click", "DeviceSettings処理開始");

            // リストを取得
            DeviceController controller = DeviceController.GetInstance();
            Device[] list = new Device[0];
            // As an out parameter, the list is replaced by whatever the controller assigns; the
            // empty array above only gives the variable a starting value.
            controller.GetDvrAndRecMicList(out list);
            // A count of zero means no device was found, so the settings action must not start.
            if (list.Length <= 0)
            {
                // The warning is shown only when InitGlossary returns true, because the caption
                // and text are looked up through Glossary. The handler returns either way, so no
                // settings work happens without a device.
                if(InitGlossary())
                   MessageBox.Show(Glossary.GetString(StringId.INFOR_E001), Glossary.GetString(StringId.NO_DEVICE_ERROR), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return; // 失敗
            }


            // 装置設定処理
            this.wkaDataField.DeviceEvent.Deviceset();
            // DisplayDeviceWizard runs only after Deviceset has returned, so the wizard step
            // follows the settings step and never comes before it.
            DisplayDeviceWizard();
        }

        /// <summary>
        /// DeviceWizardメニューアイテム押下時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deviceWizardMenuItem_Click(object sender, System.EventArgs e)
        {
            // The Device Wizard item follows the same device-list check as Device Settings, but it
            // sets isDisplayDeviceWizard around the work and shows a different glossary string
            // (INFOR_NO_DEVICE) when nothing is connected.
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "DeviceWizardMenuItem_Click", "DeviceWizard処理開始");

            // リストを取得
            DeviceController controller = DeviceController.GetInstance();
            Device[] list = new Device[0];
            controller.GetDvrAndRecMicList(out list);

            // The flag is raised before the empty check, so it is true both while the warning box
            // is open and while the wizard runs.
            isDisplayDeviceWizard = true;

            // With no device, only the warning is shown. Otherwise Devicewizard runs and the
            // handler does not return early, so the flag reset below still happens.
            if (list.Length <= 0)
            {
                if(InitGlossary())
                   MessageBox.Show(Glossary.GetString(StringId.INFOR_E001), Glossary.GetString(StringId.INFOR_NO_DEVICE), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // DeviceWizard処理
                this.wkaDataField.DeviceEvent.Devicewizard();
            }

            // Clearing the flag here marks the end of the wizard or of the warning dialog.
            isDisplayDeviceWizard = false;
        }

        /// <summary>
        /// ChangeStorageMediaメニューアイテム押下時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void changeStorageMediaMenuItem_Click(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "changeStorageMediaMenuitem_Click", "ChangeStorageMedia処理開始");
            this.wkaDataField.DeviceEvent.ChangeStorage();
        }

        /// <summary>
        /// Helpメニュー押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void helpMenuItem_Click(object sender, System.EventArgs e)
        {
            // Runs when the Help menu header is clicked, so the update-check item is re-enabled or
            // disabled each time the menu is opened.
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "helpMenuItem_Click", "Contents処理開始");

            // DictationModuleアップデートのMENU活性状態
            bool uiUpdateCheckStatus = this.wkaDataField.HelpEvent.UpdatesDictationModuleCheck();

            // The Enabled state comes only from UpdatesDictationModuleCheck; no other condition is
            // applied here.
            this.helpCheckUpdate.Enabled = uiUpdateCheckStatus;
        }

        /// <summary>
        /// ContentsMenuItem押下時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contentsMenuItem_Click(object sender, System.EventArgs e)
        {
            // The current method is captured once and passed to both log calls, so the log names
            // this handler without a hand-written method string.
            MethodBase method = MethodBase.GetCurrentMethod();
            try
            {
                Log.Output(Log.LogType.METHOD,method,"Contents処理開始");

                this.wkaDataField.ContentsHelp();
            }
            catch (Exception ex)
            {
                // The exception is logged at ERROR level and not rethrown, so a failure to open
                // the help contents leaves the window running with no message to the user.
                Log.Output(Log.LogType.ERROR, method, ex.Message, ex);
            }
        }

        /// <summary>
        /// TrademarksMenuItem(商標情報)押下時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trademarksMenuItem_Click(object sender, System.EventArgs e)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            try
            {
                Log.Output(Log.LogType.METHOD, method, "Trademarks情報表示処理開始");
                // The trademarks display comes from CommonMethods, not from wkaDataField, and any
                // exception it throws is logged and absorbed by the catch below.
                CommonMethods.ShowTrademarks();
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.ERROR, method, ex.Message, ex);
            }
        }

        /// <summary>
        /// ThirdPartySoftware情報表示メニュー押下時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void thirdPartySoftwareMenuItem_Click(object sender, System.EventArgs e)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            try
            {
                Log.Output(Log.LogType.METHOD, method, "Third Party Software情報表示処理開始");
                // Follows the same pattern as the trademarks item: a CommonMethods call with
                // logging, and errors are not rethrown.
                CommonMethods.ShowThirdPartySoftware();
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.ERROR, method, ex.Message, ex);
            }
        }

        /// <summary>
        /// AboutDictationModule(バージョン情報)押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aboutDictationModuleMenuItem_Click(object sender, System.EventArgs e)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            try
            {
                Log.Output(Log.LogType.METHOD, method, "バージョン情報ダイアログ表示処理開始");
                // The about dialog is shown first.
                this.wkaDataField.HelpEvent.AboutDictationModule();
                // DisplayDeviceWizard runs after the about dialog returns. If AboutDictationModule
                // throws, this call is skipped and the exception is only logged.
                DisplayDeviceWizard();
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.ERROR, method, ex.Message, ex);
            }
        }

        /// <summary>
        /// HelpDictationModule(バージョンアップデート)押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void helpDictationModule_Click(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "helpDictationModuleMenuitem_Click", "バージョンアップデート処理開始");
            // This item triggers the actual update action; whether it is enabled was set by
            // UpdatesDictationModuleCheck when the Help menu was opened.
            this.wkaDataField.HelpEvent.UpdatesDictationModule();
        }

        /// <summary>
        ///  HelpDeviceFirmware(アップデートチェック)押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void helpDeviceFirmware_Click(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "helpDeviceFirmwareMenuitem_Click", "デバイスのアップデート処理開始");
            // The firmware update action is delegated entirely to HelpEvent; this handler only
            // logs and calls it.
            this.wkaDataField.HelpEvent.UpdatesDeviceFirmware();
        }


        /// <summary>
        /// デバイスマニュアルDLサイト(アップデートチェック)押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deviceManualDownloadSiteMenuItem_Click(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "deviceManualDownloadSiteMenuItem_Click", "デバイスマニュアルDLサイト表示処理開始");
            // Showing the manual download site is likewise delegated to HelpEvent.
            this.wkaDataField.HelpEvent.DisplayDeviceManualDownloadSite();
        }

        /// <summary>
        /// App-info(インストール情報...)押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void launchLogToolMenuItem_Click(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "launchLogToolMenuItem_Click", "LogTool起動処理開始");

            // A null path means the log tool executable was not found beside the application.
            string logToolPath = GetLogToolPath();
            // A missing tool is only logged at METHOD level; no message box is shown, so the click
            // simply does nothing.
            if (logToolPath == null)
            {
                Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "launchLogToolMenuItem_Click", "LogToolPath is null");
                return;
            }

            // Process.Start with a file path starts that executable using the shell's default
            // handling. The returned Process is not kept.
            Process.Start(logToolPath);
        }

        /// <summary>
        /// LogToolの絶対パスを取得する
        /// </summary>
        /// <returns>LogToolの絶対パス</returns>
        private string GetLogToolPath()
        {
            string fileName = string.Empty;
            // The executable name is fixed; it is combined with the application's own folder
            // below.
            fileName = "DORVETROLogTool.exe";
            // ファイル名と実行ファイルのパスを結合し、絶対パスにする
            string filePath = null;
            filePath = System.IO.Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), fileName);

            // ファイルが存在しない場合
            if (!File.Exists(filePath))
            {
                // Returning null instead of a path that does not exist lets the caller tell a
                // missing tool apart with a simple null check.
                filePath = null;
            }

            return filePath;
        }

        /// <summary>
        /// Window非表示処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void wkaDataField_MainHide(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "wkaDataField_MainHide", "Window非表示処理開始");
            // Hide only makes the form invisible; the form is not closed or disposed, so it can be
            // shown again later.
            this.Hide();
        }

        #endregion

        #region コントロールパネルメッセージ通知処理ハンドラ 

        /// <summary>
        /// 情報ボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlayButtonEventOperation_InformationWindowClosed(object sender, System.EventArgs e)
        {
            //情報ボタン更新
            this.controlPanel.ChangeInfoButton();
        }

        #endregion

        #region Toolbarイベント

        /// <summary>
        /// 標準右クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StandardContextIvent(object sender, EventArgs e)
        {
            // Only ToolStripMenuItem senders are handled; other senders return without doing
            // anything.
            ToolStripMenuItem selectItem = sender as ToolStripMenuItem;
            if (selectItem == null) return;

            int index = 0;

            // Finds the clicked entry's position in StandardContext by comparing display text.
            // That position is the key MuchTBStandard uses to choose an option field. If two
            // entries had the same text, the first one would win; if none matches, index ends
            // equal to the item count.
            for (index = 0; index < this.StandardContext.Items.Count; index++)
            {
                if (this.StandardContext.Items[index].Text == selectItem.Text)
                {
                    break;
                }
            }
            
            // Checked is read as it stands at the time of the click event: the code treats true as
            // "currently shown, so remove it" and false as "add it".
            this.MuchTBStandard(index, selectItem.Checked);
         }

        /// <summary>
        /// 標準ツールバーのアイテムをコンテキスト情報に基づいてオプション設定に反映する。
        /// </summary>
        /// <param name="index"></param>
        /// <param name="check"></param>
        private void MuchTBStandard(int index, bool check)
        {
            // The item count before any change becomes the new button's position, which places it
            // after every existing item. It counts all toolbar items, including non-button items
            // such as separators.
            uint maxOrder = (uint)this.StandardToolbar.Items.Count;
            uint order = 0;

            // ツールバーをOFFにする(チェックされている状態）
            if (check)
            {
                // Removing an item shifts the others, so the loop stops at the first match rather
                // than continuing over a changed collection.
                int itemcount = this.StandardToolbar.Items.Count;

                // 選択された機能を見て、その機能のボタンを機能の一覧に戻す
                for (int i = 0; i < itemcount; i++)
                {
                    ToolStripButton item = this.StandardToolbar.Items[i] as ToolStripButton;
                    if (item != null) 
                    {
                        // The button is matched to the chosen context entry by equal Text, which
                        // requires the toolbar button and its context entry to show the same
                        // string.
                        if (this.StandardContext.Items[index].Text == item.Text)
                        {
                            // The button is taken off the toolbar first, so the rebuild below sees
                            // the layout without it.
                            this.StandardToolbar.Items.Remove(item);
                            break;
                        } 
                    }
                }

                // Rather than clearing one flag, all standard-toolbar flags are rebuilt from the
                // buttons that remain, so the removed one ends up with flag 0 and the others get
                // fresh positions.
                this.ReadStandardToolbarInfo();
                // The toolbar is rebuilt from the option data just written, so the rebuild must
                // follow ReadStandardToolbarInfo.
                this.RestoreToolBar();
            }
            else
            {
                // A flag of 1 marks the button as shown, the same value ReadStandardToolbarInfo
                // writes for buttons present on the toolbar.
                order = 1;

                //コンテキスト情報に基づく最大表示配置列数を計算し、一番最後に表示するので、最大最終配置アイテム数をOrderに格納する
                switch (index)
                {
                    case 0:
                        optionMainData.clsTbStandard.uiNewDictasion = order;
                        // Each case sets the shown flag and puts the position at the current end.
                        // For example, with 5 items on the toolbar, enabling case 5 (Split) gives
                        // uiSplit = 1 and uiSplitOrder = 5. An index with no case writes nothing,
                        // and RestoreToolBar still runs.
                        optionMainData.clsTbStandard.uiNewDictasionOrder = maxOrder;
                        break;
                    case 1: 
                        optionMainData.clsTbStandard.uiEditDictasion = order;
                        optionMainData.clsTbStandard.uiEditDictasionOrder = maxOrder;
                        break;
                    case 2: 
                        optionMainData.clsTbStandard.uiConvertDictasion = order;
                        optionMainData.clsTbStandard.uiConvertDictasionOrder = maxOrder;
                        break;
                    case 3: 
                        optionMainData.clsTbStandard.uiImportDictasion = order;
                        optionMainData.clsTbStandard.uiImportDictasionOrder = maxOrder;
                        break;
                    case 4: 
                        optionMainData.clsTbStandard.uiExportDictasion = order;
                        optionMainData.clsTbStandard.uiExportDictasionOrder = maxOrder;
                        break;
                    case 5: 
                        optionMainData.clsTbStandard.uiSplit = order;
                        optionMainData.clsTbStandard.uiSplitOrder = maxOrder;
                        break;
                    case 6:
                        optionMainData.clsTbStandard.uiJoin = order;
                        optionMainData.clsTbStandard.uiJoinOrder = maxOrder;
                        break;
                    case 7: 
                        optionMainData.clsTbStandard.uiEncrypt = order;
                        optionMainData.clsTbStandard.uiEncryptOrder = maxOrder;
                        break;
                    case 8: 
                        optionMainData.clsTbStandard.uiDecrypt = order;
                        optionMainData.clsTbStandard.uiDecryptOrder = maxOrder;
                        break;
					// Cases 9 to 11 (the document commands) sit between Decrypt and
					// InsertIndexMark. The context menu's entries must appear in that same order,
					// or the wrong option fields will be set.
					case 9: 
						optionMainData.clsTbStandard.uiOpenDocument = order;
						optionMainData.clsTbStandard.uiOpenDocumentOrder = maxOrder;
						break;
					case 10: 
						optionMainData.clsTbStandard.uiAssociateWithDocument = order;
						optionMainData.clsTbStandard.uiAssociateWithDocumentOrder = maxOrder;
						break;
					case 11: 
						optionMainData.clsTbStandard.uiRemoveAssociationWithDocument = order;
						optionMainData.clsTbStandard.uiRemoveAssociationWithDocumentOrder = maxOrder;
						break;
					case 12: 
                        optionMainData.clsTbStandard.uiInsertIndexMark = order;
                        optionMainData.clsTbStandard.uiInsertIndexMarkOrder = maxOrder;
                        break;
                    case 13: 
                        optionMainData.clsTbStandard.uiDeleteIndexMark = order;
                        optionMainData.clsTbStandard.uiDeleteIndexMarkOrder = maxOrder;
                        break;
                    case 14: 
                        optionMainData.clsTbStandard.uiViewAllIndexMark = order;
                        optionMainData.clsTbStandard.uiViewAllIndexMarkOrder = maxOrder;
                        break;
                    case 15: 
                        optionMainData.clsTbStandard.uiIntroScan = order;
                        optionMainData.clsTbStandard.uiIntroScanOrder = maxOrder;
                        break;
                    case 16: 
                        optionMainData.clsTbStandard.uiEditJobData = order;
                        optionMainData.clsTbStandard.uiEditJobDataOrder = maxOrder;
                        break;
                    case 17: 
                        optionMainData.clsTbStandard.uiChangeStatus = order;
                        optionMainData.clsTbStandard.uiChangeStatusOrder = maxOrder;
                        break;
                    case 18: 
                        optionMainData.clsTbStandard.uiRefresh = order;
                        optionMainData.clsTbStandard.uiRefreshOrder = maxOrder;
                        break;
                    case 19:
                        optionMainData.clsTbStandard.uiSwitchToPlaybackControlWindow = order;
                        optionMainData.clsTbStandard.uiSwitchToPlaybackControlWindowOrder = maxOrder;
                        break;
                    case 20:
                        optionMainData.clsTbStandard.uiHotKeys = order;
                        optionMainData.clsTbStandard.uiHotKeysOrder = maxOrder;
                        break;
                    case 21:
                        optionMainData.clsTbStandard.uiSelectSpeaker = order;
                        optionMainData.clsTbStandard.uiSelectSpeakerOrder = maxOrder;
                        break;
                }

                // In this branch no button is added directly; RestoreToolBar is expected to build
                // the toolbar from the updated option data, including the new end position.
                this.RestoreToolBar();
            }
        }

        /// <summary>
        /// StandardツールバーのアイテムからOption情報に格納する
        /// </summary>
        private void ReadStandardToolbarInfo()
        {
            // All standard flags are first reset to 0 and then set back to 1 only for buttons
            // still on the toolbar, so any command missing from the toolbar reads as hidden. The
            // position fields are not reset, so a hidden command keeps its last position value.
            uint order = 1;

            //TB標準情報
            optionMainData.clsTbStandard.uiNewDictasion = 0;
            optionMainData.clsTbStandard.uiEditDictasion = 0;
            optionMainData.clsTbStandard.uiConvertDictasion = 0;
            optionMainData.clsTbStandard.uiImportDictasion = 0;
            optionMainData.clsTbStandard.uiExportDictasion = 0;
            optionMainData.clsTbStandard.uiSplit = 0;
            optionMainData.clsTbStandard.uiJoin = 0;
            optionMainData.clsTbStandard.uiEncrypt = 0;
            optionMainData.clsTbStandard.uiDecrypt = 0;
            optionMainData.clsTbStandard.uiInsertIndexMark = 0;
            optionMainData.clsTbStandard.uiDeleteIndexMark = 0;
            optionMainData.clsTbStandard.uiViewAllIndexMark = 0;
            optionMainData.clsTbStandard.uiIntroScan = 0;
            optionMainData.clsTbStandard.uiEditJobData = 0;
            optionMainData.clsTbStandard.uiChangeStatus = 0;
            optionMainData.clsTbStandard.uiRefresh = 0;

			optionMainData.clsTbStandard.uiSwitchToPlaybackControlWindow = 0;
            optionMainData.clsTbStandard.uiHotKeys = 0;
			optionMainData.clsTbStandard.uiSelectSpeaker = 0;
			optionMainData.clsTbStandard.uiOpenDocument = 0;
			optionMainData.clsTbStandard.uiAssociateWithDocument = 0;
			optionMainData.clsTbStandard.uiRemoveAssociationWithDocument = 0;

            // i is the item's position in the toolbar's Items collection, counting separators and
            // other non-button items, and it is stored as the command's position.
            for (uint i = 0; i < this.StandardToolbar.Items.Count; i++)
            {
                // Items that are not ToolStripButton, such as separators, are skipped, but they
                // still take up a position number.
                ToolStripButton item = this.StandardToolbar.Items[(int)i] as ToolStripButton;
                if (item != null)
                {
                    int index = 0;

                    // Same text lookup as in StandardContextIvent. A button whose text matches no
                    // context entry leaves index equal to the context item count, which hits no
                    // case, so that button is not recorded.
                    for (index = 0; index < this.StandardContext.Items.Count; index++)
                    {
                        if (this.StandardContext.Items[index].Text == item.Text)
                        {
                            break;
                        }
                    }

                    // The context menu position selects the field pair. For example, a button at
                    // toolbar position 3 whose text matches context entry 6 (Join) gives uiJoin =
                    // 1 and uiJoinOrder = 3.
                    switch (index)
                    {
                        case 0:
                            optionMainData.clsTbStandard.uiNewDictasion = order;
                            optionMainData.clsTbStandard.uiNewDictasionOrder = i;
                            break;
                        case 1:
                            optionMainData.clsTbStandard.uiEditDictasion = order;
                            optionMainData.clsTbStandard.uiEditDictasionOrder = i;
                            break;
                        case 2:
                            optionMainData.clsTbStandard.uiConvertDictasion = order;
                            optionMainData.clsTbStandard.uiConvertDictasionOrder = i;
                            break;
                        case 3:
                            optionMainData.clsTbStandard.uiImportDictasion = order;
                            optionMainData.clsTbStandard.uiImportDictasionOrder = i;
                            break;
                        case 4:
                            optionMainData.clsTbStandard.uiExportDictasion = order;
                            optionMainData.clsTbStandard.uiExportDictasionOrder = i;
                            break;
                        case 5:
                            optionMainData.clsTbStandard.uiSplit = order;
                            optionMainData.clsTbStandard.uiSplitOrder = i;
                            break;
                        case 6:
                            optionMainData.clsTbStandard.uiJoin = order;
                            optionMainData.clsTbStandard.uiJoinOrder = i;
                            break;
                        case 7:
                            optionMainData.clsTbStandard.uiEncrypt = order;
                            optionMainData.clsTbStandard.uiEncryptOrder = i;
                            break;
                        case 8:
                            optionMainData.clsTbStandard.uiDecrypt = order;
                            optionMainData.clsTbStandard.uiDecryptOrder = i;
                            break;
						case 9:
							optionMainData.clsTbStandard.uiOpenDocument = order;
							optionMainData.clsTbStandard.uiOpenDocumentOrder = i;
							break;
						case 10:
							optionMainData.clsTbStandard.uiAssociateWithDocument = order;
							optionMainData.clsTbStandard.uiAssociateWithDocumentOrder = i;
							break;
						case 11:
							optionMainData.clsTbStandard.uiRemoveAssociationWithDocument = order;
							optionMainData.clsTbStandard.uiRemoveAssociationWithDocumentOrder = i;
							break;
						case 12:
                            optionMainData.clsTbStandard.uiInsertIndexMark = order;
                            optionMainData.clsTbStandard.uiInsertIndexMarkOrder = i;
                            break;
                        case 13:
                            optionMainData.clsTbStandard.uiDeleteIndexMark = order;
                            optionMainData.clsTbStandard.uiDeleteIndexMarkOrder = i;
                            break;
                        case 14:
                            optionMainData.clsTbStandard.uiViewAllIndexMark = order;
                            optionMainData.clsTbStandard.uiViewAllIndexMarkOrder = i;
                            break;
                        case 15:
                            optionMainData.clsTbStandard.uiIntroScan = order;
                            optionMainData.clsTbStandard.uiIntroScanOrder = i;
                            break;
                        case 16:
                            optionMainData.clsTbStandard.uiEditJobData = order;
                            optionMainData.clsTbStandard.uiEditJobDataOrder = i;
                            break;
                        case 17:
                            optionMainData.clsTbStandard.uiChangeStatus = order;
                            optionMainData.clsTbStandard.uiChangeStatusOrder = i;
                            break;
                        case 18:
                            optionMainData.clsTbStandard.uiRefresh = order;
                            optionMainData.clsTbStandard.uiRefreshOrder = i;
                            break;
                        case 19:
                            optionMainData.clsTbStandard.uiSwitchToPlaybackControlWindow = order;
                            optionMainData.clsTbStandard.uiSwitchToPlaybackControlWindowOrder = i;
                            break;
                        case 20:
                            optionMainData.clsTbStandard.uiHotKeys = order;
                            optionMainData.clsTbStandard.uiHotKeysOrder = i;
                            break;

                        case 21:
                            optionMainData.clsTbStandard.uiSelectSpeaker = order;
                            optionMainData.clsTbStandard.uiSelectSpeakerOrder = i;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// EditツールバーのアイテムからOption情報に格納する
        /// </summary>
        private void ReadEditToolbarInfo()
        {
            // Works like the standard-toolbar reader: the six edit flags are reset to 0 and then
            // set back to 1 with the toolbar position for each button matched by text in
            // Editcontext. The position fields are not reset.
            uint order = 1;

            //Edit情報
            optionMainData.clsTbEdit.uiCut = 0;
            optionMainData.clsTbEdit.uiCopy = 0;
            optionMainData.clsTbEdit.uiPaste = 0;
            optionMainData.clsTbEdit.uiDelete = 0;
            optionMainData.clsTbEdit.uiCopyToFolder = 0;
            optionMainData.clsTbEdit.uiMoveToFolder = 0;

            // As in the standard reader, the position i counts every toolbar item, including
            // non-buttons.
            for (uint i = 0; i < this.editToolbar.Items.Count; i++)
            {
                ToolStripButton item = this.editToolbar.Items[(int)i] as ToolStripButton;
                if (item != null)
                {
                    int index = 0;

                    #region コンテキスト
                    // Matching is by display text, so Editcontext must list Cut, Copy, Paste,
                    // Delete, Copy To Folder and Move To Folder in the order of cases 0 to 5.
                    for (index = 0; index < this.Editcontext.Items.Count; index++)
                    {
                        if (this.Editcontext.Items[index].Text == item.Text)
                        {
                            break;
                        }
                    }

                    // An unmatched text leaves index at the context item count and falls through
                    // every case, leaving that item unrecorded.
                    switch (index)
                    {
                        case 0:
                            optionMainData.clsTbEdit.uiCut = order;
                            optionMainData.clsTbEdit.uiCutOrder = i;
                            break;
                        case 1:
                            optionMainData.clsTbEdit.uiCopy = order;
                            optionMainData.clsTbEdit.uiCopyOrder = i;
                            break;
                        case 2:
                            optionMainData.clsTbEdit.uiPaste = order;
                            optionMainData.clsTbEdit.uiPasteOrder = i;
                            break;
                        case 3:
                            optionMainData.clsTbEdit.uiDelete = order;
                            optionMainData.clsTbEdit.uiDeleteOrder = i;
                            break;
                        case 4:
                            optionMainData.clsTbEdit.uiCopyToFolder = order;
                            optionMainData.clsTbEdit.uiCopyToFolderOrder = i;
                            break;
                        case 5:
                            optionMainData.clsTbEdit.uiMoveToFolder = order;
                            optionMainData.clsTbEdit.uiMoveToFolderOrder = i;
                            break;
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// MailツールバーのアイテムからOption情報に格納する
        /// </summary>
        private void ReadMailToolbarInfo()
        {
            // The three mail and FTP flags are reset and then rebuilt from MailToolbar. Unlike the
            // other two readers, items are not filtered to ToolStripButton, so every item's Text
            // is compared.
            uint order = 1;

            //Mail情報
            optionMainData.clsTbEmailFtp.uiSubmitForEmail = 0;
            optionMainData.clsTbEmailFtp.uiSubmitFtp = 0;
            optionMainData.clsTbEmailFtp.uiSendAndReceive = 0;

            // i is the item's position in MailToolbar and is stored as the command's position.
            for (uint i = 0; i < this.MailToolbar.Items.Count; i++)
            {
                int index = 0;

                // Any toolbar item whose text equals a Mailcontext entry counts, whatever its
                // type. Items with no matching text leave index at the context item count.
                for (index = 0; index < this.Mailcontext.Items.Count; index++)
                {
                    if (this.Mailcontext.Items[index].Text == this.MailToolbar.Items[(int)i].Text)
                    {
                        break;
                    }
                }

                // Mailcontext positions 0, 1 and 2 map to email submit, FTP submit, and send and
                // receive. An index of 3 or more writes nothing.
                switch (index)
                {
                    case 0:
                        optionMainData.clsTbEmailFtp.uiSubmitForEmail = order;
                        optionMainData.clsTbEmailFtp.uiSubmitForEmailOrder = i;
                        break;
                    case 1:
                        optionMainData.clsTbEmailFtp.uiSubmitFtp = order;
                        optionMainData.clsTbEmailFtp.uiSubmitFtpOrder = i;
                        break;
                    case 2:
                        optionMainData.clsTbEmailFtp.uiSendAndReceive = order;
                        optionMainData.clsTbEmailFtp.uiSendAndReceiveOrder = i;
                        break;
                }
            }
        }
        #endregion
    }
}
