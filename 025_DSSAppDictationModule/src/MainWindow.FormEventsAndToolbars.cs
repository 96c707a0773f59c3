using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using DSS.GUIControlLib;

namespace DSS.App.DictationModule
{
    /// <summary>
    /// The main window's form events, the notifications of the work area and the playback control
    /// program, and the tool bars built from the options (which buttons each shows, in which order,
    /// changed from the bars' context menus).
    /// </summary>
    public partial class MainWindow : Form
    {
        /// <summary>
        /// The send and receive mode of the options (uiSendReceive), in the order of the send and
        /// receive button's drop-down.
        /// </summary>
        private enum SendReceive : uint
        {
            SENDRECEIVE = 0,
            SEND = 1,
            RECEIVE = 2,
        }

        #region フォームのイベント
        private void MainWindow_Load(object sender, EventArgs e)
        {
            ToolItem_Enable();
        }

        /// <summary>
        /// The window is shown: the splash closes, and what waits for the shown window (the last
        /// selection, the recovery of unfinished dictations) runs from the message queue.
        /// </summary>
        private void MainWindow_Shown(object sender, EventArgs e)
        {
            if (splush != null)
            {
                splush.Close();
                splush = null;
            }
            PostMessage(this.Handle, WM_EXCUTE_AFTER_VISIBLE_ACTION, 0, 0);
        }

        /// <summary>the options were written (the options dialog): the window reads its settings again</summary>
        private void OptionManagerUploaded(object sender, EventArgs e)
        {
            optionMainData = UtilDataManager.GetInstance().UserMainWindow;
            OptionOtherData = UtilDataManager.GetInstance().UserOtherSettings;
            RestoreOptionManagerData();
            ToolItem_Enable();
        }

        private void MainWindow_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            ToolbarButtonEnableForSelectionChanged();
        }

        private void MainWindow_SelectionChanged(object sender, EventArgs e)
        {
            ToolbarButtonEnableForSelectionChanged();
        }

        /// <summary>the playback window closed: the main window comes back</summary>
        private void playback_FormClose(object sender, EventArgs e)
        {
            this.Show();
            ToolItem_Enable();
        }
        #endregion

        #region 再生コントロールからの要求
        private void connectionPlayBack_DemandedShowWindow(object sender, EventArgs e)
        {
            this.Show();
        }

        private void connectionPlayBack_DemandedHideWindow(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>a second start asks this one to restore its window</summary>
        private void connectionPlayBack_DemandedRestoreWindow(object sender, EventArgs e)
        {
            this.Show();
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = preMinimizeState;
            }
            this.Activate();
        }
        #endregion

        #region ペインの表示
        private void WorkArea_FolderNavigationVisibleChange(object sender, EventArgs e)
        {
            folderNavigationMenuItem.Checked = !wkaDataField.DisplayNavigationPane;
        }

        private void WorkArea_PropertyWindowVisibleChange(object sender, EventArgs e)
        {
            propertyWindowMenuItem.Checked = !wkaDataField.DisplayPropertyPane;
        }

        private void WorkArea_InformationWindowVisibleChange(object sender, EventArgs e)
        {
            informationWindowMenuItem.Checked = !wkaDataField.DisplayInformationPane;
        }
        #endregion

