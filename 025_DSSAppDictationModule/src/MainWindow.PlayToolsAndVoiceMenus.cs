/*
 * Routes the main window's Play, Tools and Voice Recognition menu clicks to the play, file and
 * tools operations reached through wkaDataField. It also keeps menu and split-button check marks
 * and Enabled states in step with those operations. Menu-open handlers (toolsMenuItem_Click,
 * voiceRecognitionMenuItem_Click, selectSpeakerMenuItem_DropDownOpened) ask wkaDataField's check
 * methods and the player state which items may be used just before the list is shown. Action
 * handlers log a TRACE line and call one operation, then often call ToolItem_Enable to recompute
 * toolbar states, or DisplayDeviceWizard after a settings dialog. The e-mail profile choice and
 * the send/receive mode are each shown twice, in a Tools submenu and in a toolbar split button.
 * OptionOtherData holds the profile id and mode from which both copies are rebuilt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using DSS;
using DSS.App;
using DSS.GUIControlLib;
using DSS.GUIResourceLib;
using DSS.PlayerLib;
using DSS.UtilityLib;
using OptionManagement;

namespace DSS.App.DictationModule
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        #region ·｢·｢·｢·｢·｢·｢·｢·｢·｢·｢·｢·｢PlayMenu·｢·｢·｢·｢·｢·｢·｢·｢·｢·｢·｢·｢
        /*********************************************************************
         * ToneDownを行う
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void tonedownMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "ToneDownMenuItem_Click", "ToneDown処理開始");
            // ToneDown is called on PlayEvent itself, not on PlayButtonEventOperation as the other
            // Play handlers do, and no menu check mark or Enabled state is changed afterwards.
            wkaDataField.PlayEvent.ToneDown();
        }
        
        /*********************************************************************
         * Noiseをオフにする
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void noiseOffMenuItem_Click(object sender, EventArgs e)
        {
            // The four noise items act as a radio group: each level handler applies one NCParam
            // value, then sets its own item checked and the other three unchecked, so exactly one
            // of the four shows a mark after any of them runs.
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "noiseOffMenuItem_click", "noiseOff処理開始");
            //Noise【OFF】を押す
            wkaDataField.PlayEvent.PlayButtonEventOperation.NoiseCancellation(NCParam.Off);
            // The marks are set after the NoiseCancellation call and whatever it does, so they
            // show the level last requested from this menu, not a value read back from the player.
            noiseOffMenuItem.Checked = true;
            noiseOneMenuItem.Checked = false;
            noiseTwoMenuItem.Checked = false;
            noiseThreeMenuItem.Checked = false;
        }
        
        /*********************************************************************
         * Noiseレベルを1にする
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void noiseOneMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "noiseOneMenuItem_Click", "noiseを１にする処理開始");
            // Menu level one maps to NCParam.Low, two to Middle and three to High; keep that
            // pairing and the four-way check reset in step if a level is added or removed.
            wkaDataField.PlayEvent.PlayButtonEventOperation.NoiseCancellation(NCParam.Low);
            noiseOffMenuItem.Checked = false;
            noiseOneMenuItem.Checked = true;
            noiseTwoMenuItem.Checked = false;
            noiseThreeMenuItem.Checked = false;
        }
        
        /*********************************************************************
         * Noiseレベルを2にする
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void noiseTwoMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "noiseTwoMenuItem_Click", "noiseを2にする処理開始");
            // Same pattern as the other level handlers, with NCParam.Middle and only the Two item
            // checked.
            wkaDataField.PlayEvent.PlayButtonEventOperation.NoiseCancellation(NCParam.Middle);
            noiseOffMenuItem.Checked = false;
            noiseOneMenuItem.Checked = false;
            noiseTwoMenuItem.Checked = true;
            noiseThreeMenuItem.Checked = false;
        }
        
        /*********************************************************************
         * Noiseレベルを3にする
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void noiseThreeMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "noiseThreeMenuItem", "noiseを3にする処理開始");
            // NCParam.High is the highest level any of these handlers sends.
            wkaDataField.PlayEvent.PlayButtonEventOperation.NoiseCancellation(NCParam.High);
            noiseOffMenuItem.Checked = false;
            noiseOneMenuItem.Checked = false;
            noiseTwoMenuItem.Checked = false;
            noiseThreeMenuItem.Checked = true;
        }
        
        /*********************************************************************
         * ファイルの最後にジャンプする
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void JumpToEnd_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "JumpToEnd_Click", "音声ファイルの最後へジャンプ処理開始");
            // Moves the play position through the same PlayButtonEventOperation whose State the
            // Tools handlers compare with PlayerState.Stop; no menu state is touched.
            wkaDataField.PlayEvent.PlayButtonEventOperation.JumpToEnd();
        }

        /*********************************************************************
         * ファイルの最初にジャンプする
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void JumpToTop_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "JumpToTop_Click", "音声ファイルの最初へジャンプ処理開始");
            // Counterpart of JumpToEnd_Click, moving to the start of the file with no menu update.
            wkaDataField.PlayEvent.PlayButtonEventOperation.JumpToTop();
        }
        
        /*********************************************************************
         * NoiseCancellationLevelを切り替える
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void NoiseCancellationLevel_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "NoiseCansellationLevel_Click", "ノイズレベルをトグルする処理開始");
            // The hotkey variant leaves the choice of the next noise level to the operation; this
            // handler does not touch the four noise check marks, so those keep showing the level
            // last picked from the menu.
            wkaDataField.PlayEvent.PlayButtonEventOperation.HotkeyNoiseCancellation();
        }
        
        /*********************************************************************
         * 再生状態をストップにする
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void Stop_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "Stop_Click", "Stop処理開始");
            // Stopping goes through PlayButtonEventOperation; once its State is PlayerState.Stop,
            // the Select Speaker checks in toolsMenuItem_Click and
            // selectSpeakerMenuItem_DropDownOpened no longer block device switching.
            wkaDataField.PlayEvent.PlayButtonEventOperation.Stop();
        }
        #endregion

        #region ·｢·｢·｢·｢·｢·｢·｢·｢·｢·｢·｢·｢ToolsMenu·｢·｢·｢·｢·｢·｢·｢·｢·｢·｢·｢·｢
        
        /*********************************************************************
         * ToolsMenuのサブメニューの有効無効を確認する
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void toolsMenuItem_Click(object sender, EventArgs e)
        {
            // Runs on each click of the Tools menu, so every submenu's Enabled or Visible state is
            // recalculated just before it is shown; check is reused for the e-mail and FTP
            // results, while send/receive has its own flag.
            bool check = false;
            bool sendReceiveCheck = false;
            //ファイルがSRの場合はSelectSpeakerを無効に
            if (wkaDataField.FileEvent.CheckSRItemVisibility())
            {
                // An SR file disables Select Speaker; this method only ever sets that item to
                // false and never back to true.
                selectSpeakerMenuItem.Enabled = false;
            }

            //プレイヤー再生中場合はSelectSpeakerを無効に
            if (wkaDataField.PlayEvent.PlayButtonEventOperation.State != PlayerState.Stop)
            {
                // Any state other than PlayerState.Stop disables Select Speaker and each of its
                // entries, so the output device cannot be switched while the player is not
                // stopped.
                selectSpeakerMenuItem.Enabled = false;

                for (int i = 0; i < selectSpeakerMenuItem.DropDownItems.Count; i++)
                {
                    // The loop is bounded by DropDownItems.Count but indexes DropDown.Items; for a
                    // ToolStripMenuItem both name the same collection, so the index stays in
                    // range.
                    selectSpeakerMenuItem.DropDown.Items[i].Enabled = false;
                }
            }

            //SubmitForEmail
            check = wkaDataField.ToolsEvent.SubmitForEmailCheck();
            // The parent and every profile entry get the same value, so no single profile stays
            // usable while e-mail submission is off; the foreach cast needs every entry to be a
            // ToolStripMenuItem, or it throws InvalidCastException.
            submitForEmailMenuItem.Enabled = check;
            foreach (ToolStripMenuItem tool in submitForEmailMenuItem.DropDownItems)
            {
                tool.Enabled = check;
            }
            
            //SubmitForFTP
            check = wkaDataField.ToolsEvent.SubmitForFTPCheck();
            // FTP submission has no sub-items, so only the parent item is switched.
            submitForFTPMenuItem.Enabled = check;

            //SendAndReceive
            sendReceiveCheck = wkaDataField.ToolsEvent.SendAndReceiveCheck();
            // The parent and each of its entries share one flag, so send-and-receive, send and
            // receive are enabled or disabled together.
            sendAndReceiveMenuItem.Enabled = sendReceiveCheck;
            for (int i = 0; i < sendAndReceiveMenuItem.DropDown.Items.Count; i++)
            {
                sendAndReceiveMenuItem.DropDown.Items[i].Enabled = sendReceiveCheck;
            }

            //HotkeyOnOff
            hotkeyOnOffMenuItem.Enabled = wkaDataField.ToolsEvent.hotKeysOnOffCheck();

             //KeyboardSetting
            keyboardSettingMenuItem.Enabled = wkaDataField.ToolsEvent.KeyboardSettingsCheck();

            //OleSetting
            oleSettingsMenuItem.Enabled = wkaDataField.ToolsEvent.OLEsettinsCheck();

            //Option
            optionsMenuItem.Enabled = wkaDataField.ToolsEvent.OptionCheck();

            //Setup Wizard
            if (!wkaDataField.ToolsEvent.SetupWizardCheck())
            {
                // When the wizard check fails, the item and its separator are hidden rather than
                // disabled; nothing in this method makes them visible again.
                toolStripWizardSeparator.Visible = false;
                setupWizardMenuItem.Visible = false;
            }

            // The trace line is written after all checks are applied, marking the end of the
            // refresh.
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "ToolsMenuItem_Click", "ToolsMenuItem有効無効チェック");
        }
        
        /*********************************************************************
         * SubmitEMailSplitButtonのクリックイベントハンドラ
         * ToolsMenu-SubmitForEmail-<Profile>の一番上のメニューのクリックイベントを実行する
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void SubmitEMailSplitButton_ButtonClick(object sender, EventArgs e)
        {
            // With no entries in the split button's list there is nothing to submit to, so the
            // click is ignored; this also protects the final fallback, which sends with the Text
            // of Items[0].
            if(SubmitEMailSplitButton.DropDown.Items == null || SubmitEMailSplitButton.DropDown.Items.Count == 0) {
                return;
            }

            //選択状態が特定できた場合、その名称でsubmitForEmailを実行
            foreach (ToolStripMenuItem tool in SubmitEMailSplitButton.DropDown.Items) 
            {
                // First choice is the checked entry, which ToolsEvent_SelectProfileChange marks
                // from the stored profile; its Text is passed as the profile name.
                if(tool.Checked){
                    wkaDataField.ToolsEvent.SubmitForEmail(tool.Text);
                    return;
                } 
            }
            
            //選択状態が特定できなかった場合
            //一番上の項目が[Default]ならば[Default]の宛先で送信
            ArrayList profiles = null;
            List<CfgMfEmailProfile> profileList = new List<CfgMfEmailProfile>();
            // Second choice comes from the profile list cached in UtilDataManager; a null list
            // ends the click without sending anything.
            profiles = UtilDataManager.GetInstance().CfgMfEmailProfileList;
            if (profiles == null)
            {
                Log.Output(Log.LogType.TRACE, "TranscriptionModule.MainWindow", "MainWindow", "Profile情報がNULL。リターン");
                return;
            }
            
            foreach (CfgMfEmailProfile profile in profiles)
            {
                if (profile == null)
                {
                    continue;
                }

                //プロファイル名がデフォルトの場合は格納
                if (profile.uiProfileDefault == 1)
                {
                    // The first non-null profile whose uiProfileDefault equals 1 is used and the
                    // method returns; if none has it, the topmost drop-down entry's Text is used
                    // instead.
                    wkaDataField.ToolsEvent.SubmitForEmail(profile.strProfileName);
                    return;
                }
            }
            
            //上記のどれでもなかった場合、一番上のプロファイルで送信
            wkaDataField.ToolsEvent.SubmitForEmail(SubmitEMailSplitButton.DropDown.Items[0].Text);
        }

        /*********************************************************************
         * SubmitEmailのDropDownのプロファイル選択状態をOptionOtherDataに対応させる
         * プロファイル選択状態の判別は以下の様
         *   1. OptionOtherDataにプロファイルがセットされていればそれを対象とする
         *   2. OptionOtherDataにプロファイルがセットされていないか、プロファイルを取得できなかった場合、デフォルト（Profile順最上位）を対象とする
         *   3. デフォルトを取得できなかった場合、DropDownメニューの最上位のアイテム名でDB検索し、それを対象とする
         *********************************************************************/
        private void ToolsEvent_SelectProfileChange()
        {
            // Resolves the current e-mail profile, writes its id back into OptionOtherData and
            // marks it in both the Tools submenu and the split button, so
            // SubmitEMailSplitButton_ButtonClick can find a checked entry.
            uint selectedProfile = OptionOtherData.uiSendViaEmailProfile;
            
            CfgMfEmailProfile profile = null;
            //選択したプロファイルのProfile情報を取得
            optionManager.GetCfgMfEmailProfile(selectedProfile, out profile);
            // defaultNotFound becomes true only when the profile list is null or empty; a
            // non-empty list that has no default leaves it false.
            bool defaultNotFound = false;
            //User設定でプロファイルが設定されていない場合
            if (profile == null)
            {
                //全プロファイルを取得
                ArrayList profiles = null;
                // Reached only when the stored id resolved to no profile.
                optionManager.GetCfgMfEmailProfileList(out profiles);

                if (profiles == null || profiles.Count < 1)
                {
                    // Only this case leads to the name lookup further down, where the first
                    // submenu entry's Text is turned into an id with GetCfgMfEmailProfileNameToId
                    // and that id into a profile.
                    defaultNotFound = true;
                }

                //Default指定されているプロファイルのProfile情報を取得
                if (profiles != null)
                {
                    foreach (CfgMfEmailProfile temp in profiles)
                    {
                        if (temp == null)
                        {
                            continue;
                        }

                        // Example: with profiles A (uiProfileDefault 0) and B (uiProfileDefault
                        // 1), B is taken and the loop stops; if neither is 1, profile stays null
                        // and the method returns at the null check below without trying the name
                        // lookup.
                        if (temp.uiProfileDefault == 1)
                        {
                            profile = temp;
                            defaultNotFound = false;
                            break;
                        }
                    }
                }

                //DefaultのProfile取得できていない場合
                if (defaultNotFound && submitForEmailMenuItem.DropDown.Items.Count > 0)
                {
                    //プロファイル名からプロファイルIDを取得
                    uint profileId = optionManager.GetCfgMfEmailProfileNameToId(submitForEmailMenuItem.DropDown.Items[0].Text);
                    //プロファイルIDからProfile情報を取得
                    optionManager.GetCfgMfEmailProfile(profileId, out profile);
                }
            }
            
            if (profile == null) 
            {
                // If no profile was resolved, OptionOtherData, the check marks and the tooltip all
                // stay as they were.
                return;
            }

            // Saving the resolved id means the next call finds the profile at the first lookup and
            // skips the default search.
            OptionOtherData.uiSendViaEmailProfile = profile.uiProfileId;
            
            // menuのプロファイルを反映
            foreach (ToolStripMenuItem tool in submitForEmailMenuItem.DropDown.Items)
            {
                if (tool != null)
                {
                    // Each entry is cleared before the comparison, so only entries whose Text
                    // equals the profile name stay checked; matching is by display name, not id,
                    // so two entries with the same name would both be checked.
                    tool.Checked = false;
                    //メニューのプロファイル名とDefaultのプロファイル名を比較
                    if (tool.Text == profile.strProfileName)
                    {
                        tool.Checked = true;
                    }
                }
            }

            //SplitButtonのプロファイルを反映
            foreach(ToolStripMenuItem tool in SubmitEMailSplitButton.DropDown.Items)
            {
                if(tool != null) 
                {
                    tool.Checked = false;
                    //メニューのプロファイル名とDefaultのプロファイル名を比較
                    if (tool.Text == profile.strProfileName)
                    {
                        // Example: for a profile named Sales the tooltip becomes the
                        // GetStringTrimAccesskey(1102) text followed by (Sales)... ; the tooltip
                        // changes only when a split-button entry matches.
                        SubmitEMailSplitButton.ToolTipText = Glossary.GetStringTrimAccesskey(1102) + "(" + profile.strProfileName + ")...";
                        tool.Checked = true;
                    }
                }
            }	

            // If no split-button entry matched the resolved name, the code below resets the
            // tooltip to the bare glossary text and marks the first Tools submenu entry.
            foreach(ToolStripMenuItem tool in SubmitEMailSplitButton.DropDown.Items)
            {
                if(tool.Checked) {
                    return;
                }
            }
        
            //対象のプロファイルがない場合のみ
            //設定画面でEmailのプロファイルを削除したとき対応
            SubmitEMailSplitButton.ToolTipText = Glossary.GetStringTrimAccesskey(1102);
            // Only the Tools submenu gets this fallback mark; the split-button entries stay
            // unchecked, so SubmitEMailSplitButton_ButtonClick goes on to its default-profile
            // search.
            if (submitForEmailMenuItem.DropDown.Items.Count >= 1) 
            {
                ((ToolStripMenuItem)submitForEmailMenuItem.DropDown.Items[0]).Checked = true;
            }
        }
        
        
        /*********************************************************************
         * ToolsMenuSubmitForEmailの下のプロファイル一覧のクリックイベントハンドラ
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void submitForEmailMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "submitForEmailMenuItem_Click", "SendViaEmail処理開始");
            // One handler serves every profile entry, so the clicked item's Text is the only thing
            // that names the profile.
            ToolStripMenuItem clickItem = sender as ToolStripMenuItem;
            
            //ToolStripMenuItem以外のオブジェクトが入ってきた場合無視
            if (clickItem == null)
            {
                Log.Output(Log.LogType.ERROR, "DictationModule.MainWindow", "submitForEmailMenuItem_Click", "ToolStripMenuItem以外のオブジェクトのイベントでこのメソッドに入った");
                return;
            }
            
            //submitForEmail起動
            wkaDataField.ToolsEvent.SubmitForEmail(clickItem.Text);
        }

        /*********************************************************************
         * SendAndReceiveの状態を調整する
         ********************************************************************/
        private void SendAndReceiveCheckOn()
        {
            // Rebuilds the send/receive check marks and the split-button tooltip from
            // OptionOtherData.uiSendReceive; when OptionOtherData is null, the current marks and
            // tooltip are kept.
            if (OptionOtherData == null)
            {
                return;
            }

            // Both lists are cleared first, so one mode ends up checked, or none for an unknown
            // value; both loops need every entry to be a ToolStripMenuItem.
            foreach (ToolStripMenuItem item in SendRecerveSplitButton.DropDown.Items) {
                item.Checked = false;
            }

            foreach (ToolStripMenuItem item in sendAndReceiveMenuItem.DropDown.Items) {
                item.Checked = false;
            }

            // The SendReceive value also indexes the split button's list, so its entries must be
            // in the same order as the enum values; the as-casts leave a non-menu entry unchecked,
            // but an index past the end throws.
            switch (OptionOtherData.uiSendReceive)
            {
                case (uint)SendReceive.SENDRECEIVE:
                    // Each case marks the Tools submenu item by field, the split-button entry by
                    // index, and sets the tooltip from that mode's glossary entry.
                    dropDownsendAndReceiveMenuItem.Checked = true;

                    ToolStripMenuItem tool = SendRecerveSplitButton.DropDown.Items[(int)SendReceive.SENDRECEIVE] as ToolStripMenuItem;
                    if (tool != null) {
                        tool.Checked = true;
                    }

                    SendRecerveSplitButton.ToolTipText = Glossary.GetStringTrimAccesskey(1097);
                    break;
                case (uint)SendReceive.SEND:
                    sendMenuItem.Checked = true;
                    ToolStripMenuItem send = SendRecerveSplitButton.DropDown.Items[(int)SendReceive.SEND] as ToolStripMenuItem;
                    if (send != null) {
                        send.Checked = true;
                    }
                    SendRecerveSplitButton.ToolTipText = Glossary.GetStringTrimAccesskey(1096);
                    break;
                case (uint)SendReceive.RECEIVE:
                    receiveStripMenuItem.Checked = true;
                    ToolStripMenuItem recv = SendRecerveSplitButton.DropDown.Items[(int)SendReceive.RECEIVE] as ToolStripMenuItem;
                    if (recv != null) {
                        recv.Checked = true;
                    }
                    SendRecerveSplitButton.ToolTipText = Glossary.GetStringTrimAccesskey(1635);
                    break;
                // An unrecognised value leaves every entry unchecked and the tooltip unchanged.
                default:
                    break;
            }
        }

        /*********************************************************************
         * SendAndReceiveの状態を切り替えるためのクリックイベントハンドラ
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void sendAndReceiveCheck_Click(object sender, EventArgs e)
        {
            // The direct cast throws InvalidCastException for a sender that is not a
            // ToolStripMenuItem; the mode is then found by comparing the item's Text with glossary
            // strings, not by reference.
            ToolStripMenuItem inToolParent = (ToolStripMenuItem)sender;
            // The three submenu marks and every split-button mark are cleared before matching, so
            // a text that matches none of the strings leaves nothing checked and calls no
            // operation.
            dropDownsendAndReceiveMenuItem.Checked = false;
            sendMenuItem.Checked = false;
            receiveStripMenuItem.Checked = false;

            //SendAndReceive、Send、Receiveそれぞれを選択したときに入る(SplitButtonのDropDownリスト)
            string sendRecString = Glossary.GetString(1692);
            // These are compared with Text using GetString, so a match needs each entry's text to
            // equal GetString's result exactly.
            string sendString = Glossary.GetString(1096);
            string recString = Glossary.GetString(1635);

            //一旦全部はずす
            for (int i = 0; i < SendRecerveSplitButton.DropDown.Items.Count; i++)
            {
                ((ToolStripMenuItem)SendRecerveSplitButton.DropDown.Items[i]).Checked = false;
            }

            //SendAndReceiveを選択
            if (inToolParent.Text == sendRecString)
            {
                Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "SendAndReceiveCheck_Click", "SendAndReceive選択");
                // The check marks are set before the operation is called, by the same SendReceive
                // index scheme SendAndReceiveCheckOn uses.
                dropDownsendAndReceiveMenuItem.Checked = true;
                ((ToolStripMenuItem)SendRecerveSplitButton.DropDown.Items[(int)SendReceive.SENDRECEIVE]).Checked = true;
                wkaDataField.ToolsEvent.SendAndReceive();
            }

            //Sendを選択
            if (inToolParent.Text == sendString)
            {
                // Send-only follows the same pattern with the SEND index and ToolsEvent.Send; the
                // three blocks are separate ifs, not an else chain.
                Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "SendAndReceiveCheck_Click", "Send選択");
                sendMenuItem.Checked = true;
                ((ToolStripMenuItem)SendRecerveSplitButton.DropDown.Items[(int)SendReceive.SEND]).Checked = true;
                wkaDataField.ToolsEvent.Send();
            }

            //Recieveを選択
            if (inToolParent.Text == recString)
            {
                Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "SendAndReceiveCheck_Click", "Receive選択");
                // Receive-only uses the RECEIVE index and ToolsEvent.Receive.
                receiveStripMenuItem.Checked = true;
                ((ToolStripMenuItem)SendRecerveSplitButton.DropDown.Items[(int)SendReceive.RECEIVE]).Checked = true;
                wkaDataField.ToolsEvent.Receive();
            }
        }

        /*********************************************************************
         * SendReceiveSplitButtonクリックイベントハンドラ（SendReceiveのクリック）
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void SendRecerveSplitButton_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "SendReceiveSplitButton_Click", "送受信操作実行開始");
            // Clicking the split button's main part calls SetSendMode; this handler reads neither
            // the check marks nor OptionOtherData.
            wkaDataField.ToolsEvent.SetSendMode();
        }

        /*********************************************************************
         * SubmitForFTPMenuItemクリックイベントハンドラ
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void submitForFTPMenuItem_Click(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "submitForFTPMenuItem_Click", "submitForFTP処理実行");
            // FTP submission needs no profile or argument.
            wkaDataField.ToolsEvent.SubmitForFTP();
        }

        /*********************************************************************
         * OLE_Setting_ItemClickのクリックイベントハンドラ
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void OLE_Setting_ItemClick(object sender, System.EventArgs e)
        {
            // A null sender is the startup path that sets the marks from OLESetting.Value; a
            // non-menu sender or a click on the item that is already checked returns, so picking
            // the current mode again does not call OLESettings.
            if (sender != null)
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                if (item == null || item.Checked)
                {
                    return;
                }
            }

            if (sender == null)
            {
                //起動時のみ
                if (OLESetting.Value == OLELinkParam.LINKED)
                {
                    linkedMenuItem.Checked = true;
                }
                else
                {
                    linkedMenuItem.Checked = false;
                }
            }
            else
            {
                // On a real click the return value of OLESettings becomes the linked mark, so the
                // mark follows what the operation reports, not which item was clicked.
                linkedMenuItem.Checked = wkaDataField.ToolsEvent.OLESettings();
            }

            // Embedded is always set to the opposite of linked, so exactly one of the two is
            // checked after either path.
            if (linkedMenuItem.Checked)
            {
                Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "SendAndReceive", "OLE(linked)処理");
                embeddedMenuItem.Checked = false;
            }
            else
            {
                Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "SendAndReceive", "OLE(embedded)処理");
                embeddedMenuItem.Checked = true;
            }
        }

        /*********************************************************************
         * HotkeyOnOffのクリックイベントハンドラ
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void hotkeyOnOffMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "hotkeyOnOffMenuItem_click", "HotkeyOnOff切り替え処理実行");
            wkaDataField.ToolsEvent.HotkeysOnOff();
            // ToolItem_Enable runs after the toggle, so the states it sets are computed from the
            // new hotkey setting.
            ToolItem_Enable();
        }

        /*********************************************************************
         * クリックされたときにEnabled状態を更新し、DropdownItemsを作り直す
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void selectSpeakerMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "selectSpeakerMenuItem_DropDownOpened", "SelectSpeakerドロップダウン");

            //再生中の場合はリターン
            if (wkaDataField.PlayEvent.PlayButtonEventOperation.State != PlayerState.Stop)
            {
                // While the player is not stopped, the two items keep the Enabled state from the
                // last open; toolsMenuItem_Click also disables all entries in that case.
                return;
            }

            // Both arrays are filled through out parameters, and Length is read on each, so
            // GetSpeakerDevices has to return an array, possibly empty, not null.
            string[] pCspeaker = null;
            string[] minozaDevSpeaker = null;

            //現在のスピーカーデバイス一覧を取得
            wkaDataField.PlayEvent.PlayButtonEventOperation.GetSpeakerDevices(out pCspeaker, DSS.PlayerLib.DeviceType.Other);
            wkaDataField.PlayEvent.PlayButtonEventOperation.GetSpeakerDevices(out minozaDevSpeaker, DSS.PlayerLib.DeviceType.Company);

            //各デバイスの中にスピーカーが存在するかで有効状態を変更
            if (pCspeaker.Length != 0)
            {
                // Each device type's item is enabled only when at least one speaker of that type
                // is reported; for example, zero Company speakers and two Other speakers enable
                // only pCSpeakerMenuItem.
                pCSpeakerMenuItem.Enabled = true;
            }
            else
            {
                pCSpeakerMenuItem.Enabled = false;
            }

            if (minozaDevSpeaker.Length != 0)
            {
                minozaDeviceSpeakerMenuItem.Enabled = true;
            }
            else
            {
                minozaDeviceSpeakerMenuItem.Enabled = false;
            }
        }

        /*********************************************************************
         * SelectSpeakerのサブメニューのクリックイベントハンドラ
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void selectSpeakerMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "selectSpeakerMenuitem_Click", "SelectSpeaker切り替え開始");
            // The direct cast throws for a non-menu sender; the branch is chosen by reference
            // equality with the two item fields, and any other item does nothing except the
            // ToolItem_Enable refresh.
            ToolStripMenuItem selectSpeakermenuItem = (ToolStripMenuItem)sender;
            
            //SelectSpeakerの切り替え
            if (selectSpeakermenuItem == pCSpeakerMenuItem)
            {
                wkaDataField.ToolsEvent.SelectSpeaker(DSS.PlayerLib.DeviceType.Other);
            }
            else if (selectSpeakermenuItem == minozaDeviceSpeakerMenuItem)
            {
                wkaDataField.ToolsEvent.SelectSpeaker(DSS.PlayerLib.DeviceType.Company);
            }

            ToolItem_Enable();
        }

        /*********************************************************************
         * SelectSpeakerボタンのクリックイベントハンドラ
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void SelectSpeakerButton_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "SelectSpeakerButton", "SelectSpearker(ボタン)切り替え処理");
            // The toolbar button always selects the Other device type; only the submenu can select
            // Company.
            wkaDataField.ToolsEvent.SelectSpeaker(DSS.PlayerLib.DeviceType.Other);

            ToolItem_Enable();
        }
        
        /*********************************************************************
         * SelectSpeakerのSelectSpeakerEventのクリックハンドラ
         * 何も処理しない
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void selectSpeakerEvent(object sender, EventArgs e)
        {
            //触らない
        }

        /*********************************************************************
         * KeyboardSettingのクリックイベントハンドラ
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void keyboardSettingMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "keyboardSettingMenuItem_Click", "KeyboardSettings処理開始");
            //ダイアログを表示し，Keyboardの設定を書く．
            wkaDataField.ToolsEvent.KeyboardSettings();
            // DisplayDeviceWizard is called after the keyboard, options, setup wizard and voice
            // recognition settings dialogs, once the dialog call has returned.
            DisplayDeviceWizard();
        }

        /*********************************************************************
         * OptionssのクリックイベントハンドラでフォームイベントOptionを処理
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void optionsMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "optionsMenuItem_Click", "Option処理開始");
            wkaDataField.ToolsEvent.Options();
            // Same sequence as the keyboard handler: the options dialog first, then
            // DisplayDeviceWizard.
            DisplayDeviceWizard();
        }

        /*********************************************************************
         * SetupWizardのクリックイベントハンドラで
         * SetUpWizard処理実行(UserServiceLevelに関わらず戻るボタンまで常に使用可能)
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void setupWizardMenuItem_Click(object sender, EventArgs e)
        {
            // When ExternalSettings disables the startup wizard, the click does nothing at all,
            // not even the trace log.
            if (ExternalSettings.IsDisabledStartupWizard())
            {
                return;
            }
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "setupWizardMenuItem_Click", "Setup Wizard処理開始");
            //Setup Wizardを起動
            wkaDataField.ToolsEvent.ShowSetupWizard();
            DisplayDeviceWizard();
        }

        #endregion

        #region ·｢·｢·｢·｢·｢·｢·｢·｢·｢·｢·｢·｢VoiceRecognitionMenu·｢·｢·｢·｢·｢·｢·｢·｢·｢·｢·｢·｢
        /*********************************************************************
         * VoiceRecognitionMenuの![確認]メニュー(内部の個別メニューを判定)
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void voiceRecognitionMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "voiceRecognitionMenuItem_Click", "VoiceRecognitionメニューの有効無効チェック開始");

            // Like toolsMenuItem_Click, this runs on menu open and sets each item's Enabled from
            // the matching FileEvent check, one call per item.
            doRealTimeVoiceRecognitionMenuItem.Enabled = wkaDataField.FileEvent.DoRealTimeVoiceRecognitionCheck();
            addToRecognitionQueueMenuItem.Enabled = wkaDataField.FileEvent.AddToRecognitionQueueCheck();
            startRecognitionQueueMenuItem.Enabled = wkaDataField.FileEvent.StartVoiceRecognitionQueueCheck();
            stopRecognitionQueueMenuItem.Enabled = wkaDataField.FileEvent.StopVoiceRecognitionQueueCheck();
            moveToTheTopPositionMenuItem.Enabled = wkaDataField.FileEvent.MoveToTopQueueCheck();
            requeueMenuItem.Enabled = wkaDataField.FileEvent.RequeueCheck();
            detailsMenuItem.Enabled = wkaDataField.FileEvent.DetailCheck();
            addToAdaptationDataMenuItem.Enabled = wkaDataField.FileEvent.EnablesAddToAdaptationWaitingList();
            adaptAllFilesMenuItem.Enabled = wkaDataField.FileEvent.AdaptAllFilesCheck();
            doVocabularyAdaptationMenuItem.Enabled = wkaDataField.FileEvent.DoVocAdaptCheck();
            doAcousticAdaptationMenuItem.Enabled = wkaDataField.FileEvent.DoAcoAdaptCheck();
            removeFromTheQueueMenuItem.Enabled = wkaDataField.FileEvent.RemoveFromQueueCheck();
            clearTheQueueMenuItem.Enabled = wkaDataField.FileEvent.CleartheQueueCheck();
            checkAllItemsMenuItem.Enabled = wkaDataField.FileEvent.CheckAllItemsCheck();
            uncheckAllItemsMenuItem.Enabled = wkaDataField.FileEvent.UncheckAllItemsCheck();
            addFieldsToTemplateMenuItem.Enabled = wkaDataField.FileEvent.AddFieldsToTemplateCheck();
            // The settings item reuses ToolsEvent.OptionCheck, so it is always enabled or disabled
            // together with the Tools Options item.
            voiceRecognitionSettingsMenuItem.Enabled = wkaDataField.ToolsEvent.OptionCheck();

            // ToolItem_Enable runs after the menu checks, so toolbar states are recomputed each
            // time this menu is opened.
            ToolItem_Enable();

            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "voiceRecognitionMenuItem_Click", "VoiceRecognition有効無効チェック終了");
        }

        /*********************************************************************
         * Do Real-time Voice RecognitionのMenuItem
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void DoRealTimeVoiceRecognitionMenuItem_Click(object sender, EventArgs e)
        {
            // The flag is set before the call, so it is already true while
            // DoRealTimeVoiceRecognition runs, and is then replaced by that call's return value.
            wkaDataField.FileEvent.IsRealTimeVRProcessing = true;
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "DoRealTimeVoiceRecognitionMenuItem_Click", "DoRealTimeVoiceRecognition処理開始");
            wkaDataField.FileEvent.IsRealTimeVRProcessing = wkaDataField.FileEvent.DoRealTimeVoiceRecognition();
            // modelessDialogFlag copies IsExecutingSomeWindow as it stands once the call returns;
            // AddFieldsToTemplateMenuItem_Click does the same.
            modelessDialogFlag = wkaDataField.FileEvent.IsExecutingSomeWindow;
        }

        /*********************************************************************
         * Add to Recognition Queue
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void AddToRecognitionQueueMenuItem_Click(object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "AddToRecognitionQueueMenuItem_Click", "AddToRecognitionQueue処理開始");
            wkaDataField.FileEvent.AddSelectedDictationtoToRecognitionQueue();
            // Handlers that change the queue or adaptation data end with ToolItem_Enable so
            // toolbar states are recomputed; MoveToTheTopPosition, Details and the check-all and
            // uncheck-all handlers do not call it.
            ToolItem_Enable();
        }

        /*********************************************************************
         * Start Recognition Queue
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void StartRecognitionQueueMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "StartRecognitionQueueMenuItem_Click", "StartRecognitionQueue処理開始");
            wkaDataField.FileEvent.StartBackgroundVoiceRecognition();
            // Starting and stopping the background queue each recompute toolbar states afterwards.
            ToolItem_Enable();
        }

        /*********************************************************************
         * Stop Recognition Queue
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void StopRecognitionQueueMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "StopRecognitionQueueMenuItem_Click", "StopRecognitionQueue処理開始");

            wkaDataField.FileEvent.StopBackgroundVoiceRecognition();
            ToolItem_Enable();
        }

        /*********************************************************************
         * Move to the Top Position
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void MoveToTheTopPositionMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "MoveToTheTopPositionMenuItem_Click", "MoveToTheTopPosition処理開始");
            // No ToolItem_Enable call follows, so toolbar states stay as they were.
            wkaDataField.FileEvent.MoveToTheTopPosition();
        }

        /*********************************************************************
         * Requeue
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void RequeueMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "RequeueMenuItem_Click", "Requeue処理開始");
            wkaDataField.FileEvent.Requeue();
            ToolItem_Enable();
        }

        /*********************************************************************
         * Details
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void DetailsMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "DetailsMenuItem_Click", "Details処理開始");
            // Details opens the operation only; no menu or toolbar state is updated here.
            wkaDataField.FileEvent.Details();
        }

        /*********************************************************************
         *  Add to the Adaptation Waiting List
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void AddToAdaptationDataMenuItem_Click(object sender, EventArgs e)
        {
            // This trace call passes MethodInfo.GetCurrentMethod() in place of the class and
            // method name strings, as AddFieldsToTemplateMenuItem_Click does.
            Log.Output(Log.LogType.TRACE, MethodInfo.GetCurrentMethod(), "Add To Adaptation Waiting List処理開始");
            wkaDataField.FileEvent.AddToAdaptationWaitingList();
            ToolItem_Enable();
        }

        /*********************************************************************
         * Adapt All Files
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void AdaptAllFilesMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "AdaptAllFilesMenuItem_Click", "AdaptAllFiles処理開始");
            wkaDataField.FileEvent.AdaptAllFiles();
            ToolItem_Enable();
        }

        /*********************************************************************
         * Do Vocabulary Adaptation
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void DoVocabularyAdaptationMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "DoVocabularyAdaptationMenuItem_Click", "DoVocabularyAdaptation処理開始");
            wkaDataField.FileEvent.DoVocAdapt();
            ToolItem_Enable();
        }

        /*********************************************************************
         * Do Acoustic Adaptation
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void DoAcousticAdaptationMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "DoAcousticAdaptationMenuItem_Click", "DoAcousticAdaptation処理開始");
            wkaDataField.FileEvent.DoAcoAdapt();
            ToolItem_Enable();
        }

        /*********************************************************************
         * Remove from the Queue
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void RemoveFromTheQueueMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "RemoveFromTheQueueMenuItem_Click", "RemoveFromTheQueue処理開始");
            wkaDataField.FileEvent.RemoveFromTheQueue();
            ToolItem_Enable();
        }

        /*********************************************************************
         * Check all items in the Voice Recognition Queue
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void CheckAllItemsInVRQueueMenuItem_Click(System.Object sender, System.EventArgs e)
        {
           
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "CheckAllItemsInVRQueueMenuItem_Click", "CheckAllItems処理開始");
            // Only the queue items' check state is changed, with no toolbar refresh;
            // UncheckAllItemsInVRQueueMenuItem_Click mirrors it.
            wkaDataField.FileEvent.CheckAllItemsInQueue();
        }
      
        /*********************************************************************
         * Uacheck all items in the Voice Recognition Queue
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void UncheckAllItemsInVRQueueMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "UncheckAllItemsInVRQueueMenuItem_Click", "UncheckAllItems処理開始");
            wkaDataField.FileEvent.UncheckAllItemsInQueue();
        }
        
        /*********************************************************************
         * Clear the Queue
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void ClearTheQueueMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "ClearTheQueueMenuItem_Click", "ClearTheQueue処理開始");
            // Clearing the queue is followed by a toolbar refresh, like removing a single entry.
            wkaDataField.FileEvent.ClearQueue();
            ToolItem_Enable();
        }

        /*********************************************************************
         * VoiceRecognitionSettingsのクリックイベントハンドラでフォームイベントVROptionを処理
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void VoiceRecognitionSettingsMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "VoiceRecognitionSettingsMenuItem_Click", "VoiceRecognitionSettings処理開始");
            wkaDataField.ToolsEvent.VROptions();
            // After the voice recognition options, DisplayDeviceWizard runs, as it does after the
            // other settings dialogs.
            DisplayDeviceWizard();
        }

        /*********************************************************************
         * AddFieldsToTemplate
         * 
         * @param sender イベント発火元オブジェクト
         * @param e イベント引数
         ********************************************************************/
        private void AddFieldsToTemplateMenuItem_Click(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.TRACE, MethodInfo.GetCurrentMethod(), "Add Fields Dailog表示処理開始");

            // 標準TemplateManageFormのタブを開く
            wkaDataField.FileEvent.ShowAddFieldsDialog(ProfileType.None);
            // Records IsExecutingSomeWindow once the dialog call returns, in the same way as the
            // real-time recognition handler.
            modelessDialogFlag = wkaDataField.FileEvent.IsExecutingSomeWindow;
        }
        #endregion
    }
}
