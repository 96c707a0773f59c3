/*
 * Part of the main form that handles its keyboard shortcuts, custom window messages, firmware
 * update requests and shutdown. Hotkey settings arrive as a command id plus a packed key stroke,
 * are decoded into a key list and a display string, and are assigned to the matching menu item;
 * shortcut presses posted as window messages are then matched against those menu items. Shutdown
 * shows a wait dialog and starts a one-second timer that polls pending transfers, uploads, file
 * operations and voice recognition clean-up until none remain, then closes the form. Dispose
 * releases the shared managers in a fixed order, each stage guarded so one failure does not stop
 * the next.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Timers;
using System.Windows.Forms;
using System.Reflection;

using Microsoft.Win32;

using DSS.DeviceOperation;
using DSS.FileOperationLib;
using DSS.GUIResourceLib;
using DSS.TransferOperationLib;

using DSS.GUIControlLib;
using DSS.CommonGUILib;
using DSS.PlayerLib;

namespace DSS.App.DictationModule
{
/// <summary>
    /// メイン画面を提供します
    /// </summary>
    public partial class MainWindow : Form
    {
        #region 録音仕分け支援

        /// <summary>
        /// Updates one menu item's shortcut from a hotkey setting: the stroke is decoded first,
        /// then the command id picks the target item, so every case shares the same decoded keys
        /// and display string.
        /// </summary>
        public void ShortcutRefreshEvent(uint name, uint stroke)
        {

            KeyAndString returnValue = ConvertKeyData(stroke);
            List<System.Windows.Forms.Keys> keysList = returnValue.KeysList;
            String keyName = returnValue.KeyName;


            // Only the listed commands change a menu item; any other value of name falls through
            // the switch and nothing is updated.
            switch ((CommonMethods.HotkeyCommandType)name)
            {
                case CommonMethods.HotkeyCommandType.DeleteMarker:
                    ShortCutSet(deleteIndexMarkMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.DictationCommentMode:
                    ShortCutSet(dictationInstructionCommentModeMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.DownloadFilesAndFolders:
                    ShortCutSet(downloadAllMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.EditDictation:
                    ShortCutSet(editDictationMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.FastForward:
                    ShortCutSet(fastForwardMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.HotkeySetting:
                    ShortCutSet(hotkeyOnOffMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.InsertMarker:
                    ShortCutSet(insertIndexMarkMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.JumpToEnd:
                    ShortCutSet(JumpToEndMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.JumpToTop:
                    ShortCutSet(JumpToTopMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.NewDictation:
                    ShortCutSet(newDictationMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.NextMarker:
                    ShortCutSet(nextIndexMarkMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.NextInstructionComment:
                    ShortCutSet(nextVerbalCommentMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.NoiseCancellationLevel:
                    ShortCutSet(NoiseCancellationLevelMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.PlayAndStop:
                    ShortCutSet(playStopMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.PreviousMarker:
                    ShortCutSet(previousIndexMarkMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.PreviousInstructionComment:
                    ShortCutSet(previousVerbalCommentMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.DisplayPropertiesDialog:
                    ShortCutSet(propertyWindowMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.Rewind:
                    ShortCutSet(rewindMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.SpeedDownPlay:
                    ShortCutSet(speeddownMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.SpeedUpPlay:
                    ShortCutSet(speedupMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.Stop:
                    ShortCutSet(StopMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.VoiceToneDown:
                    ShortCutSet(tonedownMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.VoiceToneUp:
                    ShortCutSet(toneupMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.VoiceVolumeDown:
                    ShortCutSet(volumedownMenuItem, keysList, keyName);
                    break;

                case CommonMethods.HotkeyCommandType.VoiceVolumeUp:
                    ShortCutSet(volumeupMenuItem, keysList, keyName);
                    break;
                    
                case CommonMethods.HotkeyCommandType.DictationRealtimeVR:
                    ShortCutSet(doRealTimeVoiceRecognitionMenuItem, keysList, keyName);
                    break;
            }
        }

        /// <summary>
        /// Combines the decoded keys into one Keys value by OR-ing them, e.g. Control (0x20000) |
        /// Shift (0x10000) | F5 (0x74) gives 0x30074, then applies it to the menu item.
        /// </summary>
        private void ShortCutSet(object item, List<System.Windows.Forms.Keys> keysList, string keyName)
        {
            ToolStripMenuItem targetItem = item as ToolStripMenuItem;

            int shortcut = 0;
            int loopCount = keysList.Count;

            // An empty list leaves shortcut at 0, which is Keys.None.
            for (int i = 0; i < loopCount; i++)
            {
                shortcut = shortcut | (int)keysList[i];
            }

            // ShortcutKeys is set before the display string, so when the setter rejects the
            // combination the display string is also left as it was.
            try
            {
                targetItem.ShortcutKeys = (System.Windows.Forms.Keys)shortcut;
                targetItem.ShortcutKeyDisplayString = keyName;
            }
            catch (System.ComponentModel.InvalidEnumArgumentException e)
            {
                //無効なキーを設定時にインスタンスが壊れるのを防ぐ
                Log.Output(Log.LogType.ERROR, "DictationModule.MainWindow", "ShortCutSet", "ショートカットキーとして登録できないキーのため、登録しませんでした。", e);
            }
        }

        /// <summary>
        /// Splits a packed key stroke into modifier keys and one key code, checking Control, Shift
        /// and Alt in that fixed order, so the display name always lists them in that order; e.g.
        /// 0x30074 gives [Control, Shift, F5] and "Ctrl+Shift+F5".
        /// </summary>
        private KeyAndString ConvertKeyData(uint code)
        {
            KeyAndString returnValue = new KeyAndString();
            List<System.Windows.Forms.Keys> keysList = new List<System.Windows.Forms.Keys>();
            List<string> keyNameList = new List<string>();

            string KEY_CONBINER = "+";

            if ((code & (uint)Keys.Control) == (uint)Keys.Control)
            {
                keysList.Add(Keys.Control);
                keyNameList.Add("Ctrl");
                // The bit has just been tested as set, so subtracting it only clears that modifier
                // and leaves the rest of the code intact.
                code -= (uint)Keys.Control;
            }
            if ((code & (uint)Keys.Shift) == (uint)Keys.Shift)
            {
                keysList.Add(Keys.Shift);
                keyNameList.Add("Shift");
                code -= (uint)Keys.Shift;
            }
            if ((code & (uint)Keys.Alt) == (uint)Keys.Alt)
            {
                keysList.Add(Keys.Alt);
                keyNameList.Add("Alt");
                code -= (uint)Keys.Alt;
            }
            // KeyEventArgs.KeyCode masks off the modifier bits, so only the plain key remains even
            // if other high bits were still set.
            KeyEventArgs keys = new KeyEventArgs((Keys)code);
            // A stroke holding only modifiers yields no key code entry, e.g. "Ctrl+Shift"; a zero
            // stroke yields an empty list and an empty name.
            if (keys.KeyCode != Keys.None)
            {
                keysList.Add(keys.KeyCode);
                // The name comes from the enum name, so digit and other keys show as their Keys
                // member names such as "D1" rather than as printed characters.
                keyNameList.Add(keys.KeyCode.ToString());
            }

            string[] strKeyNameList = keyNameList.ToArray();
            String keyName = string.Join(KEY_CONBINER, strKeyNameList);
            returnValue.KeyName = keyName;
            returnValue.KeysList = keysList;
            return returnValue;
        }

        /// <summary>
        /// Runs a shortcut that reached the form as a window message: the menu is searched first,
        /// then the delete keys, then the fixed function keys, and the first step that handles the
        /// key ends the method.
        /// </summary>
        private void ExcuteShortCutKeys(Keys keys)
        {

            //アプリタイトルが前面出ないと発火しない
            if (this.ContainsFocus == false) return;


            // Searches three levels: top-level items, their drop-down items and one further
            // drop-down level; separators and other non-menu items are skipped by the as-cast, and
            // deeper items are never matched.
            foreach (object topObj in menuStrip1.Items)
            {
                ToolStripMenuItem item = topObj as ToolStripMenuItem;
                if (item != null)
                {
                    // A top-level item's own shortcut is checked before its children, and only
                    // when it does not match are the children searched.
                    if (item.ShortcutKeys == keys)
                    {
                        item.PerformClick();
                        return;
                    }
                    else
                    {
                        foreach (object subObj in item.DropDownItems)
                        {
                            ToolStripMenuItem subItem = subObj as ToolStripMenuItem;
                            if (subItem != null)
                            {
                                if (subItem.ShortcutKeys == keys)
                                {
                                    subItem.PerformClick();
                                    return;
                                }
                                else
                                {
                                    foreach (object subObj2 in subItem.DropDownItems)
                                    {
                                        ToolStripMenuItem subItem2 = subObj2 as ToolStripMenuItem;
                                        if (subItem2 != null)
                                        {
                                            if (subItem2.ShortcutKeys == keys)
                                            {
                                                subItem2.PerformClick();
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Reached only when no menu item owns the key, so a menu shortcut assigned to Delete
            // or Ctrl+D takes precedence over the delete handling.
            if (ProcessDeleteKey(keys)) return;

            // F2 starts editing and F6 / Shift+F6 move focus between panes; F1, F3, F4, F5 and all
            // other keys are ignored here.
            switch (keys)
            {
                case Keys.F2:
                    wkaDataField.BeginEdit();
                    break;

                case Keys.F6:
                    wkaDataField.FocusNextPane();
                    break;

                case Keys.F6 | Keys.Shift:
                    wkaDataField.FocusPreviousPane();
                    break;

                case Keys.F5:
                case Keys.F3:
                case Keys.F4:
                case Keys.F1:
                default:
                    break;
            }

        }

        /// <summary>
        /// デバイス追加時にメイン画面を表示させる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_AddDevice(object sender, EventArgs e)
        {
            // A device arrival restores a minimized window only when the main window is meant to
            // be shown, returning it to the last non-minimized state recorded by MainWindow_Size,
            // i.e. Normal or Maximized.
            if ((WindowState == FormWindowState.Minimized) &&
                (CommonMethods.ShowMainWindow))
            {
                WindowState = preMinimizeState;
            }

            // Device arrival and removal both re-evaluate which tool items are enabled.
            ToolItem_Enable();

        }

        /// <summary>
        /// Keeps preMinimizeState at the most recent non-minimized state; minimizing itself does
        /// not overwrite it, so a later restore has the right target.
        /// </summary>
        private void MainWindow_Size(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized)
                preMinimizeState = WindowState;
        }
        private void MainWindow_DeleteDevice(object sender, EventArgs e)
        {
            ToolItem_Enable();
        }

        /// <summary>
        /// メニューの音声認識の有効・無効の切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_SelectSpeakerDisplaySwitch(object sender, EventArgs e)
        {
            // Speaker selection, its sub-items and its button are enabled only while the player is
            // paused; every other player state disables all of them.
            if (wkaDataField.PlayEvent.PlayButtonEventOperation.State == PlayerState.Pause)
            {
                //話者の切り替え
                selectSpeakerMenuItem.Enabled = true;
                // DropDownItems and DropDown.Items refer to the same collection, so the count and
                // the index match.
                for (int i = 0; i < selectSpeakerMenuItem.DropDownItems.Count; i++)
                {
                    selectSpeakerMenuItem.DropDown.Items[i].Enabled = true;
                }
                SelectSperkerButton.Enabled = true;
            }
            else
            {
                //話者の切り替え
                selectSpeakerMenuItem.Enabled = false;
                for (int i = 0; i < selectSpeakerMenuItem.DropDownItems.Count; i++)
                {
                    selectSpeakerMenuItem.DropDown.Items[i].Enabled = false;
                }
                SelectSperkerButton.Enabled = false;
            }
        }

        /// <summary>
        /// FormClosedイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Passes the form closure on to the data field so it can finish its own closing work.
            this.wkaDataField.MainClosed();
        }

        /// <summary>
        /// ResizeEndイベント（自作）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_ResizeEnd(object sender, EventArgs e)
        {
            // Records the bounds after the user finishes a move or resize, so the stored size and
            // location follow the last completed change.
            windowNormalSize = Size;
            windowNormalLocation = Location;

            this._controlPanel.ControlPanelResizeEnd();
        }

        private void MainWindow_Paint(object sender, EventArgs e)
        {
            // The colour is chosen on every paint, so switching high-contrast mode on or off takes
            // effect at the next repaint.
            if (System.Windows.Forms.SystemInformation.HighContrast == true)
            {
                this.menuStrip1.BackColor = SystemColors.MenuBar;
            }
            else
            {
                this.menuStrip1.BackColor = Color.FromArgb(255, 255, 255);
            }
        }

        /// <summary>
        /// プレイボタンの指示再生コメント再生イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void playButtonEvent_UpdateInstructionCommentPlay(object sender, EventArgs e)
        {
            //プレーヤーコンポーネントの状態に応じて、ボタンの有効・無効を切り替える

            ToolItem_Enable();
        }


        #region Baseクラスオーバーロード
        /// <summary>
        /// 特定のメッセージを処理するためにWndProcメソッドをオーバーライドする
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Checks each message against several registered message ids in turn; the checks are
            // separate ifs, and every message that gets through them also reaches the default
            // handling at the end, while exceptions are logged and swallowed.
            try
            {
                // Before the data field exists, messages receive only the default handling.
                if (wkaDataField == null) { base.WndProc(ref m); return; }

                if (wkaDataField.DeviceEvent != null)
                {
                    // メインウィンドウ終了メッセージが受信されたら
                    if (m.Msg == wkaDataField.DeviceEvent.MainWindowCloseID)
                    {
                        // Closing does not return early; the remaining checks and base.WndProc
                        // still run for this message.
                        Close();
                    }

                    if (m.Msg == wkaDataField.DeviceEvent.ExecuteAutoDownLoadID)
                    {
                        wkaDataField.DeviceEvent.ExecuteAutoDownload();
                    }
                }

                if (m.Msg == wkaDataField.FileEvent.MainWindowActiveID)
                {
                    wkaDataField.FileEvent.IsRealTimeVRProcessing = false;

                    // Setting TopMost on and then off moves the window to the front of the z-order
                    // without leaving it top-most; Activate then gives it focus.
                    TopMost = true;
                    TopMost = false;

                    Activate();

                    // The flag is cleared before the wizard is shown, so the wizard opens once per
                    // set flag and not on every later activation message.
                    if (modelessDialogFlag)
                    {
                        modelessDialogFlag = false;
                        DisplayDeviceWizard();
                    }
                }

                // Runs the actions queued for after the window becomes visible; the recovery
                // message is shown only when the main window is meant to be shown.
                if (m.Msg == WM_EXCUTE_AFTER_VISIBLE_ACTION)
                {
                    wkaDataField.ExcuteAfterVisibleAction();

                    if (CommonMethods.ShowMainWindow)
                    {
                        wkaDataField.ShowRecoveryMessage();
                    }
                }

                #region 送信処理表示メッセージキャッチ
                // Each level is null-checked before its message ids are read; the e-mail message
                // is tested first and the FTP message only if it did not match.
                if (wkaDataField.ToolsEvent != null)
                {
                    if (wkaDataField.DictationTreeObj != null)
                    {
                        if (wkaDataField.DictationTreeObj.Tree != null)
                        {
                            //Emailの送信処理
                            if (m.Msg == wkaDataField.DictationTreeObj.Tree.EMailMessage)
                            {
                                //Emailの送信処理(TreeView)
                                wkaDataField.ToolsEvent.SubmitForEmail();
                            }
                            //FTPの送信処理
                            else if (m.Msg == wkaDataField.DictationTreeObj.Tree.FTPMessage)
                            {
                                //FTPの送信処理(TreeView)
                                wkaDataField.ToolsEvent.SubmitForFTP();
                            }
                        }

                    }
                }
                #endregion

                #region ショートカットキー処理
                if (m.Msg == this.wkaDataField.PlayEvent.PlayButtonEventOperation.
                    ExcuteShortCutMessage)
                {
                    // WParam carries the key combination as a Keys value, e.g. Keys.F6 |
                    // Keys.Shift for Shift+F6.
                    Keys keys = (Keys)((int)m.WParam);
                    ExcuteShortCutKeys(keys);
                }
                #endregion

                // Default processing runs after the custom checks, so these messages still reach
                // the base form.
                base.WndProc(ref m);
            }
            catch (Exception e)
            {
                Log.Output(Log.LogType.ERROR, System.Reflection.MethodBase.GetCurrentMethod(), "例外発生", e);
            }
        }
        #endregion

        /// <summary>
        /// [Delete][Ctrl][D]を認識
        /// </summary>
        /// <param name="keyData"></param>
        private bool ProcessDeleteKey(Keys keyData)
        {
            // Ctrl+D, Delete and Shift+Delete delete from the content list, but only when that
            // pane has focus and is not updating; returning true tells the caller the key was
            // consumed.
            if ((keyData == (Keys.D | Keys.Control)) || (keyData == Keys.Delete) || (keyData == (Keys.Delete | Keys.Shift)))
            {
                if (wkaDataField.ContentsListsGridlines.FocusedPane
                    && !wkaDataField.ContentsListsGridlines.Isupdate)
                {
                    deleteMenuItem_Click();



                    return true;
                }
            }

            #region [Delete]key
            // Only a plain Delete removes a folder in the tree pane; Shift+Delete and Ctrl+D do
            // not reach this branch's action.
            if (keyData == Keys.Delete && wkaDataField.DictationTreeObj.FocusedPane)
            {
                // While a tree label is being edited, Delete is left for the edit box; a missing
                // tree does not block the folder removal.
                if (wkaDataField.DictationTreeObj.Tree == null ||
                    !wkaDataField.DictationTreeObj.Tree.LabelEdit)
                {
                    wkaDataField.FolderEvent.RemoveFolder();
                    return true;
                }
                
            }
            #endregion

            return false;
        }

        /// <summary>
        /// [Ctrl][V]を認識
        /// </summary>
        /// <param name="keyData"></param>
        private bool ProcessPasteKey(Keys keyData)
        {
            // Paste, copy and cut share the same gate as delete: the content list must have focus
            // and not be updating.
            if (keyData == (Keys.V | Keys.Control))
            {
                if (wkaDataField.ContentsListsGridlines.FocusedPane
                    && !wkaDataField.ContentsListsGridlines.Isupdate)
                {
                    pasteMenuItem_Click(this, new EventArgs());
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// [Ctrl][C]を認識
        /// </summary>
        /// <param name="keyData"></param>
        private bool ProcessCopyKey(Keys keyData)
        {
            if (keyData == (Keys.C | Keys.Control))
            {
                if (wkaDataField.ContentsListsGridlines.FocusedPane
                     && !wkaDataField.ContentsListsGridlines.Isupdate)
                {
                    copyMenuItem_Click(this, new EventArgs());
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// [Ctrl][X]を認識
        /// </summary>
        /// <param name="keyData"></param>
        private bool ProcessCutKey(Keys keyData)
        {
            if (keyData == (Keys.X | Keys.Control))
            {
                if (wkaDataField.ContentsListsGridlines.FocusedPane
                     && !wkaDataField.ContentsListsGridlines.Isupdate)
                {
                    cutMenuItem_Click(this, new EventArgs());
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// キーを認識するため、オーバーライド
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // All four handlers run, but each matches only its own key combination, so at most one
            // of them acts for a given key.
            bool deleteHandled = ProcessDeleteKey(keyData);
            bool cutHandled = ProcessCutKey(keyData);
            bool copyHandled = ProcessCopyKey(keyData);
            bool pasteHandled = ProcessPasteKey(keyData);
            if (deleteHandled || cutHandled || copyHandled || pasteHandled)
            {
                // Returning true stops the key here, so it never reaches the focused control or
                // the menu's own shortcut handling.
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region イベント
        #region プレイバックコントロールパネル
        /// <summary>
        /// Draws the playback panel background: the main image is stretched to the highlight width
        /// minus the end image width, the end image follows it, and a line runs across the rest of
        /// the panel.
        /// </summary>
        private void playbackctrlpanel_paint(object sender, PaintEventArgs e)
        {
            // Nearest-neighbour sampling with a half-pixel offset keeps the stretched bitmap's
            // edges sharp instead of blending them.
            e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;

            Size s = this._controlPanel.HighlightBackground;
            // Example: a highlight width of 300 and an end image 20 wide give a main image width
            // of 280.
            s.Width = s.Width - this.playbackctrlBackImg2.Width;

            //メイン画像を伸ばして描画
            e.Graphics.DrawImage(playbackctrlBackImg, this.playbackControlPanel.Location.X, this.playbackControlPanel.Location.Y, s.Width, s.Height);

            //Iポイント画像を描画
            e.Graphics.DrawImage(playbackctrlBackImg2, s.Width - 1, this.playbackControlPanel.Location.Y, playbackctrlBackImg2.Width, s.Height);

            // ハイライト部分以外の横線
            Pen P = new Pen(Color.FromArgb(209, 212, 219), 1);
            // With those numbers the end image starts at x = 279, overlapping the main image by
            // one pixel, and the line runs at y = 2 from x = 298 to the panel's right edge.
            e.Graphics.DrawLine(P, s.Width - 2 + playbackctrlBackImg2.Width, 2, playbackControlPanel.Width, 2);
        }
        #endregion

        /// <summary>
        /// OnMoveイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMove(EventArgs e)
        {
            if (wkaDataField != null)
            {
                // Moving the form invalidates the current list and information grids so they
                // redraw at the new position; either view may be null and is then skipped.
                var CurrentContentListPaneView = this.wkaDataField.GetCurrentContentListPaneView();
                if (CurrentContentListPaneView != null)
                {
                    CurrentContentListPaneView.InvalidateDataGridView();
                }
                var CurrentInformationPaneView = this.wkaDataField.GetCurrentInformationPaneView();
                if (CurrentInformationPaneView != null)
                {
                    CurrentInformationPaneView.InvalidateDataGridView();
                }
            }
        }
        #endregion

        #region ファームウェア更新
        private void RequestToUpdateFirmware()
        {
            // The device list starts as an empty array, so when no controller instance is returned
            // the loop below does nothing.
            DSS.DeviceOperation.DeviceController dev = DeviceController.GetInstance(false);

            Device[] devices = new Device[] { };
            if (dev != null)
                dev.GetDeviceList(out devices);

            for (int i = 0; i < devices.Length; i++)
            {
                RequestToUpdateFirmware(devices[i]);
            }
        }

        /// <summary>
        /// ファームウェアのアップデートを行う
        /// </summary>
        /// <param name="device"></param>
        private void RequestToUpdateFirmware(Device device)
        {
            if (device == null) return;

            // Only the three listed device detail types get a firmware update request; every other
            // type is ignored.
            switch (device.DeviceDetailType)
            {
                case MinozaDeviceDetailType.DS5000:
                case MinozaDeviceDetailType.WS813:
                case MinozaDeviceDetailType.WS853:
                    //デバイスのモデル名・団体番号を取得 
                    string modelName, serialNumber;
                    device.GetModelName(out modelName);
                    device.GetSerialNumber(out serialNumber);

                    //接続したマシンのファームウェアアップデートをリクエスト
                    DSS.GUIControlLib.AutoUpdater.RequestToUpdateFirmware(modelName, serialNumber);

                    break;
                default:
                    break;
            }
        }
        #endregion

        #region デストラクタ

        /// <summary>
        /// Saves the lists, disposes the components, then, when the main window is shown,
        /// terminates (unless an upload is running) and writes the option data, before disposing
        /// the core module and the shared managers; each stage has its own try so one failure does
        /// not skip the later ones.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                this.wkaDataField.FileEvent.saveLists();
            }
            catch
            {
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                if (CommonMethods.ShowMainWindow)
                {
                    try
                    {
                        //アップロード中は実施しない
                        if (!uploadCheck)
                        {
                            this.Terminate();
                        }
                    }
                    catch
                    {
                    }
                    // Option data is written before the util data instance is destroyed two lines
                    // below, so the write still has an instance to use.
                    UtilDataManager.GetInstance().WriteOptionData();
                }
                AppCoreModule.Dispose();
                UtilDataManager.DestoryInstance();

                VRELib.VRManager vrManager = VREditorManager.VRManager;

                if (vrManager != null)
                {
                    // The handler is removed before the manager is disposed and the shared
                    // reference cleared, so a late clean-up event does not call back into this
                    // form.
                    vrManager.DNSCleanUpFinishedEvent -= VRManager_DNSCleanUpFinishedEvent;
                    vrManager.Dispose();
                    VREditorManager.VRManager = null;
                }
            }
            catch
            {
            }
            try
            {
                var lm = CommonMethods.GetLMWrapper();
                // The LM wrapper is ended after the VR manager has been released and just before
                // base disposal.
                lm.LMEnd();
            }
            catch
            {
            }

            base.Dispose(disposing);
        }
        #endregion

        #region タイマー
        /// <summary>
        /// Fires once a second after StartWaitingProcess and refreshes the send/receive, upload and
        /// file-operation flags each time; pending work is handled in priority order, and the form
        /// closes only when none remains and VR clean-up has finished.
        /// </summary>
        private void CloseWaitTimer_Tick(object sender, EventArgs e)
        {
            sendReceiveFlg = wkaDataField.ToolsEvent.IsProcessing;
            uploadFlg = fileOperation.IsUploadingToServer();
            fileOperationEndFlg = wkaDataField.GetIsFileOperationEndProcess();

            if (sendReceiveFlg)
            {
                SendReceiveProcess();
            }
            else if (uploadFlg)
            {
                UploadProcess();    // アップロード処理が終了しない場合あり
            }
            else if (!fileOperationEndFlg)
            {
               FileOperationEndProcess();
            }
            else if (!isFinishedVRManagerCleanUp)
            {
                SetDialogPropertiesForVRManagerClean();
            }
            else
            {
                Log.Output(Log.LogType.SHORTCUT, "MainWindow", "StartWaitingProcess", "終了待機処理終了");

                //ダイアログを閉じる
                this.waitProcessDialog.Close();

                // The timer is stopped before Close so no further tick can start another close
                // while the form is shutting down.
                this._closeWaitTimer.Stop();
                this.Close();
            }
        }

        /// <summary>
        /// Abort Background Voice Recognition Process
        /// </summary>
        private void AbortVoiceRecognitionProcess()
        {
            this.wkaDataField.FileEvent.StopBackgroundVoiceRecognition();
        }
        #endregion

        #region アプリケーション終了用フォーム
        /// <summary>
        /// 終了待ちダイアログを表示し、実行中の処理や音声認識を終了させる
        /// </summary>
        private void StartWaitingProcess()
        {
            // Starts shutdown: creates the wait dialog, picks its first message from the current
            // flags, starts the polling timer, then begins VR clean-up or aborts background
            // recognition, and finally stops an active transfer.
            MethodBase met = System.Reflection.MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.SHORTCUT, met, "終了待機処理開始");

            //終了待ちダイアログを作成
            waitProcessDialog =
                new DSS.CommonGUILib.PopupProcess();

            // When the main window is shown the dialog is placed relative to it; otherwise it is
            // centred on the screen.
            if (CommonMethods.ShowMainWindow)
            {
                waitProcessDialog.Location = CommonMethods.CalculateShowPoint(this, waitProcessDialog);
                Log.Output(Log.LogType.SHORTCUT, met, "メイン非表示、StartPosition設定");
            }
            else
            {
                waitProcessDialog.StartPosition = FormStartPosition.CenterScreen;
                Log.Output(Log.LogType.SHORTCUT, met, "メイン非表示、StartPosition設定");
            }

            VRELib.VRManager vrManager = VREditorManager.VRManager;

            // Uses the flags as last stored, before the first tick refreshes them; unlike the
            // tick, this chain also covers adaptation data moves, recognition queue adds and
            // property adds.
            if (this.sendReceiveFlg)
            {
                SendReceiveProcess();
            }
            else if (this.uploadFlg)
            {
                UploadProcess();    // アップロード処理が終了しない場合あり
            }
            else if (!this.fileOperationEndFlg)
            {
                this.FileOperationEndProcess();
            }
            else if (this.isAdaptationDataMoving)
            {
                this.AdaptationDataMoveEndProcess();
            }
            else if (this.isAddingToRecognitionQueue)
            {
                this.AddToRecognitionQueueEndProcess();
            }
            else if (this.isAddingDictationProperty)
            {
                this.AddDictationPropertyEndProcess();
            }
            else if (vrManager != null)
            {
                SetDialogPropertiesForVRManagerClean();
            }

            //終了チェック用のタイマーを作成
            this._closeWaitTimer = new System.Windows.Forms.Timer();
            this._closeWaitTimer.Interval = 1000;
            this._closeWaitTimer.Tick += CloseWaitTimer_Tick;

            waitProcessDialog.Show();

            this._closeWaitTimer.Start();

            #region Call VR Manager Clean-up Here Only
            // Background recognition is aborted in place of the clean-up call; clean-up is called
            // here only when no background recognition is running and a VR manager exists, and
            // neither happens when fileOperation is null.
            if (null != this.fileOperation)
            {
                if (this.fileOperation.IsBackgroundVRRunning())
                {
                    DSS.GUIControlLib.VRLog.Output(Log.LogType.SHORTCUT, met,
                        "Abort Background Voice Recognition");
                    this.AbortVoiceRecognitionProcess();
                }
                else if (vrManager != null)
                {
                    VRManagerCleanUp();
                }
                else
                {
                    DSS.GUIControlLib.VRLog.Output(Log.LogType.SHORTCUT, met,
                        "**** VR Manager Clean-up NOT called ****");
                }
            }
            #endregion

            // Only send/receive with the main window shown stops the transfer; an upload alone is
            // left running and waited for by the timer.
            if (this.sendReceiveFlg || this.uploadFlg)
            {
                //送信/受信中は下記処理の実効するか判断する
                if (this.sendReceiveFlg && CommonMethods.ShowMainWindow)
                {
                    //プレーヤーに対して、送信/受信が進行中のため、中止せねばならない場合（メインウィンドウから発生）
                    this.wkaDataField.ToolsEvent.StopTransferOperation(DSS.TransferOperationLib.TransferMode.StopNonCommand);
                }
            }
        }

        /// <summary>
        /// Marks clean-up as unfinished, subscribes to the finished event and then calls CleanUp;
        /// subscribing first means a completion raised during the call is not missed, and the tick
        /// keeps waiting while isFinishedVRManagerCleanUp is false.
        /// </summary>
        private void VRManagerCleanUp()
        {
            MethodBase mbase = System.Reflection.MethodBase.GetCurrentMethod();

            try
            {
                VRELib.VRManager vrManager = VREditorManager.VRManager;

                if (vrManager != null)
                {
                    DSS.GUIControlLib.VRLog.Output(Log.LogType.SHORTCUT, mbase,
                        "Set VRManager Clean-up flag to false");
                    this.isFinishedVRManagerCleanUp = false;

                    DSS.GUIControlLib.VRLog.Output(Log.LogType.SHORTCUT, mbase,
                        "Subscrib to DNSCleanUpFinished Event");
                    //Subscribe to clean-up finished event
                    vrManager.DNSCleanUpFinishedEvent += VRManager_DNSCleanUpFinishedEvent;

                    this.isVRManagerCleanUpCalledOnce = true;

                    DSS.GUIControlLib.VRLog.Output(Log.LogType.SHORTCUT, mbase,
                        "Before call VRManager clean-up");
                    vrManager.CleanUp();

                    DSS.GUIControlLib.VRLog.Output(Log.LogType.SHORTCUT, mbase,
                        "**** VR Manager Clean-up called ****");
                }
            }
            catch (System.Exception ex)
            {
                // A failure is logged and swallowed, so shutdown still continues to the timer
                // checks.
                DSS.GUIControlLib.Log.Output(Log.LogType.SHORTCUT, mbase, ex.Message);
            }
        }

        /// <summary>
        /// nowProcess guards the update, so repeated ticks during the same send/receive phase do
        /// not reassign the dialog text and image each second.
        /// </summary>
        private void SendReceiveProcess()
        {
            if (nowProcess != WaitProcess.SendAndReceiving)
            {
                nowProcess = WaitProcess.SendAndReceiving;

                if (waitProcessDialog == null)
                    return;

                waitProcessDialog.ProcessMessage =
                    DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Constant.DictationGlossary.SendReceiveWait);

                waitProcessDialog.PictureBoxImage = true;
            }
        }
        /// <summary>
        /// Same guard as SendReceiveProcess, for the upload phase; both show the busy image.
        /// </summary>
        private void UploadProcess()
        {
            if (nowProcess != WaitProcess.Uploading)
            {
                nowProcess = WaitProcess.Uploading;

                if (waitProcessDialog == null)
                    return;

                waitProcessDialog.PictureBoxImage = true;
                waitProcessDialog.ProcessMessage =
                    DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Constant.DictationGlossary.UploadProcessing);
            }
        }

        /// <summary>
        /// This and the following end-phase methods all show the same file-operation-end text with
        /// the image turned off, and they apply it without a nowProcess guard on each call.
        /// </summary>
        private void AddDictationPropertyEndProcess()
        {
            if (waitProcessDialog == null)
                return;

            waitProcessDialog.PictureBoxImage = false;
            waitProcessDialog.ProcessMessage =
                DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Constant.DictationGlossary.FileOperationEnd);
        }

        private void AddToRecognitionQueueEndProcess()
        {
            if (waitProcessDialog == null)
                return;

            waitProcessDialog.PictureBoxImage = false;
            waitProcessDialog.ProcessMessage =
                DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Constant.DictationGlossary.FileOperationEnd);
        }


        private void AdaptationDataMoveEndProcess()
        {
            if (waitProcessDialog == null)
                return;

            waitProcessDialog.PictureBoxImage = false;
            waitProcessDialog.ProcessMessage =
                DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Constant.DictationGlossary.FileOperationEnd);
        }

        private void FileOperationEndProcess()
        {
            if (waitProcessDialog == null)
                return;

            waitProcessDialog.PictureBoxImage = false;
            waitProcessDialog.ProcessMessage =
                DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Constant.DictationGlossary.FileOperationEnd);
        }

        private void SetDialogPropertiesForVRManagerClean()
        {
            if (waitProcessDialog == null)
                return;

            waitProcessDialog.PictureBoxImage = false;
            waitProcessDialog.ProcessMessage =
                DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Constant.DictationGlossary.FileOperationEnd);
        }
        #endregion

        #region デバッグモード
        /// <summary>
        /// Returns true as soon as logging is enabled for any logger component, so one enabled
        /// component puts the whole window into debug mode.
        /// </summary>
        private bool IsDebugMode()
        {
            bool ret = false;
            foreach (DSS.DSSLogger.ComponentType componentType in System.Enum.GetValues(typeof(DSS.DSSLogger.ComponentType)))
            {
                if (this.IsEnabledLog(componentType.ToString()))
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Reads EnableLogging from the per-component subkey under the current user's registry
        /// hive; logging counts as enabled only when the value is the integer 1.
        /// </summary>
        private bool IsEnabledLog(string componentName)
        {
            bool ret = false;
            string subKey = @"Software\Minoza\DSSPlayerPro\Logging";
            string valueName = "EnableLogging";

            try
            {
                // The component name is appended as a child key, e.g. component "X" is read from
                // the base path followed by "\X".
                RegistryKey setting = Registry.CurrentUser.OpenSubKey(subKey + "\\" + componentName);
                if (setting != null)
                {
                    try
                    {
                        // A missing value reads as 0; a value that is not an int fails the cast
                        // and is treated as disabled by the catch below.
                        if ((int)setting.GetValue(valueName, 0) == 1)
                        {
                            ret = true;     //ログ出力する。
                        }
                        else
                        {
                            ret = false;    //ログ出力しない。
                        }
                    }
                    catch (Exception)
                    {
                        ret = false;
                    }
                    finally
                    {
                        // The key is closed in finally, so it is released whether or not the read
                        // succeeds.
                        setting.Close();
                    }
                }
                else
                {
                    ret = false;    //ログ出力しない。
                }
            }
            catch (Exception)
            {
                ret = false;    //ログ出力しない。
            }

            return ret;
        }

        /// <summary>
        /// タイトルの基本文字列を取得する（デバッグモード時は接頭辞を付ける）
        /// </summary>
        /// <returns></returns>
        private string GetTitleBaseString()
        {
            // In debug mode the same localized title gets a "[DEBUG] " prefix.
            if (isDebugMode)
            {
                return "[DEBUG] " + DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Constant.DictationGlossary.MainWindowTitle);
            }

            return DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Constant.DictationGlossary.MainWindowTitle);
        }
        #endregion
    }
}