        #region ツールバー
        /// <summary>
        /// The buttons of a tool bar with the names of their settings (ui&lt;name&gt; shows the
        /// button when 1, ui&lt;name&gt;Order places it), in the order of the bar's context menu.
        /// </summary>
        private KeyValuePair<ToolStripItem, string>[] ToolbarButtons(ToolStrip toolbar)
        {
            if (toolbar == StandardToolbar)
            {
                return Buttons(new ToolStripItem[] { NewDictationButton, EditDictationButton, ConvertDictationButton, ImportDictationButton,
                    ExportDictationButton, SpritButton, JoinButton, EncryptButton, DecryptButton, openDocumentButton, associateDocumentButton,
                    removeAssociateDocumentButton, InsertIndexButton, DeleteIndexButton, ViewAllIndexButton, introscanButton, editJobDataButton,
                    ChangeStatusButton, RefreshButton, SwichPlaybackButton, HotKeyButton, SelectSperkerButton },
                    "NewDictasion", "EditDictasion", "ConvertDictasion", "ImportDictasion", "ExportDictasion", "Split", "Join", "Encrypt", "Decrypt",
                    "OpenDocument", "AssociateWithDocument", "RemoveAssociationWithDocument", "InsertIndexMark", "DeleteIndexMark",
                    "ViewAllIndexMark", "IntroScan", "EditJobData", "ChangeStatus", "Refresh", "SwitchToPlaybackControlWindow", "HotKeys", "SelectSpeaker");
            }
            if (toolbar == editToolbar)
            {
                return Buttons(new ToolStripItem[] { CutButton, CopyButton, PasteButton, DeleteButton, CopyToFolderButton, MoveToFolderButton },
                    "Cut", "Copy", "Paste", "Delete", "CopyToFolder", "MoveToFolder");
            }
            if (toolbar == MailToolbar)
            {
                return Buttons(new ToolStripItem[] { SubmitEMailSplitButton, SubmitFTPButton, SendRecerveSplitButton },
                    "SubmitForEmail", "SubmitFtp", "SendAndReceive");
            }
            return Buttons(new ToolStripItem[] { doRealTimeVoiceRecognitionBtn, addToRecognitionQueueBtn, startRecognitionQueueBtn,
                stopRecognitionQueueBtn, requeueMenuItemBtn, addToAdaptationBtn, adaptAllFilesBtn, doVocabularyAdaptationBtn,
                doAcousticAdaptationBtn, removeFromTheQueueBtn, clearTheQueueBtn, checkAllItemsBtn, uncheckAllItemsBtn, addFieldsToTemplateBtn },
                "DoRealTime", "AddToRecognitionQ", "StartRecognitionQ", "StopRecognitionQ", "Requeue", "AddToAdapt", "AdaptAll", "DoVocabulary",
                "DoAcoustic", "RemoveFromQ", "ClearQueue", "CheckAllItems", "UncheckAllItems", "AddFieldsToTemplate");
        }

        private static KeyValuePair<ToolStripItem, string>[] Buttons(ToolStripItem[] buttons, params string[] names)
        {
            KeyValuePair<ToolStripItem, string>[] table = new KeyValuePair<ToolStripItem, string>[buttons.Length];
            for (int i = 0; i < buttons.Length; i++)
            {
                table[i] = new KeyValuePair<ToolStripItem, string>(buttons[i], names[i]);
            }
            return table;
        }

        /// <summary>the settings object of a tool bar</summary>
        private object ToolbarSettings(ToolStrip toolbar)
        {
            if (toolbar == StandardToolbar) return optionMainData.clsTbStandard;
            if (toolbar == editToolbar) return optionMainData.clsTbEdit;
            if (toolbar == MailToolbar) return optionMainData.clsTbEmailFtp;
            return optionMainData.clsTbVoice;
        }

        private static uint GetSetting(object settings, string name)
        {
            return (uint)settings.GetType().GetProperty("ui" + name).GetValue(settings, null);
        }

        private static void SetSetting(object settings, string name, uint value)
        {
            settings.GetType().GetProperty("ui" + name).SetValue(settings, value, null);
        }

        /// <summary>
        /// Builds the four tool bars from the options: each shows the buttons whose setting is 1,
        /// in the order of their order settings.
        /// </summary>
        private void RestoreToolBar()
        {
            foreach (ToolStrip toolbar in new ToolStrip[] { StandardToolbar, editToolbar, MailToolbar, VoiceToolbar })
            {
                object settings = ToolbarSettings(toolbar);
                List<KeyValuePair<ToolStripItem, string>> shown = new List<KeyValuePair<ToolStripItem, string>>();
                foreach (KeyValuePair<ToolStripItem, string> button in ToolbarButtons(toolbar))
                {
                    if (GetSetting(settings, button.Value) == 1)
                    {
                        shown.Add(button);
                    }
                }
                shown.Sort((a, b) => GetSetting(settings, a.Value + "Order").CompareTo(GetSetting(settings, b.Value + "Order")));
                toolbar.SuspendLayout();
                toolbar.Items.Clear();
                foreach (KeyValuePair<ToolStripItem, string> button in shown)
                {
                    toolbar.Items.Add(button.Key);
                }
                toolbar.ResumeLayout();
            }
        }

