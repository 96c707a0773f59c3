/*
 * Moves the main window's layout settings between the option store and the form. Init applies
 * saved window bounds, bar and pane visibility, font-size check marks and toolbar positions.
 * RestoreOptionManagerData reapplies saved options, sets menu permissions and attaches the grid
 * handlers on the data field. Terminate writes the current layout back into the same option
 * object. Window position is stored as an offset from the visible screen area, so Init and
 * Terminate must convert in opposite directions. A per-user registry key is also filled with each
 * known device's launch button at startup, and a VRManager cleanup event sets a flag for shutdown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using Microsoft.Win32;

using DSS.GUIControlLib;
using DSS.UtilityLib;
using DSS.FileOperationLib;
using DSS.GUIResourceLib;

namespace DSS.App.DictationModule
{
    /// <summary>
    /// メインフォームクラス。
    /// </summary>
    public partial class MainWindow : Form
    {
        //***********************************************************
        /// <summary>
        /// OptionManagement.dllに記述されているデータをRestoreするためのメソッド。
        /// </summary>
        /// <remarks>
        /// 基本的にはサイズ、位置、各表示領域の表示フラグなどの情報のRestoreが記述されます。
        /// </remarks>
        //***********************************************************
        #region OptionManagerの情報をRestore
        private void RestoreOptionManagerData()
        {
            // The main-window options come from the shared UtilDataManager instance. When they are
            // null, the whole block for bounds, bars and font check marks is skipped and the form
            // keeps its current state.
            OptionManagement.UsrWcMainWindow option = null;		// メインウィンドウのUsr
            option = UtilDataManager.GetInstance().UserMainWindow;

            // The other-settings object is read separately. When it is null, only the gridline
            // step below is skipped and everything else still runs.
            OptionManagement.UsrOtherSettings otherOption = null;		// その他設定のUsr
            otherOption = UtilDataManager.GetInstance().UserOtherSettings;

            // 位置とサイズの取得
            // UsrWcMainWindowのサイズ、位置情報から既定の値へ変更
            if (option != null)
            {
                // The stored position and size go straight onto the form here. Unlike Init, no
                // visible-area origin is added and no on-screen adjustment is made.
                this.Location = new Point((int) option.uiPositionX, (int) option.uiPositionY);
                this.Size = new Size((int) option.uiSizeWidth, (int) option.uiSizeHeight);

                //StatusBar表示状態の設定
                if (option.uiStatusBar == (uint) 0)
                {
                    // The menu check and the bar's visibility are set together. Here any nonzero
                    // value counts as shown, while Init acts only on 0 and 1.
                    this.statusBarMenuItem.Checked = false;
                    this.dmStatusbar.Visible = false;
                }
                else
                {
                    this.statusBarMenuItem.Checked = true;
                    this.dmStatusbar.Visible = true;
                }

                //PlaybackControlBar表示状態の設定
                if (option.uiPlaybackControlBar == (uint)0)
                {
                    // Only the panel's visibility changes here. The menu check and the data
                    // field's size and location, which Init adjusts for a hidden panel, are left
                    // as they are.
                    this.playbackControlPanel.Visible = false;
                }
                else
                {
                    this.playbackControlPanel.Visible = true;
                }

                // フォントの大きさチェック初期設定
                this.fontSize20MenuItem.CheckState = CheckState.Unchecked;
                // All ten size items are cleared first, so at most one ends up checked after the
                // comparisons below.
                this.fontSize18MenuItem.CheckState = CheckState.Unchecked;
                this.fontSize16MenuItem.CheckState = CheckState.Unchecked;
                this.fontSize14MenuItem.CheckState = CheckState.Unchecked;
                this.fontSize12MenuItem.CheckState = CheckState.Unchecked;
                this.fontSize11MenuItem.CheckState = CheckState.Unchecked;
                this.fontSize10MenuItem.CheckState = CheckState.Unchecked;
                this.fontSize9MenuItem.CheckState = CheckState.Unchecked;
                this.fontSize8MenuItem.CheckState = CheckState.Unchecked;
                this.fontSize7MenuItem.CheckState = CheckState.Unchecked;

                //fontSizeに基づくfontSizeMenuのチェック状態を変更(チェック入り/チェック解除）
                float fFontSize = option.flFontSize;

                // The comparisons are exact float matches against whole sizes from 7 to 20. A
                // stored size outside the list, such as 13 or 15, matches no branch and leaves
                // every size item unchecked.
                if (fFontSize == (float)20.00)			// fontSize大(20.pxに変更)
                {
                    this.fontSize20MenuItem.CheckState = CheckState.Checked;
                }
                else if (fFontSize == (float)18.00)		// fontSize特大(18.pxに変更)
                {
                    this.fontSize18MenuItem.CheckState = CheckState.Checked;
                }
                else if (fFontSize == (float)16.00)		// fontSizeかなり大(16.pxに変更)
                {
                    this.fontSize16MenuItem.CheckState = CheckState.Checked;
                }
                else if (fFontSize == (float)14.00)		// fontSizeやや大(14.pxに変更)
                {
                    this.fontSize14MenuItem.CheckState = CheckState.Checked;
                }
                else if (fFontSize == (float)12.00)		// fontSize標準(12.pxで変更前状態)
                {
                    this.fontSize12MenuItem.CheckState = CheckState.Checked;
                }
                else if (fFontSize == (float)11.00)		// fontSizeやや小(11.pxに変更)
                {
                    this.fontSize11MenuItem.CheckState = CheckState.Checked;
                }
                else if (fFontSize == (float)10.00)		// fontSize小(10.pxに変更)
                {
                    this.fontSize10MenuItem.CheckState = CheckState.Checked;
                }
                else if (fFontSize == (float)9.00)		// fontSizeかなり小(9.pxに変更)
                {
                    this.fontSize9MenuItem.CheckState = CheckState.Checked;
                }
                else if (fFontSize == (float)8.00)		// fontSizeとても小(8.pxに変更)
                {
                    this.fontSize8MenuItem.CheckState = CheckState.Checked;
                }
                else if (fFontSize == (float)7.00)		// fontSize特小(7.pxに変更)
                {
                    this.fontSize7MenuItem.CheckState = CheckState.Checked;
                }
            }

            if (otherOption != null) { 

                // Gridlines are applied to the list and the menu check together, so the two stay
                // in step.
                if (otherOption.uiGridlines == (uint)0)
                {  
                    wkaDataField.ContentsListsGridlines.GridLines = false;
                    gridlinesMenuItem.Checked = false;
                }
                else
                {
                    wkaDataField.ContentsListsGridlines.GridLines = true;
                    gridlinesMenuItem.Checked = true;
                }
            }

            //管理者がオプション無効化しているか確認
            bool isMgrActivate = CommonMethods.IsOptionDisable();//管理者状態かどうか
            // The menu permission object is returned through an out parameter from the option
            // manager, reached by casting optionManager to its IOptionManager interface.
            OptionManagement.CfgMnPermission permission = null;	// アプリケーションメニューパーミッション
            ((OptionManagement.IOptionManager)this.optionManager).GetCfgMnPermission(out permission);
            // メニューのパーミッションによりMenuItemのEnable状態を変更
            if (permission.uiPermissionEnabled == 0 || isMgrActivate )	// false
            {
                // Device settings are turned off when the permission flag is 0 or when
                // CommonMethods.IsOptionDisable reports that options are disabled. For example, a
                // permission flag of 1 with options disabled still turns them off. The menu item
                // and the device tree are always changed together.
                this.deviceSettingsMenuItem.Enabled = false;
                wkaDataField.DeviceTreeObj.DeviceSettingsEnable = false;
            }
            else
            {
                this.deviceSettingsMenuItem.Enabled = true;
                wkaDataField.DeviceTreeObj.DeviceSettingsEnable = true;
            }

            // The data field restores its own options before the grid event handlers are attached.
            wkaDataField.RestoreOptionManagerData();
            // The handlers are assigned with =, not added with +=, after the data field has
            // restored its own options.
            wkaDataField.CellClickEvent = new DataGridViewCellEventHandler(this.MainWindow_CellClick);
            wkaDataField.SelectionChangedEvent = new EventHandler(this.MainWindow_SelectionChanged);

            // The trace entry is written only after every step above has run. An exception earlier
            // would end the method before this line.
            Log.Output(Log.LogType.Trace, "DictationModule.MainWindow", "RestoreOptionManagerData", "OptionManager情報の読み出し終了");
        }
        #endregion

        #region 表示状態の初期化

        #region DSSTreeViewイベント処理

        //***********************************************************
        /// <summary>
        /// DSSTreeViewの選択変更時の処理
        /// </summary>
        /// <param name="sender">DSSTreeView</param>
        /// <param name="e">イベントデータ</param>
        //***********************************************************
        private void DSSTreeView_AfterSelect(System.Object sender, TreeViewEventArgs e)
        {
            // フォルダパス アプリケーション名
            var virtSelectItmPathStr = wkaDataField.GetVirtualSelectedItmPath();
            // The title gets a path suffix only when a virtual path is selected. Otherwise the
            // current title is left as it is.
            if (!string.IsNullOrEmpty(virtSelectItmPathStr))
            {
                // The title is built as the base title, " - ", and the virtual path. For example,
                // base "App" and path "Inbox" give "App - Inbox".
                StringBuilder titleStrBld = new StringBuilder();
                titleStrBld.Append(this.GetTitleBaseString());
                titleStrBld.Append(" - ");
                titleStrBld.Append(virtSelectItmPathStr);

                string windowTitle = titleStrBld.ToString();
                this.SetWindowTitle(windowTitle);
            }

            //表示中のDataGridViewをステータスバーに反映する
            GeneralDataGridView currentDataGridView = wkaDataField.GetCurrentView();
            // With no grid shown, the status bar keeps its previous contents.
            if (currentDataGridView == null)
            {
                return;
            }
            // The status bar takes its default text from whichever grid the data field reports as
            // current. Switching folders therefore updates the counts shown.
            this.dmStatusbar.SetDefaultStatus(currentDataGridView);

            // this.Text is logged after the possible title change, so the entry shows the title as
            // it now stands.
            Log.Output(Log.LogType.Trace, "DictationModule.MainWindow", "DSSTreeView_AfterSelect", "ツリービューの選択変更。Path({0})", this.Text.ToString());
        }
        #endregion

        #region wkaDataFieldイベント処理

        //***********************************************************
        /// <summary>
        /// wkaDataField上でのステータスバー変更判定
        /// </summary>
        /// <param name="sender">wkaDataField</param>
        /// <param name="e">イベントデータ</param>
        //***********************************************************
        private void wkaDataField_StatusBarChange(System.Object sender, DSS.FileOperationLib.ItemStatusChangedEventArgs e)
        {
            //表示中のDataGridViewをステータスバーに反映する
                GeneralDataGridView currentDataGridView = wkaDataField.GetCurrentView();
                // With no grid shown, the status bar keeps its previous contents.
                if (currentDataGridView == null)
                {
                    return;
                }
                // The event argument is not read. The status is always recomputed from the current
                // grid, the same way as after a tree selection.
                this.dmStatusbar.SetDefaultStatus(currentDataGridView);
        }
        #endregion

        //***********************************************************
        /// <summary>
        /// メインウィンドウの初期表示設定メソッド。
        /// </summary>
        /// <remarks>
        /// オプション情報からウィンドウの位置、サイズ、各表示領域、ツールバーの状態を設定する。
        /// </remarks>
        //***********************************************************
        private void Init ()
        {
            // The method info is used only to supply the class and method names in the toolbar
            // trace entries below.
            MethodBase mb = MethodBase.GetCurrentMethod();

            // Without both option objects nothing is applied, and the designer layout stays in
            // place.
            if ( (this.optionMainData == null) || ( this.OptionOtherData == null ) )
            {
                // Both this.optionMainData and this.OptionOtherData must be set before Init is
                // called, or the early return leaves the whole layout unchanged.
                Log.Output(Log.LogType.Trace, "DictationModule.MainWindow", "Init", "UsrWcMainWindowオブジェクトがNULL。リターン");
                return;
            }

            // 指定されたビューサイズ、座標が画面内表示可能領域に入っていない場合、画面内表示可能領域に強制移動する。
            Rectangle visibleShowRectangle = Rectangle.Empty;
            // ScreenInformation fills the rectangle through the ref parameter. Its origin is the
            // reference point for the stored window offset.
            ScreenInformation.GetVisibleShowRectangle(ref visibleShowRectangle);

            // The stored position is an offset from the visible area's origin, which matches how
            // Terminate writes it.
            Point specifiedLocation = new Point((int)(visibleShowRectangle.Left + this.optionMainData.uiPositionX),
                                                (int)(visibleShowRectangle.Top + this.optionMainData.uiPositionY));
            // The size is taken as stored. Only the position is offset by the visible area.
            Size specifiedSize = new Size((int)this.optionMainData.uiSizeWidth, (int)this.optionMainData.uiSizeHeight);

            // These start empty and are filled by AjustVisibleShowPosition through its ref
            // parameters.
            Point adjustedLocation = Point.Empty;
            Size adjustedSize = Size.Empty;

            // The saved bounds may lie off every current screen, for example after a monitor is
            // removed, so they are adjusted into the visible area before use.
            ScreenInformation.AjustVisibleShowPosition(specifiedLocation, specifiedSize, ref adjustedLocation, ref adjustedSize);

            // Manual start position is required, or the form ignores the Location set below.
            this.StartPosition = FormStartPosition.Manual;

            // The adjusted location and size, not the stored values, are what the form and the
            // normal-bounds fields receive.
            this.Location = adjustedLocation;
            // The normal bounds are kept separately so Terminate can save them even if the window
            // is minimized at exit.
            this.windowNormalLocation = adjustedLocation;
            
            this.Size = adjustedSize;
            this.windowNormalSize = adjustedSize;

            // PlaybackControlのボタン状態情報を取得する
            OptionManagement.UsrWcPlaybackControlWindow playbackControlCfg = UtilDataManager.GetInstance().UsrPlaybackControlWindow;

            //StatusBar表示状態の設定
            if (this.optionMainData.uiStatusBar == (uint) 0)
            {
                this.dmStatusbar.Visible = false;
                this.statusBarMenuItem.Checked = false;

                // With the status bar hidden, the data field is grown by the bar's height to fill
                // the freed space.
                Size StatusBarSize = dmStatusbar.Size;
                Size NaviTreeSize = wkaDataField.Size;
                wkaDataField.Size = new Size(NaviTreeSize.Width, NaviTreeSize.Height + StatusBarSize.Height);
            }
            else if (this.optionMainData.uiStatusBar == (uint) 1)
            {
                // A stored value other than 0 or 1 matches neither branch and leaves the bar and
                // its menu check as the designer set them.
                this.dmStatusbar.Visible = true;
                this.statusBarMenuItem.Checked = true;
            }

            //PlaybackControlBar表示状態の設定
            if (this.optionMainData.uiPlaybackControlBar == (uint)0)
            {
                this.playbackControlPanel.Visible = false;
                this.playbackControlBarMenuItem.Checked = false;

                // With the playback bar hidden, the data field moves to the top and absorbs the
                // panel's height.
                Size NaviTreeSize = wkaDataField.Size;
                Size playbackControlSize = this.playbackControlPanel.Size;
                // The data field is moved to the top and grown by the panel's height. For example,
                // a field 500 high with a 40-high panel becomes 540 high at (0, 0).
                wkaDataField.Location = new Point(0, 0);
                wkaDataField.Size = new Size(NaviTreeSize.Width, NaviTreeSize.Height + playbackControlSize.Height);
            }
            else
            {
                this.playbackControlPanel.Visible = true;
                this.playbackControlBarMenuItem.Checked = true;
            }

            // <--------Folder Navigation表示状態の設定------------->
            if ( this.optionMainData.uiFolderNavigationPane == (uint)0 )
            {
                // A stored 0 shows the navigation pane but clears its menu check, so the check
                // mark reads opposite to the pane's visibility. Terminate writes 0 back while the
                // pane is shown.
                wkaDataField.DisplayNavigationPane = true;
                folderNavigationMenuItem.Checked = false;
            }
            else
            {
                wkaDataField.DisplayNavigationPane = false;
                folderNavigationMenuItem.Checked = true;
            }

            // フォントの大きさチェック初期設定
            this.fontSize20MenuItem.CheckState = CheckState.Unchecked;
            this.fontSize18MenuItem.CheckState = CheckState.Unchecked;
            this.fontSize16MenuItem.CheckState = CheckState.Unchecked;
            this.fontSize14MenuItem.CheckState = CheckState.Unchecked;
            this.fontSize12MenuItem.CheckState = CheckState.Unchecked;
            this.fontSize11MenuItem.CheckState = CheckState.Unchecked;
            this.fontSize10MenuItem.CheckState = CheckState.Unchecked;
            this.fontSize9MenuItem.CheckState = CheckState.Unchecked;
            this.fontSize8MenuItem.CheckState = CheckState.Unchecked;
            this.fontSize7MenuItem.CheckState = CheckState.Unchecked;

            //fontSizeに基づくfontSizeSettingMenuのチェック状態を変更(チェック入り/チェック解除）
            float fFontSize = this.optionMainData.flFontSize;
            // These are the same exact float matches as in RestoreOptionManagerData. A size not in
            // the list leaves all ten items unchecked.
            if (fFontSize == (float)20.00)			// fontSize大(20.pxに変更)
            {
                this.fontSize20MenuItem.CheckState = CheckState.Checked;
            }
            else if (fFontSize == (float)18.00)		// fontSize特大(18.pxに変更)
            {
                this.fontSize18MenuItem.CheckState = CheckState.Checked;
            }
            else if (fFontSize == (float)16.00)		// fontSizeかなり大(16.pxに変更)
            {
                this.fontSize16MenuItem.CheckState = CheckState.Checked;
            }
            else if (fFontSize == (float)14.00)		// fontSizeやや大(14.pxに変更)
            {
                this.fontSize14MenuItem.CheckState = CheckState.Checked;
            }
            else if (fFontSize == (float)12.00)		// fontSize標準(12.pxで変更前状態)
            {
                this.fontSize12MenuItem.CheckState = CheckState.Checked;
            }
            else if (fFontSize == (float)11.00)		// fontSizeやや小(11.pxに変更)
            {
                this.fontSize11MenuItem.CheckState = CheckState.Checked;
            }
            else if (fFontSize == (float)10.00)		// fontSize小(10.pxに変更)
            {
                this.fontSize10MenuItem.CheckState = CheckState.Checked;
            }
            else if (fFontSize == (float)9.00)		// fontSizeかなり小(9.pxに変更)
            {
                this.fontSize9MenuItem.CheckState = CheckState.Checked;
            }
            else if (fFontSize == (float)8.00)		// fontSizeとても小(8.pxに変更)
            {
                this.fontSize8MenuItem.CheckState = CheckState.Checked;
            }
            else if (fFontSize == (float)7.00)		// fontSize特小(7.pxに変更)
            {
                this.fontSize7MenuItem.CheckState = CheckState.Checked;
            }

            // <--------Property Pane表示状態の設定------------->
            if (this.optionMainData.uiPropertyPane == 0)
            {
                // The property pane uses the same inverted rule as the navigation pane: 0 shows it
                // and leaves the menu unchecked.
                this.wkaDataField.DisplayPropertyPane = true;
                this.propertyWindowMenuItem.Checked = false;
            }
            else
            {
                this.wkaDataField.DisplayPropertyPane = false;
                this.propertyWindowMenuItem.Checked = true;
            }

            // 各ツールバーの表示／非表示設定
            if (this.optionMainData.clsTbStandard.uiEnabled == (uint) 0)
            {
                // For each toolbar, 0 hides it, any other value shows it, and the menu check
                // always follows visibility.
                this.StandardToolbar.Visible = false;
                this.standardMenuItem.Checked = false;
            }
            else
            {
                this.StandardToolbar.Visible = true;
                this.standardMenuItem.Checked = true;
            }

            if (this.optionMainData.clsTbEdit.uiEnabled == (uint) 0)
            {
                this.editToolbar.Visible = false;
                this.editToolbarMenuItem.Checked = false;
            }
            else
            {
                this.editToolbar.Visible = true;
                this.editToolbarMenuItem.Checked = true;
            }

            if (this.optionMainData.clsTbEmailFtp.uiEnabled == (uint) 0)
            {
                this.MailToolbar.Visible = false;
                this.emailFTPMenuItem.Checked = false;
            }
            else
            {
                this.MailToolbar.Visible = true;
                this.emailFTPMenuItem.Checked = true;
            }

            if (this.optionMainData.clsTbVoice.uiEnabled == (uint) 0)
            {
                this.VoiceToolbar.Visible = false;
                this.voiceMenuItem.Checked = false;
            }
            else
            {
                this.VoiceToolbar.Visible = true;
                this.voiceMenuItem.Checked = true;
            }

            // Only the menu check is set here, and only a stored 1 checks it. The list's actual
            // gridlines are set in RestoreOptionManagerData.
            if (this.OptionOtherData.uiGridlines == (uint) 1)
            {
                this.gridlinesMenuItem.Checked = true;
            }
            else
            {
                this.gridlinesMenuItem.Checked = false;
            }

            // ツールバー領域のアップデートとLayout及びLocationのリセットを防止するための処理
            bool isVisibleStandardToolbar = this.StandardToolbar.Visible;
            bool isVisibleMailToolbar = this.MailToolbar.Visible;
            bool isVisibleEditToolbar = this.editToolbar.Visible;
            bool isVisibleVoiceToolbar = this.VoiceToolbar.Visible;
            bool isVisibleplaybackContlorPanel = this.playbackControlPanel.Visible;

            // ツールバー位置が0のとき、ツールバー位置を再設定
            if (this.optionMainData.clsTbStandard.uiPositionX == 0 && this.optionMainData.clsTbEmailFtp.uiPositionX == 0
                && this.optionMainData.clsTbEdit.uiPositionX == 0 && this.optionMainData.clsTbStandard.uiPositionY == 0
                && this.optionMainData.clsTbEmailFtp.uiPositionY == 0 && this.optionMainData.clsTbEdit.uiPositionY == 0 
                && this.optionMainData.clsTbVoice.uiPositionX == 0 && this.optionMainData.clsTbVoice.uiPositionY == 0)
            {
                // When all eight saved coordinates are zero, the layout is treated as never saved
                // and a default row is built left to right: edit, standard, mail, voice, all at Y
                // 0.
                this.editToolbar.Location = new Point(3, 0);		// editToolbar
                // Each toolbar starts at the right edge of the previous one. For example, an edit
                // toolbar 200 wide at X=3 puts Standard at X=203.
                int edtTbDefaultXPos = this.editToolbar.Location.X + this.editToolbar.Width;	// editToolbarの表示される右端
                this.StandardToolbar.Location = new Point(edtTbDefaultXPos, 0);
                int StdTbDefaultXPos = this.StandardToolbar.Location.X + this.StandardToolbar.Width;	// StandardToolbarの表示される右端
                this.MailToolbar.Location = new Point(StdTbDefaultXPos, 0);
                int MailTbDefaultXPos = this.MailToolbar.Location.X + this.MailToolbar.Width;	// MailToolbarの表示される右端
                this.VoiceToolbar.Location = new Point(MailTbDefaultXPos, 0);

                // Each computed default position is traced so the resulting row can be checked in
                // the log.
                Log.Output(Log.LogType.Trace, mb.DeclaringType.Name, mb.Name, "this.editToolbar.Location=[{0}, {1}]",
                        this.editToolbar.Location.X,
                        this.editToolbar.Location.Y);

                Log.Output(Log.LogType.Trace, mb.DeclaringType.Name, mb.Name, "this.StandardToolbar.Location=[{0}, {1}]",
                        this.StandardToolbar.Location.X,
                        this.StandardToolbar.Location.Y);

                Log.Output(Log.LogType.Trace, mb.DeclaringType.Name, mb.Name, "this.MailToolbar.Location=[{0}, {1}]",
                        this.MailToolbar.Location.X,
                        this.MailToolbar.Location.Y);

                Log.Output(Log.LogType.Trace, mb.DeclaringType.Name, mb.Name, "this.VoiceToolbar.Location=[{0}, {1}]",
                        this.VoiceToolbar.Location.X,
                        this.VoiceToolbar.Location.Y);
            }
            // ツールバー位置を設定
            else
            {
                // Saved positions are cast from uint to int and applied to all four toolbars
                // whether or not they are visible.
                this.StandardToolbar.Location = new Point((int)this.optionMainData.clsTbStandard.uiPositionX, (int)this.optionMainData.clsTbStandard.uiPositionY);
                this.MailToolbar.Location = new Point((int)this.optionMainData.clsTbEmailFtp.uiPositionX, (int)this.optionMainData.clsTbEmailFtp.uiPositionY);
                this.editToolbar.Location = new Point((int)this.optionMainData.clsTbEdit.uiPositionX, (int)this.optionMainData.clsTbEdit.uiPositionY);
                this.VoiceToolbar.Location = new Point((int)this.optionMainData.clsTbVoice.uiPositionX, (int)this.optionMainData.clsTbVoice.uiPositionY);
            }
 
                // ツールバー領域のアップデート及びLayout、LocationをUpdate前へ戻すための処理
                this.toolStripContainer1.TopToolStripPanel.SuspendLayout( );
                // Every control is removed from the top panel and the four toolbars are handed
                // back in this list order to CommonMethods.SetControlToContainer, while layout is
                // suspended.
                this.toolStripContainer1.TopToolStripPanel.Controls.Clear();
                List<Control> controllist = new List<Control>();
                controllist.Add(StandardToolbar);
                controllist.Add(this.editToolbar);
                controllist.Add(this.MailToolbar);
                controllist.Add(this.VoiceToolbar);
                CommonMethods.SetControlToContainer(this.toolStripContainer1.TopToolStripPanel, controllist);

                // ツールバーと位置情報を退避
                Point StandardToolBarLocation = this.StandardToolbar.Location;
                Point MailToolBarLocation = this.MailToolbar.Location;
                Point editToolbarLocation = this.editToolbar.Location;
                Point VoiceToolbarLocation = this.VoiceToolbar.Location;
                Point playbackContlorPnlLocation = this.playbackControlPanel.Location;

                // Layout is resumed without an immediate pass, then PerformLayout runs one pass.
                // This pass may move the toolbars, which is why their locations were saved first.
                this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
                this.toolStripContainer1.TopToolStripPanel.PerformLayout();

                // ツールバーと位置情報を復元する
                if (isVisibleStandardToolbar) this.StandardToolbar.Location = StandardToolBarLocation;
                if (isVisibleMailToolbar) this.MailToolbar.Location = MailToolBarLocation;
                if (isVisibleEditToolbar) this.editToolbar.Location = editToolbarLocation;
                if (isVisibleVoiceToolbar) this.VoiceToolbar.Location = VoiceToolbarLocation;
                if (isVisibleplaybackContlorPanel) this.playbackControlPanel.Location = playbackContlorPnlLocation;
        }
        #endregion

        #region 終了処理

        //***********************************************************
        /// <summary>
        /// 終了処理メソッド。
        /// </summary>
        /// <remarks>
        /// ウィンドウ、ツールバー、各表示領域の情報をオプションマネージャへ書き込む。
        /// </remarks>
        //***********************************************************
        private void Terminate ()
        {
            //********************************************
            //オプションマネージャーへのウィンドウ情報を書き込み
            //********************************************
            Rectangle visibleShowRectangle = Rectangle.Empty;
            // The same visible-area origin that Init adds is fetched here so it can be subtracted
            // from the position.
            ScreenInformation.GetVisibleShowRectangle ( ref visibleShowRectangle );

            int posX = 0;
            int posY = 0;
            // Normal and maximized windows save their current location and size. A minimized
            // window instead saves windowNormalLocation and windowNormalSize, which Init set from
            // the adjusted bounds.
            if (( this.WindowState == FormWindowState.Normal ) || ( this.WindowState == FormWindowState.Maximized )) {
                
                posX = this.Location.X;
                posY = this.Location.Y;
                
                // Width and height are saved as uint, and Init reads them back through int casts.
                this.optionMainData.uiSizeWidth = (uint)this.Width;
                this.optionMainData.uiSizeHeight = (uint)this.Height;
            }
            else {
                posX = this.windowNormalLocation.X;
                posY = this.windowNormalLocation.Y;
                
                this.optionMainData.uiSizeWidth = (uint) this.windowNormalSize.Width;
                this.optionMainData.uiSizeHeight = (uint) this.windowNormalSize.Height;
            }

            // Clamping to the origin keeps the offsets non-negative, so the uint casts below
            // cannot wrap to huge values.
            if ( posX < visibleShowRectangle.Location.X ) posX = visibleShowRectangle.Location.X;
            if ( posY < visibleShowRectangle.Location.Y ) posY = visibleShowRectangle.Location.Y;

            // Positions are stored relative to the origin of the visible area, and Init adds that
            // origin back. For example, with the area at (-1920, 0) and the window at (-1900, 50),
            // the stored value is (20, 50).
            this.optionMainData.uiPositionX = (uint) ( posX - visibleShowRectangle.Location.X );
            this.optionMainData.uiPositionY = (uint) ( posY - visibleShowRectangle.Location.Y );

            //**********************************************************
            //各ツールバーの情報を更新
            //***********************************************************
            this.optionMainData.clsTbStandard.uiPositionX = (uint) StandardToolbar.Location.X;
            this.optionMainData.clsTbStandard.uiPositionY = (uint) StandardToolbar.Location.Y;
            // Visibility is saved as 1 or 0, the values Init compares against.
            this.optionMainData.clsTbStandard.uiEnabled = (uint) ( this.StandardToolbar.Visible ? 1 : 0 );

            this.optionMainData.clsTbEdit.uiPositionX = (uint) this.editToolbar.Location.X;
            this.optionMainData.clsTbEdit.uiPositionY = (uint) this.editToolbar.Location.Y;
            this.optionMainData.clsTbEdit.uiEnabled = (uint) ( this.editToolbar.Visible ? 1 : 0 );

            this.optionMainData.clsTbEmailFtp.uiPositionX = (uint) this.MailToolbar.Location.X;
            this.optionMainData.clsTbEmailFtp.uiPositionY = (uint) this.MailToolbar.Location.Y;
            this.optionMainData.clsTbEmailFtp.uiEnabled = (uint) ( this.MailToolbar.Visible ? 1 : 0 );

            this.optionMainData.clsTbVoice.uiPositionX = (uint)this.VoiceToolbar.Location.X;
            this.optionMainData.clsTbVoice.uiPositionY = (uint)this.VoiceToolbar.Location.Y;
            this.optionMainData.clsTbVoice.uiEnabled = (uint)( (this.VoiceToolbar.Visible) ? 1 : 0 );

            // The status bar and playback panel are saved as 1 when visible, which Init maps back
            // to shown.
            this.optionMainData.uiStatusBar = (uint) ( ( this.dmStatusbar.Visible ) ? 1 : 0 );
            this.optionMainData.uiPlaybackControlBar = (uint)((this.playbackControlPanel.Visible) ? 1 : 0);
            // Pane flags are saved inverted (shown becomes 0) to match how Init reads them.
            this.optionMainData.uiFolderNavigationPane = (uint) ( ( this.wkaDataField.DisplayNavigationPane ) ? 0 : 1 );
            // The information pane flag is saved here, but Init does not read it.
            this.optionMainData.uiInformationPane = (uint) ( ( this.wkaDataField.DisplayInformationPane ) ? 0 : 1 );
            // The property pane is saved inverted like the navigation pane, so a shown pane
            // becomes 0.
            this.optionMainData.uiPropertyPane = (uint) ( ( this.wkaDataField.DisplayPropertyPane ) ? 0 : 1 );
            // The hotkey is released as part of shutdown, so Terminate must run only once.
            this.wkaDataField.ToolsEvent.GuiHotkey.Dispose();
            // The updated settings are only handed to the data manager here. Writing them out
            // happens elsewhere.
            UtilDataManager.GetInstance().UserMainWindow = this.optionMainData;

            // This is logged after the option object has been handed back, and before anything
            // writes it out.
            Log.Output(Log.LogType.Trace, "DictationModule.MainWindow", "Terminate", "オプションマネージャにウィンドウ情報書き込み");
        }
        #endregion

        /// <summary>
        /// ユーザがスマートフォン上から起動したいデバイス名と、対応するボタン情報のRegistryを初期化する
        /// </summary>
       private void InitializeLaunchDmSetting()
        {
            // A per-user registry key holds one binary value for each device name.
            const string SUBKEY = @"Software\Minoza\DeviceDetector6\LaunchSetting";
            // The value names are the strings returned by Glossary. The same strings are used as
            // the device lookup key in GetLaunchDmButton.
            string[] DEVICENAMELIST = new string[] {
                Glossary.GetString(StringId.Idm_DS2),
                Glossary.GetString(StringId.Idm_DS31),
                Glossary.GetString(StringId.Idm_DS5),
                Glossary.GetString(StringId.Idm_DS7),
                Glossary.GetString(StringId.Idm_DS63),
                Glossary.GetString(StringId.Idm_DS9500),
                Glossary.GetString(StringId.Idm_DSPocket)
             };

            try
            {
                RegistryKey regkey = Registry.CurrentUser.OpenSubKey(SUBKEY);

                // Only a trace entry is written at this point. CreateSubKey on the next line opens
                // the key for writing, or creates it if it is missing.
                Log.Output(Log.LogType.Trace, "DictationModule.MainWindow", "InitializeLaunchDmSetting", "初期化処理を実行");
                //CreateSubKeyで書き込み可能なキーを開く（存在しない場合は作成して初期化）
                regkey = Registry.CurrentUser.CreateSubKey(SUBKEY);
                // When the key cannot be opened or created, nothing is written and no error is
                // logged.
                if (regkey != null)
                {
                    try
                    { 
                        //登録されていないデバイスがあった場合、デバイス情報から[Launch Dictation Module]ボタン情報を取得しRegistryに書き込む
                        foreach (string devicename in DEVICENAMELIST)
                        {
                            // Existing values are never overwritten. Only devices with no value
                            // yet are filled in, so an assignment already recorded is kept.
                            if (regkey.GetValue(devicename) == null)
                            {
                                UInt32 buttonInfo;
                                // If no launch button is found for a device, nothing is written,
                                // and the lookup is tried again on the next start.
                                if (GetLaunchDmButton(devicename, out buttonInfo))
                                {
                                    // The value is stored as the raw 4 bytes of the uint, in the
                                    // machine's byte order (little-endian on Windows x86/x64).
                                    byte[] button = BitConverter.GetBytes(buttonInfo);
                                    // Each device gets a REG_BINARY value named after the device,
                                    // holding the four button bytes.
                                    regkey.SetValue(devicename, button, Microsoft.Win32.RegistryValueKind.Binary);
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // An exception inside the loop ends it at that device. Devices later in
                        // the list are not filled in on this run, but they are tried on the next
                        // start because they still have no value.
                        Log.Output(Log.LogType.Error, "DictationModule.MainWindow", "InitializeLaunchDmSetting", exc.Message);
                    }
                    finally
                    {
                        // The key is closed even if a device lookup throws partway through the
                        // list.
                        regkey.Close();
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors opening or creating the key are logged and swallowed, so startup
                // continues without the registry values.
                Log.Output(Log.LogType.Error, "DictationModule.MainWindow", "InitializeLaunchDmSetting", exc.Message);
            }
        }

       /// <summary>
       /// デバイス設定から[Launch Dictation Module]コマンドが割り当てられたボタン情報を取得し返す
       /// </summary>
        /// <param name="deviceName">ボタン情報を取得したいデバイス名</param>
        /// <param name="buttonInfo">
        /// ボタン情報（ボタンID、Shift:0x00010000、Ctrl:0x00020000）
        /// </param>
        /// <returns>TRUE:ボタン情報の取得に成功  FALSE:取得に失敗</returns>
       private bool GetLaunchDmButton(string deviceName, out UInt32 buttonInfo)
       {
            // The out value is set to 0 first, so every early return reports 0 alongside false.
            buttonInfo = 0;

            // Null or empty names return false with buttonInfo left at 0.
            if (string.IsNullOrEmpty(deviceName)) return false;

           //OptionmanagerからCfgDvDeviceを取得
            try
            {
                // The device configuration is looked up by the localized device name. An unknown
                // device returns null, which is logged and reported as false.
                OptionManagement.CfgDvDevice deviceOptionmanager = UtilDataManager.GetInstance().GetCfgDevice(deviceName);

                if (deviceOptionmanager == null)
                {
                    Log.Output(Log.LogType.Error, "DictationModule.MainWindow", "GetLaunchDmButtonInfo", string.Format("{0}のCfgDvDevice取得に失敗", deviceName));
                    return false;
                }

                //CfgDvDeviceから[dictation module]コマンドが割り当てあるボタン情報を取得する。
                OptionManagement.CfgDvElmtDRDirectrec elmtDR = null;
                //要素の探索
                foreach (DictionaryEntry dirItem in deviceOptionmanager.hstElementList)
                {
                    // This is an exact type match, so derived element types are not picked up.
                    // Only the first match in the hashtable is used, and hashtable order is not
                    // defined.
                    if (dirItem.Value.GetType() == typeof(OptionManagement.CfgDvElmtDRDirectrec))
                    {
                        elmtDR = (OptionManagement.CfgDvElmtDRDirectrec)dirItem.Value;
                        break;
                    }
                }

                // Without a matching element, there is no button list to search, and the same
                // failure message is logged.
                if (elmtDR == null)
                {
                    Log.Output(Log.LogType.Error, "DictationModule.MainWindow", "GetLaunchDmButtonInfo", string.Format("{0}のCfgDvDevice取得に失敗", deviceName));
                    return false;
                }

                //ボタンの探索
                foreach (OptionManagement.CfgDvButtonAssign button in elmtDR.arrButtonList)
                {
                    // Command value 1 marks the [Launch Dictation Module] assignment. The first
                    // such button wins.
                    if (button.uiCommand == 1u)	// [Launch Dictation Module]コマンド
                    {
                        // The button's ID becomes the low part of the result, and the modifier
                        // flags are then ORed in above it.
                        buttonInfo = button.uiId;
                        // Modifier bits sit above the 16-bit button ID. For example, ID 5 with
                        // Shift and Ctrl gives 0x00030005.
                        if (button.uiShift == 1u) buttonInfo = buttonInfo | 0x00010000;
                        if (button.uiCtrl == 1u) buttonInfo = buttonInfo | 0x00020000;
                        // The loop stops at the first matching assignment, so later buttons with
                        // the same command are ignored.
                        break;
                    }
                }

                // A result of 0 counts as not found. A button with ID 0 and no modifiers is
                // therefore reported as a failure.
                if (buttonInfo == 0)
                {
                    Log.Output(Log.LogType.Error, "DictationModule.MainWindow", "GetLaunchDmButtonInfo", string.Format("{0}の[Launch Dictation Module]コマンドが見つからなかった", deviceName));
                    return false;
                }
            }
            catch (Exception exc)
            {
                // Any exception during the lookup is logged and reported as false, so
                // InitializeLaunchDmSetting writes nothing for that device.
                Log.Output(Log.LogType.Error, "DictationModule.MainWindow", "GetLaunchDmButtonInfo", exc.Message);
                return false;
            }

            // True is returned only when a nonzero button value was built above.
            return true;
       }

        //***********************************************
        /// <summary>
        /// メインフォームクラスのメソッド。VRManagerのDNS解放処理完了イベントハンドラ。
        /// </summary>
        /// <remarks>
        /// VRManagerでDNS解放処理が完了した際に発生するイベントを受け取るもの。
        /// </remarks> 
        //***********************************************
        private void VRManager_DNSCleanUpFinishedEvent(object sender, System.EventArgs e)
        {
            MethodBase mb = MethodBase.GetCurrentMethod();
            // The log entry is written through VRLog, not Log, using the method info for its
            // source names.
            VRLog.Output(VRLog.LogType.Trace, mb, "DNSCleanUpFinished Event recieved.");

            // This flag records that the VRManager cleanup has finished, so shutdown code can
            // check it.
            this.isFinishedVRManagerCleanUp = true;
        }

        #region DictationModuleウィンドウメインメソッド

        //***********************************************************
        /// <summary>
        /// 選択変更時のツールバーボタン有効/無効設定イベントハンドラ
        /// </summary>
        //***********************************************************
        public void ToolbarButtonEnableForSelectionChanged(object sender, System.EventArgs e)
        {
            // 選択した項目に応じてのツールバーボタンの有効/無効設定
            ToolbarButtonEnableForSelectionChanged();
        }

        #endregion

    }
}
