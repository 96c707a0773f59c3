using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DSS.FolderLib;
using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// The View menu of the main window: each switch turns the stored setting over and answers the
    /// new state, which the main window applies to its panes, bars and lists.
    /// </summary>
    public partial class ViewEventOperation
    {
        /// <summary>the playback control program the main window switches to</summary>
        private const string PlaybackControlProgram = "PlaybackControl.exe";

        /// <summary>the main window's playback control bar</summary>
        public ControlPanel ControlPanel { get; set; }

        /// <summary>the folder navigation shown after the switch (the setting 0 shows it)</summary>
        public bool FolderNavigation
        {
            get { optionMainData.uiFolderNavigationPane = Switch(optionMainData.uiFolderNavigationPane); return optionMainData.uiFolderNavigationPane == 0; }
        }

        public bool PropertyWindow
        {
            get { optionMainData.uiPropertyPane = Switch(optionMainData.uiPropertyPane); return optionMainData.uiPropertyPane == 0; }
        }

        public bool InformationWindow
        {
            get { optionMainData.uiInformationPane = Switch(optionMainData.uiInformationPane); return optionMainData.uiInformationPane == 0; }
        }

        /// <summary>the status bar shown after the switch (the setting 1 shows it)</summary>
        public bool StatusBar
        {
            get { optionMainData.uiStatusBar = Switch(optionMainData.uiStatusBar); return optionMainData.uiStatusBar == 1; }
        }

        public bool PlaybackControlBar
        {
            get { optionMainData.uiPlaybackControlBar = Switch(optionMainData.uiPlaybackControlBar); return optionMainData.uiPlaybackControlBar == 1; }
        }

        public bool ToolBarStandard
        {
            get { optionMainData.clsTbStandard.uiEnabled = Switch(optionMainData.clsTbStandard.uiEnabled); return optionMainData.clsTbStandard.uiEnabled == 1; }
        }

        public bool ToolBarEdit
        {
            get { optionMainData.clsTbEdit.uiEnabled = Switch(optionMainData.clsTbEdit.uiEnabled); return optionMainData.clsTbEdit.uiEnabled == 1; }
        }

        public bool ToolBarEMailFTP
        {
            get { optionMainData.clsTbEmailFtp.uiEnabled = Switch(optionMainData.clsTbEmailFtp.uiEnabled); return optionMainData.clsTbEmailFtp.uiEnabled == 1; }
        }

        public bool ToolBarVoiceRecognition
        {
            get { optionMainData.clsTbVoice.uiEnabled = Switch(optionMainData.clsTbVoice.uiEnabled); return optionMainData.clsTbVoice.uiEnabled == 1; }
        }

        public bool Gridlines
        {
            get { optionOtherData.uiGridlines = Switch(optionOtherData.uiGridlines); return optionOtherData.uiGridlines == 1; }
        }

        /// <summary>whether the filter is on after the switch (the main window stores it)</summary>
        public bool FilterOnOff
        {
            get { return optionOtherData.uiFilter == 0; }
        }

        /// <summary>whether inline editing is on after the switch (the main window stores it)</summary>
        public bool InlineEdit
        {
            get { return ContentList.InlineEditEnable == 0; }
        }

        /// <summary>Turns a 0/1 setting over and answers the new value.</summary>
        private static uint Switch(uint setting)
        {
            return (setting == 0) ? 1u : 0u;
        }

        public bool SortCheck()
        {
            return ContentList != null && ContentList.Folder != null;
        }

        public bool InlineEditCheck()
        {
            return ContentList != null && ContentList.CurrentView != null && !DSS.UtilityLib.DataLossPrevention.Enables;
        }

        public bool SwitchToPlaybackControlWindowCheck()
        {
            return File.Exists(Path.Combine(Application.StartupPath, PlaybackControlProgram));
        }

        /// <summary>starts the playback control program, which asks the main window to hide</summary>
        public void SwitchToPlaybackControlWindow()
        {
            if (!SwitchToPlaybackControlWindowCheck()) return;
            if (introStop != null) introStop(true);
            Process.Start(Path.Combine(Application.StartupPath, PlaybackControlProgram));
        }

        /// <summary>the toolbar customize dialog; closing it saves the toolbars and tells the main window</summary>
        public void ToolBarCustomize()
        {
            using (ToolbarCustomize dialog = new ToolbarCustomize())
            {
                dialog.ToolBarCustomized += new EventHandler(OnToolBarCustomized);
                dialog.ShowDialog(ParentFormMain);
                if (toolbarRefresh != null)
                {
                    toolbarRefresh(optionOtherData.uiIconSize == 0 ? CommonMethods.IconSize.Small : CommonMethods.IconSize.Large);
                }
            }
        }

        /// <summary>
        /// Chooses the columns the selected folder's list shows: one check box a column the folder
        /// may show; OK stores each one's setting and shows the columns again.
        /// </summary>
        public void ColumnsToDisplay()
        {
            FolderReference folder = (ContentList == null) ? null : ContentList.Folder;
            Hashtable items = (folder == null) ? null : UtilDataManager.GetInstance().GetListViewItems(folder.FolderType);
            if (items == null) return;

            DSSDataGridView.VisibleType[] visibles = DSSDataGridView.GetVisibleTable(folder.FolderType);
            CheckedListBox columns = new CheckedListBox();
            columns.CheckOnClick = true;
            columns.Dock = DockStyle.Fill;
            ArrayList listItems = new ArrayList();
            for (int i = 1; i < GeneralDataGridView.ColumnKeyLength && visibles != null && i < visibles.Length; i++)
            {
                UsrWcMainWindowListItem item = GeneralDataGridView.GetMatchListItem(items, DSSDataGridView.GetColumnKey(i));
                if (item == null || (visibles[i] & DSSDataGridView.VisibleType.EnableNonVisible) == 0) continue;
                columns.Items.Add(DSSDataGridView.GetColumnName(DSSDataGridView.GetResourceID(i)), item.uiEnabled != 0);
                listItems.Add(item);
            }

            using (Form dialog = new Form())
            {
                Button ok = new Button();
                ok.Text = Glossary.GetString(1001);
                ok.DialogResult = DialogResult.OK;
                ok.Dock = DockStyle.Bottom;
                dialog.Text = Glossary.GetStringTrimAccesskey(1070);
                dialog.Size = new Size(300, 400);
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.Controls.Add(columns);
                dialog.Controls.Add(ok);
                dialog.AcceptButton = ok;
                if (dialog.ShowDialog(ParentFormMain) != DialogResult.OK) return;
            }
            for (int i = 0; i < listItems.Count; i++)
            {
                ((UsrWcMainWindowListItem)listItems[i]).uiEnabled = columns.GetItemChecked(i) ? 1u : 0u;
            }
            ContentList.AllColumnSettins();
        }

        public void SetFontSize(float size)
        {
            optionMainData.flFontSize = size;
        }

        /// <summary>the lists and panes read their settings (the font size) again</summary>
        public void GuiRefresh()
        {
            // every list's fonts take the size: the shown list's rows change now, the others' when next shown
            foreach (DSSDataGridView view in ContentList.Views.Concat(InformationList.Views))
            {
                view.FontSet.UpdateSize(optionMainData.flFontSize);
            }
            ContentList.RestoreOptionManagerData();
            InformationList.RestoreOptionManagerData();
            ContentList.AllColumnSettins();
        }
    }
}