        /// <summary>the voice recognition bar's buttons into the options, in the order they stand</summary>
        private void ReadVoiceToolbarInfo()
        {
            ReadToolbarInfo(VoiceToolbar);
        }

        private void ReadToolbarInfo(ToolStrip toolbar)
        {
            object settings = ToolbarSettings(toolbar);
            foreach (KeyValuePair<ToolStripItem, string> button in ToolbarButtons(toolbar))
            {
                int index = toolbar.Items.IndexOf(button.Key);
                SetSetting(settings, button.Value, (index < 0) ? 0u : 1u);
                if (index >= 0)
                {
                    SetSetting(settings, button.Value + "Order", (uint)index);
                }
            }
        }

        /// <summary>
        /// A context menu item of a tool bar was clicked: a shown button (checked) leaves the bar,
        /// another one is put at its end.
        /// </summary>
        private void ToolbarContextEvent(ToolStrip toolbar, ContextMenuStrip context, object sender)
        {
            ToolStripMenuItem selectItem = sender as ToolStripMenuItem;
            if (selectItem == null) return;
            int index = context.Items.IndexOf(selectItem);
            KeyValuePair<ToolStripItem, string>[] buttons = ToolbarButtons(toolbar);
            if (index < 0 || index >= buttons.Length) return;

            object settings = ToolbarSettings(toolbar);
            if (selectItem.Checked)
            {
                toolbar.Items.Remove(buttons[index].Key);
                ReadToolbarInfo(toolbar);
            }
            else
            {
                SetSetting(settings, buttons[index].Value, 1u);
                SetSetting(settings, buttons[index].Value + "Order", (uint)toolbar.Items.Count);
            }
            RestoreToolBar();
        }

        /// <summary>the reset item of a tool bar's context menu: every button again, in the first order</summary>
        private void ToolbarContextReset(ToolStrip toolbar)
        {
            object settings = ToolbarSettings(toolbar);
            KeyValuePair<ToolStripItem, string>[] buttons = ToolbarButtons(toolbar);
            for (int i = 0; i < buttons.Length; i++)
            {
                SetSetting(settings, buttons[i].Value, 1u);
                SetSetting(settings, buttons[i].Value + "Order", (uint)i);
            }
            RestoreToolBar();
        }

        private void StandardContextReset(object sender, EventArgs e) { ToolbarContextReset(StandardToolbar); }
        private void EditContextIvent(object sender, EventArgs e) { ToolbarContextEvent(editToolbar, Editcontext, sender); }
        private void EditContextReset(object sender, EventArgs e) { ToolbarContextReset(editToolbar); }
        private void MailcontextIvent(object sender, EventArgs e) { ToolbarContextEvent(MailToolbar, Mailcontext, sender); }
        private void MailContextReset(object sender, EventArgs e) { ToolbarContextReset(MailToolbar); }
        private void VoiceContextEvent(object sender, EventArgs e) { ToolbarContextEvent(VoiceToolbar, Voicecontext, sender); }
        private void VoiceContextReset(object sender, EventArgs e) { ToolbarContextReset(VoiceToolbar); }

        /// <summary>the tool bar dialog saved the bars: they are built again in the chosen icon size</summary>
        private void wkaDataField_ToolBarCustomized(object sender, EventArgs e)
        {
            RestoreToolBar();
            ChangeIconSize(OptionOtherData.uiIconSize == 0 ? CommonMethods.IconSize.Small : CommonMethods.IconSize.Large);
        }
        #endregion
    }
}
