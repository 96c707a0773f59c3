/*
 * Handles the main window's View and Play menu commands for the dictation workspace, forwarding
 * most clicks to the edit, view, file and play handlers reached through wkaDataField. The
 * drop-down opening handlers query those handlers just before a menu appears, so that check marks
 * and enabled states match the current state. The status bar and playback panel toggles resize or
 * move the work area by the toggled control's height, which ties the layout to each toggle's
 * visibility change. The Sort By submenu is rebuilt on every opening from the selected folder
 * type's column settings. Choosing an entry stores its column key and sorts the content list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Collections;
using Microsoft.Win32;
using System.Security.Principal;

using DSS.FileOperationLib;
using DSS.GUIControlLib;
using DSS.FolderLib;
using OptionManagement;
using FolderType = DSS.FileOperationLib.FolderType;

namespace DSS.App.DictationModule
{
	public partial class MainWindow : Form
	{
		/// <summary>
		/// Select all only forwards to the edit handler on the work area, with no follow-up step,
		/// unlike copy and move below.
		/// </summary>
		private void selectAllMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "SelectAllMenuItem_Click", "SlectAll処理開始");
			WorkAreaView dictationWorkAreaView = wkaDataField;
			dictationWorkAreaView.EditEvent.SelectAll();
		}

		/// <summary>
		/// Copy and move both run the edit handler's command and then call DisplayDeviceWizard, the
		/// same follow-up used after toolbar customization and column selection.
		/// </summary>
		private void copyToFolderMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "CopyToFolderMenuItem_Click", "CopyToFolder処理開始");
			WorkAreaView dictationWorkAreaView = wkaDataField;
			dictationWorkAreaView.EditEvent.CopyToFolder();
			DisplayDeviceWizard();
		}

		private void moveToFolderMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "moveToFolderMenuItem_Click", "MoveToFolder処理開始");
			WorkAreaView dictationWorkAreaView = wkaDataField;
			dictationWorkAreaView.EditEvent.MoveToFolder();
			DisplayDeviceWizard();
		}

		/// <summary>
		/// Runs when the View menu drops down, so every check mark and enabled state is rebuilt
		/// from live state each time it opens instead of being tracked between clicks.
		/// </summary>
		private void WindowStatusCatch_DropDown(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "WindowStatusCatch_DropDownMenuItem_Click", "Viewメニュー有効無効チェック開始");
			WorkAreaView dictationWorkAreaView = wkaDataField;

			bool navigation = dictationWorkAreaView.DisplayNavigationPane;
			bool info = dictationWorkAreaView.DisplayInformationPane;
			bool property = dictationWorkAreaView.DisplayPropertyPane;
			bool gridline = dictationWorkAreaView.ContentsListsGridlines.GridLines;
			bool bar = playbackControlPanel.Visible;

			// The navigation, information and property items are checked when the matching Display
			// flag is false. The gridlines and playback bar items below are checked when their
			// state is true.
			if (navigation)
			{
				folderNavigationMenuItem.Checked = false;
			}
			else
			{
				folderNavigationMenuItem.Checked = true;
			}
			if (info)
			{
				informationWindowMenuItem.Checked = false;
			}
			else
			{
				informationWindowMenuItem.Checked = true;
			}
			if (property)
			{
				propertyWindowMenuItem.Checked = false;
			}
			else
			{
				propertyWindowMenuItem.Checked = true;
			}
			if (gridline)
			{
				gridlinesMenuItem.Checked = true;
			}
			else
			{
				gridlinesMenuItem.Checked = false;
			}
			if (bar)
			{
				playbackControlBarMenuItem.Checked = true;
			}
			else
			{
				playbackControlBarMenuItem.Checked = false;
			}

			// Sort By, switching to the playback control window and inline edit are enabled only
			// when the view handler's check methods allow them at the moment the menu opens.
			sortByMenuItem.Enabled = dictationWorkAreaView.ViewEvent.SortCheck();
			switchToPlaybackControlWindowMenuItem.Enabled = dictationWorkAreaView.ViewEvent.SwitchToPlaybackControlWindowCheck();
			inlineEditMenuItem.Enabled = dictationWorkAreaView.ViewEvent.InlineEditCheck();
		}

		private void switchToPlaybackControlWindowMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "SwitchToPlayBackControlWindowMenuItem_Click", "SwitchToPlaybackControlWindow処理開始");
			wkaDataField.ViewEvent.SwitchToPlaybackControlWindow();
			modelessDialogFlag = true;
		}

		private void folderNavigationMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "folderNavigationMenuItem_Click", "FolderNavigation表示切替処理開始");
			// The new pane state comes from the view handler's FolderNavigation value, not from
			// the menu item. The check mark is not set here; it is refreshed the next time the
			// View menu opens.
			wkaDataField.DisplayNavigationPane = wkaDataField.ViewEvent.FolderNavigation;
		}

		private void propertyWindowMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "propertyWindowMenuItem_Click", "propertyWindow表示切替処理開始");
			// Follows the same pattern as the navigation pane: the handler's PropertyWindow value
			// decides visibility, and the check mark waits for the next menu opening.
			wkaDataField.DisplayPropertyPane = wkaDataField.ViewEvent.PropertyWindow;
		}

		private void informationWindowMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "informationWindowMenuItem_Click", "informationWindow表示切替処理開始");
			wkaDataField.DisplayInformationPane = wkaDataField.ViewEvent.InformationWindow;
			// Tool items are re-evaluated only after the information pane toggle. The navigation
			// and property toggles above skip this step.
			ToolItem_Enable();
		}

		private void standardToolbarMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "standardToolbarMenuItem_Click", "StandartToolBar表示切替処理開始");
			// Each toolbar toggle takes the new visibility from the view handler and applies that
			// one value to both the menu check mark and the toolbar. For this toggle the check
			// goes on standardMenuItem.
			bool visible = wkaDataField.ViewEvent.ToolBarStandard;
			standardMenuItem.Checked = visible;
			StandardToolbar.Visible = visible;
		}

		private void editToolbarMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "editToolbarMenuItem_Click", "editToolbar表示切替処理開始");
			// The edit toolbar uses the clicked item itself for the check mark, whereas the other
			// three toolbar toggles check a separately named item.
			bool visible = wkaDataField.ViewEvent.ToolBarEdit;
			editToolbarMenuItem.Checked = visible;
			editToolbar.Visible = visible;
		}

		private void emailFTPToolbarMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "emailFTPToolbarMenuItem_Click", "MailToolBar表示切替処理開始");
			bool visible = wkaDataField.ViewEvent.ToolBarEMailFTP;
			emailFTPMenuItem.Checked = visible;
			MailToolbar.Visible = visible;
		}

		private void voiceToolbarMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "voiceToolbarMenuItem_Click", "voiceToolBar表示切替処理開始");
			bool visible = wkaDataField.ViewEvent.ToolBarVoiceRecognition;
			voiceMenuItem.Checked = visible;
			VoiceToolbar.Visible = visible;
		}

		private void toolBarCustomizeMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "toolBarCustomizeMenuItem_Click", "ToolBarCustomize処理開始");
			// All four toolbar info reads run before ToolBarCustomize, in the order edit,
			// standard, mail, voice.
			ReadEditToolbarInfo();
			ReadStandardToolbarInfo();
			ReadMailToolbarInfo();
			ReadVoiceToolbarInfo();
			wkaDataField.ViewEvent.ToolBarCustomize();
			DisplayDeviceWizard();
		}

		private void statusBarMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "statusBarMenuItem_Click", "StatusBar表示切替処理開始");
			// The handler's StatusBar value drives both the check mark and the status bar's
			// visibility before the work area is resized.
			bool visible = wkaDataField.ViewEvent.StatusBar;
			statusBarMenuItem.Checked = visible;
			dmStatusbar.Visible = visible;

			// The resize is relative, not absolute: showing the bar takes its height off the work
			// area, and hiding it gives the height back. For example, a work area 500 high with a
			// 22 high status bar becomes 478 when the bar is shown and returns to 500 when it is
			// hidden. This relies on each call actually flipping visibility.
			Size swa1, ssb;

			swa1 = wkaDataField.Size;
			ssb = dmStatusbar.Size;
			if (dmStatusbar.Visible == true)
			{
				wkaDataField.Size = new Size(swa1.Width, swa1.Height - ssb.Height);
			}
			else
			{
				wkaDataField.Size = new Size(swa1.Width, swa1.Height + ssb.Height);
			}
		}

		private void playbackControlBarMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "playbackControlBarMenuItem_Click", "PlaybackControl表示切替処理開始");
			// The playback panel sits above the work area, so showing it moves the work area down
			// as well as shortening it.
			playbackControlPanel.Visible = wkaDataField.ViewEvent.PlaybackControlBar;

			Size swa1, spa;

			swa1 = wkaDataField.Size;
			spa = playbackControlPanel.Size;
			// Example: with a 40 high panel and a work area at (0,0) that is 500 high, showing the
			// panel puts the work area at (0,40) with a height of 460. Hiding it restores (0,0)
			// with a height of 500. Like the status bar, the height change is relative to the
			// current size.
			if (playbackControlPanel.Visible == true)
			{
				wkaDataField.Location = new System.Drawing.Point(0, spa.Height);
				wkaDataField.Size = new Size(swa1.Width, swa1.Height - spa.Height);
			}
			else
			{
				wkaDataField.Location = new System.Drawing.Point(0, 0);
				wkaDataField.Size = new Size(swa1.Width, swa1.Height + spa.Height);
			}
		}

		private void gridlinesMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "gridlinesMenuItem_Click", "gridlines表示切替処理開始");
			ContentsListPane contentsList = wkaDataField.ContentsListsGridlines;
			InformationPane informationList = wkaDataField.InformationGridlines;

			// One flag from the view handler is applied to the check mark, the contents list and
			// the information list, so both grids always share the same gridline setting.
			bool gridlineflag = wkaDataField.ViewEvent.Gridlines;

			gridlinesMenuItem.Checked = gridlineflag;
			contentsList.GridLines = gridlineflag;
			informationList.GridLines = gridlineflag;
		}

		private void columnstToDisplayMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "columnstToDisplayMenuItem_Click", "columnsCustomize処理開始");
			// The column chooser runs through the view handler, and DisplayDeviceWizard follows
			// it, as it does after copy, move and toolbar customization.
			wkaDataField.ViewEvent.ColumnsToDisplay();
			DisplayDeviceWizard();
		}

		private void fontSizeMenuItem_Click(object sender, System.EventArgs e)
		{
			MethodBase bm = MethodInfo.GetCurrentMethod();
			Log.Output(Log.LogType.METHOD, bm, "font size選択");

			// Only a ToolStripMenuItem sender is handled. Any other sender returns before any
			// check mark or font size changes.
			ToolStripMenuItem menuItems = sender as ToolStripMenuItem;
			if (menuItems == null)
			{
				return;
			}

			// The ten size items act as a radio group: the clicked item is checked and the other
			// nine are cleared.
			ToolStripMenuItem[] targetMenuItems = new ToolStripMenuItem[] { this.fontSize20MenuItem, this.fontSize18MenuItem, this.fontSize16MenuItem, this.fontSize14MenuItem, this.fontSize12MenuItem, this.fontSize11MenuItem, this.fontSize10MenuItem, this.fontSize9MenuItem, this.fontSize8MenuItem, this.fontSize7MenuItem };
			foreach (ToolStripMenuItem menu in targetMenuItems)
			{
				// Tag is compared as an object, so this is a reference comparison. The clicked
				// item always matches its own Tag, even where two boxed values would be equal but
				// separate objects.
				if (menu.Tag == menuItems.Tag)
				{
					menu.CheckState = System.Windows.Forms.CheckState.Checked;
				}
				else
				{
					menu.CheckState = System.Windows.Forms.CheckState.Unchecked;
				}
			}

			// The cast unboxes Tag, so every size item's Tag must hold a boxed float or the cast
			// throws. The view is refreshed only after the new size is set.
			wkaDataField.ViewEvent.SetFontSize((float)menuItems.Tag);
			wkaDataField.ViewEvent.GuiRefresh();
		}

		private void filterOnOffMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "filterOnOffMenuItem_Click", "filterOnOff切り替え処理開始");
			// The handler's FilterOnOff value becomes the stored option: true stores 1 and false
			// stores 0. Tool items are then updated, and the content list's own filter button
			// handler runs last with this window as the sender.
			if (wkaDataField.ViewEvent.FilterOnOff)
			{
				OptionOtherData.uiFilter = 1u;
			}
			else
			{
				OptionOtherData.uiFilter = 0u;
			}
			ToolItem_Enable();
			wkaDataField.FileEvent.ContentList.filterOnOffButton_Click(this, new System.EventArgs());
		}

		private void inlineEditMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "inlineEditMenuItem_Click", "InlineEditOn/Off切り替え処理開始");
			// Inline edit is stored on the content list as 1 for on and 0 for off, taken from the
			// view handler's InlineEdit value. Tool items are then refreshed.
			if (wkaDataField.ViewEvent.InlineEdit)
			{
				wkaDataField.ViewEvent.ContentList.InlineEditEnable = 1u;
			}
			else
			{
				wkaDataField.ViewEvent.ContentList.InlineEditEnable = 0u;
			}
			ToolItem_Enable();
		}

		/// <summary>
		/// Raised from the work area rather than the menu. It flips the stored inline edit value
		/// between 0 and 1 directly, without asking the view handler. Any other stored value is
		/// left unchanged, but ToolItem_Enable still runs.
		/// </summary>
		private void ContentsInline_Click(object sender, System.EventArgs e)
		{
			if (wkaDataField.ViewEvent.ContentList.InlineEditEnable == 0u)
			{
				Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "ContentsInline_Click", "WorkAreaから発生したInlineEditOn切り替え処理開始");
				wkaDataField.ViewEvent.ContentList.InlineEditEnable = 1u;
			}
			else if (wkaDataField.ViewEvent.ContentList.InlineEditEnable == 1u)
			{
				Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "ContentsInline_Click", "WorkAreaから発生したInlineEditOff切り替え処理開始");
				wkaDataField.ViewEvent.ContentList.InlineEditEnable = 0u;
			}
			ToolItem_Enable();
		}

		/// <summary>
		/// Raised from the work area. It flips the stored filter option between 0 and 1 in the same
		/// way as the inline edit toggle, then runs the same tool item refresh and content list
		/// filter call as the menu version. Its log entries use the menu handler's name.
		/// </summary>
		private void ContentsFilter_Click(object sender, System.EventArgs e)
		{
			if (OptionOtherData.uiFilter == 0u)
			{
				Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "filterOnOffMenuItem_Click", "WorkAreaから発生したfilterOn切り替え処理開始");
				OptionOtherData.uiFilter = 1u;
			}
			else if (OptionOtherData.uiFilter == 1u)
			{
				Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "filterOnOffMenuItem_Click", "WorkAreaから発生したfilterOff切り替え処理開始");
				OptionOtherData.uiFilter = 0u;
			}
			ToolItem_Enable();
			wkaDataField.FileEvent.ContentList.filterOnOffButton_Click(this, new System.EventArgs());
		}

		private void sortByMenuItem_DropDownOpening(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "sortByMenuItem_DropDownOpening", "ソートする再配置する");
			// Both the submenu and CustomToolList are cleared before any early return, so with no
			// folder selected, or no matching list, the submenu opens empty rather than showing
			// stale columns.
			sortByMenuItem.DropDownItems.Clear();
			this.CustomToolList.Clear();

			// 現在選択しているフォルダを取得
			FolderReference folder = wkaDataField.ViewEvent.dictationTreeView.SelectedFolder;
			if (folder == null)
			{
				Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "sortByMenuItem_DropDownOpening", "選択しているフォルダがない。リターン");
				return;
			}

			// 一致するリストを取得
			Hashtable listVal = UtilDataManager.GetInstance().GetListViewItems(folder.FolderType);
			if (listVal == null)
			{
				Log.Output(Log.LogType.ERROR, "DictationModule.MainWindow", "sortByMenuItem_DropDownOpening", "フォルダに対して一致するリストがない。リターン");
				return;
			}

			// visibleTable is indexed by the column index i, up to ColumnKeyLength, so it must
			// hold at least that many entries for this folder type.
			DSSDataGridView.VisibleType[] visibleTable = DSSDataGridView.GetVisibleTable(folder.FolderType);

			// A column becomes a sort entry only when it is not hidden for this folder type and a
			// matching list item exists for its key.
			for (int i = 0; i < GeneralDataGridView.ColumnKeyLength; i++)
			{
				if (visibleTable[i] != DSSDataGridView.VisibleType.FALSE)
				{
					string columnName = DSSDataGridView.GetColumnName(DSSDataGridView.GetResourceID(i));
					string columnKey = DSSDataGridView.GetColumnKey(i);
					UsrWcMainWindowListItem matchListItem = GeneralDataGridView.GetMatchListItem(listVal, columnKey);
					if (matchListItem != null)
					{
						if (i == 0)
						{
							// Column 0 is offered only for network folders and the listed box and
							// cabinet folder types. The empty branch keeps it, and every other
							// folder type skips it.
							if (folder.IsNetworkFolder ||
								folder.FolderType == FolderType.X_POOLBOX ||
								folder.FolderType == FolderType.X_MAILBOX ||
								folder.FolderType == FolderType.X_CABINET ||
								folder.FolderType == FolderType.S_POOLBOX ||
								folder.FolderType == FolderType.S_MAILBOX ||
								folder.FolderType == FolderType.S_CABINET ||
								folder.FolderType == FolderType.M_POOLBOX ||
								folder.FolderType == FolderType.M_MAILBOX ||
								folder.FolderType == FolderType.M_CABINET ||
								folder.FolderType == FolderType.XL_POOLBOX)
							{
							}
							else
							{
								continue;
							}
						}
						else
						{
							// Columns other than 0 are skipped when their list item is disabled,
							// meaning uiEnabled is 0.
							if (matchListItem.uiEnabled == 0u)
							{
								continue;
							}
						}

						// A new item is built on each opening, carrying the column type (the loop
						// index), its key and its display order from uiOrder. The old items were
						// removed by the Clear above, so each opening wires only the new items to
						// the click handler.
						CustomToolStlipMenuItem customToolStripItem = new CustomToolStlipMenuItem();
						customToolStripItem.Text = columnName;
						customToolStripItem.ColumnType = (GeneralDataGridView.ColumnType)i;
						customToolStripItem.Click += new System.EventHandler(sortByDropDownItem_Click);
						customToolStripItem.Order = (int)matchListItem.uiOrder;
						customToolStripItem.ColumnKey = columnKey;
						this.CustomToolList.Add(customToolStripItem);
					}
				}
			}

			ColumnOrderSort comp = new ColumnOrderSort();
			// The entries are ordered by ColumnOrderSort before being added, so the submenu order
			// comes from the comparer and not from the column index.
			CustomToolList.Sort(comp);

			UsrWcMainWindowListView mwlr = UtilDataManager.GetInstance().GetUsrMainWindowListViews(folder.FolderType);
			for (int cnt = 0; cnt < CustomToolList.Count; cnt++)
			{
				sortByMenuItem.DropDownItems.Add(CustomToolList[cnt]);
				// The just-added item is read back by the same index cnt. This lines up only
				// because DropDownItems was cleared at the start.
				CustomToolStlipMenuItem item = (((ToolStripItem)sortByMenuItem.DropDownItems[cnt]) as CustomToolStlipMenuItem);
				// The entry whose key equals the stored sort target is checked. For example, if
				// strSortInfoTarget holds the key of the entry added at index 2, only that entry
				// gets a check mark.
				if ((item != null) && item.ColumnKey == mwlr.strSortInfoTarget)
				{
					item.Checked = true;
				}
			}
		}

		private void sortByDropDownItem_Click(object sender, System.EventArgs e)
		{
			MethodBase bm = MethodInfo.GetCurrentMethod();
			Log.Output(Log.LogType.METHOD, bm, "ソート処理実行");

			// The selected folder is looked up again at click time instead of being stored on the
			// item, so the sort applies to whatever folder is selected now.
			FolderReference folder = wkaDataField.ViewEvent.dictationTreeView.SelectedFolder;
			if (folder == null)
			{
				Log.Output(Log.LogType.METHOD, bm, "選択しているフォルダがない。リターン");
				return;
			}

			UsrWcMainWindowListView mwlr =
				UtilDataManager.GetInstance().GetUsrMainWindowListViews(folder.FolderType);
			// The sender must be a CustomToolStlipMenuItem or the cast throws. Its key is written
			// to the folder type's list view settings, which makes the next Sort By opening check
			// this entry.
			mwlr.strSortInfoTarget = ((CustomToolStlipMenuItem)sender).ColumnKey;

			// The sort itself uses the item's column type together with the folder type.
			wkaDataField.ViewEvent.ContentList.Sort(((CustomToolStlipMenuItem)sender).ColumnType, folder.FolderType);
		}

		private void refreshMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "refreshMenuItem", "リフレッシュ処理実行");
			wkaDataField.ViewEvent.Refresh();
		}

		/// <summary>
		/// Like the View menu, the Play menu recomputes each item's enabled state from the play
		/// handler's check methods every time it opens. Note that noiseOffMenuItem is gated by
		/// NoiseUpCheck, noiseOneMenuItem by NoiseDownCheck, and the level two and three items are
		/// not gated here.
		/// </summary>
		private void playMenuItem_DropDownOpened(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "playMenuItem_DropDownOpened", "PlayMenu有効無効チェック");
			playStopMenuItem.Enabled = wkaDataField.PlayEvent.PlayStopCheck();
			fastForwardMenuItem.Enabled = wkaDataField.PlayEvent.FastForwardCheck();
			rewindMenuItem.Enabled = wkaDataField.PlayEvent.RewindCheck();
			nextIndexMarkMenuItem.Enabled = wkaDataField.PlayEvent.NextIndexMarkCheck();
			previousIndexMarkMenuItem.Enabled = wkaDataField.PlayEvent.PreviousIndexMarkCheck();
			volumedownMenuItem.Enabled = wkaDataField.PlayEvent.VolumeDownCheck();
			volumeupMenuItem.Enabled = wkaDataField.PlayEvent.VolumeUpCheck();
			speedupMenuItem.Enabled = wkaDataField.PlayEvent.SpeedUpCheck();
			speeddownMenuItem.Enabled = wkaDataField.PlayEvent.SpeedDownCheck();
			toneupMenuItem.Enabled = wkaDataField.PlayEvent.ToneUpCheck();
			tonedownMenuItem.Enabled = wkaDataField.PlayEvent.ToneDownCheck();
			noiseOffMenuItem.Enabled = wkaDataField.PlayEvent.NoiseUpCheck();
			noiseOneMenuItem.Enabled = wkaDataField.PlayEvent.NoiseDownCheck();
			insertIndexMarkMenuItem.Enabled = wkaDataField.PlayEvent.InsertIndexMarkCheck();
			deleteIndexMarkMenuItem.Enabled = wkaDataField.PlayEvent.DeleteIndexMarkCheck();
			viewAllIndexMarkMenuItem.Enabled = wkaDataField.PlayEvent.ViewAllIndexMarkCheck();
			nextVerbalCommentMenuItem.Enabled = wkaDataField.PlayEvent.NextVerbalCommentCheck();
			previousVerbalCommentMenuItem.Enabled = wkaDataField.PlayEvent.PreviousVerbalCommentCheck();
			dictationInstructionCommentModeMenuItem.Enabled = wkaDataField.PlayEvent.DictationInstructionCheck();
			introScanMenuItem.Enabled = wkaDataField.PlayEvent.IntroScanCheck();

			// All four noise items are cleared first so exactly one ends up checked.
			noiseOffMenuItem.Checked = false;
			noiseOneMenuItem.Checked = false;
			noiseTwoMenuItem.Checked = false;
			noiseThreeMenuItem.Checked = false;
			
			// NoiseValue 1, 2 or 3 checks the matching level item, and any other value, including
			// 0, checks the off item. For example, a value of 2 leaves only noiseTwoMenuItem
			// checked.
			if (wkaDataField.PlayEvent.PlayButtonEventOperation.ButtonInterface.NoiseValue == 1)
			{
				noiseOneMenuItem.Checked = true;
			}
			else if (wkaDataField.PlayEvent.PlayButtonEventOperation.ButtonInterface.NoiseValue == 2)
			{
				noiseTwoMenuItem.Checked = true;
			}
			else if (wkaDataField.PlayEvent.PlayButtonEventOperation.ButtonInterface.NoiseValue == 3)
			{
				noiseThreeMenuItem.Checked = true;
			}
			else
			{
				noiseOffMenuItem.Checked = true;
			}
		}

		/// <summary>
		/// The Play menu command handlers below each log and forward to the matching PlayEvent
		/// method. Of these, only insert, delete and view all index marks then refresh the index
		/// buttons.
		/// </summary>
		private void playStopMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "playStopMenuItem_Click", "PlayStop処理開始");
			wkaDataField.PlayEvent.PlayStop();
		}

		private void fastForwardMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "fastForwardMenuItem_Click", "早送り処理開始");
			wkaDataField.PlayEvent.FastForward();
		}

		private void rewindMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "rewindMenuItem_Click", "巻き戻し処理開始");
			wkaDataField.PlayEvent.Rewind();
		}

		private void nextIndexMarkMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "nextIndexMarkMenuItem_Click", "NextIndexMark処理開始");
			wkaDataField.PlayEvent.NextIndexMark();
		}

		private void previousIndexMarkMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "previousIndexMarkMenuItem_Click", "PreviousIndexMark処理開始");
			wkaDataField.PlayEvent.PreviousIndexMark();
		}

		/// <summary>
		/// Sets the insert, delete and view all index buttons from the play handler's current
		/// answers. A single local variable is reused for all three checks, and its log entries are
		/// tagged PlaybackControlWindow.
		/// </summary>
		private void SetIndexButtonStatus()
		{
			// インデックス挿入可能であれば挿入ボタンを有効化する
			bool canIndexMarkInsert = wkaDataField.PlayEvent.PlayButtonEventOperation.IsExecuteAddIndexMark();
			if (canIndexMarkInsert)
			{
				Log.Output(Log.LogType.METHOD, "PlaybackControlWindow", "SetIndexButtonStatus", "インデックスマークの追加が可能です。");
				InsertIndexButton.Enabled = true;
			}
			else
			{
				Log.Output(Log.LogType.METHOD, "PlaybackControlWindow", "SetIndexButtonStatus", "インデックスマークの追加が不可能です。");
				InsertIndexButton.Enabled = false;
			}

			// インデックス削除可能であれば削除ボタンを有効化する
			canIndexMarkInsert = wkaDataField.PlayEvent.PlayButtonEventOperation.IsExecuteRemoveIndexMark();
			if (canIndexMarkInsert)
			{
				Log.Output(Log.LogType.METHOD, "PlaybackControlWindow", "SetIndexButtonStatus", "インデックスマークの削除が可能です。");
				DeleteIndexButton.Enabled = true;
			}
			else
			{
				Log.Output(Log.LogType.METHOD, "PlaybackControlWindow", "SetIndexButtonStatus", "インデックスマークの削除が不可能です。");
				DeleteIndexButton.Enabled = false;
			}
            
			// インデックス表示 
			canIndexMarkInsert = wkaDataField.PlayEvent.ViewAllIndexMarkCheck();
            // The view all button is written only when its state differs, whereas the insert and
            // delete buttons are always assigned.
            if (ViewAllIndexButton.Enabled != canIndexMarkInsert)
            {
                ViewAllIndexButton.Enabled = canIndexMarkInsert;
            }
		}

		private void insertIndexMarkMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "insertIndexMarkMenuItem_Click", "InsertIndexMark処理開始");
			// Index buttons are refreshed after the insert, so they reflect the marks as they
			// stand once the new mark has been added.
			wkaDataField.PlayEvent.InsertIndexMark();
			SetIndexButtonStatus();
		}

		private void deleteIndexMarkMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "deleteIndexMarkMenuItem_Click", "deleteIndexMark処理開始");
			// The delete command likewise refreshes the index buttons after removing the mark.
			wkaDataField.PlayEvent.DeleteIndexMark();
			SetIndexButtonStatus();
		}

		private void nextVerbalCommentMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "nextVerbalCommentMenuItem", "nextVerbalComment処理開始");
			wkaDataField.PlayEvent.NextVerbalComment();
		}

		private void previousVerbalCommentMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "previousVerbalCommentMenuItem", "previousVerbalComment処理開始");
			wkaDataField.PlayEvent.PreviousVerbalComment();
		}

		private void introScanMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "introScanMenuItem", "introScan処理開始");
			wkaDataField.PlayEvent.IntroScan();
		}

		private void viewAllIndexMarkMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "viewAllIndexMarkMenuItem_Click", "viewAllIndexmark処理開始");
			wkaDataField.PlayEvent.ViewAllIndexMark();
			// Viewing all index marks also refreshes the index buttons once the view command
			// returns.
			SetIndexButtonStatus();
		}

		private void dictationInstructionCommentModeMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "nextVerbalCommentMenuItem", "nextVerbalComment処理開始");
			wkaDataField.PlayEvent.DictationInstructionCommentMode();
		}

		/// <summary>
		/// The volume, speed and tone items are enabled or disabled by playMenuItem_DropDownOpened,
		/// using the matching check methods each time the Play menu opens. These handlers only
		/// forward the command.
		/// </summary>
		private void volumeupMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "volumeupMenuItem_Click", "volumeup処理開始");
			wkaDataField.PlayEvent.VolumeUp();
		}

		private void volumedownMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "volumeDownMenuItem", "volumeDown処理開始");
			wkaDataField.PlayEvent.VolumeDown();
		}

		private void speedupMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "speedupMenuItem_Click", "Speedup処理開始");
			wkaDataField.PlayEvent.SpeedUp();
		}

		private void speeddownMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "speedDownMenuItem_click", "speedDown処理開始");
			wkaDataField.PlayEvent.SpeedDown();
		}

		private void toneupMenuItem_Click(object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.METHOD, "DictationModule.MainWindow", "toneupMenuItem_Click", "ToneUp処理開始");
			wkaDataField.PlayEvent.ToneUp();
		}
	}
}
