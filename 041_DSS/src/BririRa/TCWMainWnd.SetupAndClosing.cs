/*
 * Saves and restores the TCW main window's layout, sets up its menus and playback sliders, hooks
 * the dictation player's events, and decides what happens when the window closes.
 * InitializeToolbar reads toolbar positions and visibility from _oUsrWcTCWOptionManager and lays
 * the five toolbars into the top panel of toolStripContainer1. SaveOptions writes the same option
 * fields back from the live controls, so both methods must map the same option object to the same
 * toolbar. SaveOptions also reads the slider controls that CreateSliderControls creates. On close,
 * TCWMainWnd_FormClosing does one of three things: it cancels and raises FormClosingEventHandler,
 * it tears the player down and saves, or it only stops seeking and pauses playback. Most methods
 * catch any exception and log it through VRLog instead of letting it escape.
 */
using DSS;
using DSS.GUIControlLib;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using OptionManagement;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VRMNative;
namespace BririRa
{
    /// <summary>
    /// TCWメインウィンドウです。
    /// </summary>
    public partial class TCWMainWnd : Form
    {
        #region メソッド



        #region オプション保存
        /// <summary>
        /// セーブと最終オプション
        /// </summary>
        /// 
        private void SaveOptions()
        {
            // Filled in by ScreenInformation.GetVisibleShowRectangle further down; its origin is
            // used to clamp the window position and to store it as an offset.
            Rectangle visibleRectangle = new Rectangle();
            try
            {
                // Each toolbar's current location and visibility go into its own option object.
                // Visible is stored as 1 or 0, and InitializeToolbar reads the same encoding back
                // by testing uiEnabled against 0.
                _oUsrWcTCWOptionManager.clsTbFile.uiPositionX = (UInt32)tcwFileToolbar.Location.X;
                _oUsrWcTCWOptionManager.clsTbFile.uiPositionY = (UInt32)tcwFileToolbar.Location.Y;
                _oUsrWcTCWOptionManager.clsTbFile.uiEnabled = (UInt32)(this.tcwFileToolbar.Visible ? 1 : 0);

                _oUsrWcTCWOptionManager.clsTbEdit.uiPositionX = (UInt32)tcwEditToolbar.Location.X;
                _oUsrWcTCWOptionManager.clsTbEdit.uiPositionY = (UInt32)tcwEditToolbar.Location.Y;
                _oUsrWcTCWOptionManager.clsTbEdit.uiEnabled = (UInt32)(this.tcwEditToolbar.Visible ? 1 : 0);

                _oUsrWcTCWOptionManager.clsTbVoiceInfo.uiPositionX = (UInt32)tcwVoiceInfoToolbar.Location.X;
                _oUsrWcTCWOptionManager.clsTbVoiceInfo.uiPositionY = (UInt32)tcwVoiceInfoToolbar.Location.Y;
                _oUsrWcTCWOptionManager.clsTbVoiceInfo.uiEnabled = (UInt32)(this.tcwVoiceInfoToolbar.Visible ? 1 : 0);

                _oUsrWcTCWOptionManager.clsTbDictation.uiPositionX = (UInt32)tcwDictationToolbar.Location.X;
                _oUsrWcTCWOptionManager.clsTbDictation.uiPositionY = (UInt32)tcwDictationToolbar.Location.Y;
                _oUsrWcTCWOptionManager.clsTbDictation.uiEnabled = (UInt32)(this.tcwDictationToolbar.Visible ? 1 : 0);

                // The font toolbar is stored under clsTbFormatting, and InitializeToolbar restores
                // tcwFontToolbar's position from that same object.
                _oUsrWcTCWOptionManager.clsTbFormatting.uiPositionX = (UInt32)tcwFontToolbar.Location.X;
                _oUsrWcTCWOptionManager.clsTbFormatting.uiPositionY = (UInt32)tcwFontToolbar.Location.Y;
                _oUsrWcTCWOptionManager.clsTbFormatting.uiEnabled = (UInt32)(this.tcwFontToolbar.Visible ? 1 : 0);
                ScreenInformation.GetVisibleShowRectangle(ref visibleRectangle);

                int nXPos = 0, nYPos = 0;
                // In the normal or maximized state the live location and size are saved. In any
                // other state (minimized) the values kept in _windowNormalLocation and
                // _windowNormalSize are saved instead, so the minimized bounds are not written.
                if ((this.WindowState == FormWindowState.Normal) ||
                    (this.WindowState == FormWindowState.Maximized))
                {
                    nXPos = this.Location.X;
                    nYPos = this.Location.Y;

                    _oUsrWcTCWOptionManager.uiSizeWidth = (UInt32)this.Width;
                    _oUsrWcTCWOptionManager.uiSizeHeight = (UInt32)this.Height;
                }
                else
                {
                    nXPos = _windowNormalLocation.X;
                    nYPos = _windowNormalLocation.Y;

                    _oUsrWcTCWOptionManager.uiSizeWidth = (UInt32)_windowNormalSize.Width;
                    _oUsrWcTCWOptionManager.uiSizeHeight = (UInt32)_windowNormalSize.Height;
                }

                // A coordinate left of or above the visible rectangle is raised to its edge, so
                // the subtraction below is never negative before the UInt32 cast. For example,
                // with the visible origin at X=0, a window at X=-8 is saved as uiPositionX 0.
                if (nXPos < visibleRectangle.Location.X)
                {
                    nXPos = visibleRectangle.Location.X;
                }
                if (nYPos < visibleRectangle.Location.Y)
                {
                    nYPos = visibleRectangle.Location.Y;
                }

                // The position is stored relative to the visible rectangle's origin. For example,
                // a window at X=300 with the visible origin at X=100 is saved as 200.
                _oUsrWcTCWOptionManager.uiPositionX = (UInt32)(nXPos - visibleRectangle.Location.X);
                _oUsrWcTCWOptionManager.uiPositionY = (UInt32)(nYPos - visibleRectangle.Location.Y);

                // Reads the slider controls created by CreateSliderControls. If they do not exist
                // yet, the exception is caught below after the toolbar and window fields above
                // have already been written.
                _oUsrWcTCWOptionManager.uiVolume = (UInt32)_octlVolume.Value;
                _oUsrWcTCWOptionManager.uiSpeed = (UInt32)_octlSpeed.Value;
                _oUsrWcTCWOptionManager.uiTone = (UInt32)_octlTone.Value;
            }
            catch (Exception e)
            {
                // Any failure is only logged; option fields assigned before the failing line keep
                // their new values.
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "SaveOptions", string.Empty, e);
            }
        }
        #endregion
        #region ツールバーを初期化する
        /// <summary>
        /// ツールバーを初期化する
        /// </summary>
        private void InitializeToolbar()
        {
            try
            {
                // Captions are set first, then the icon size, then the context menu, and
                // RestoreToolBar runs before the toolbars are placed.
                SetToolbarText();
                // A stored uiIconSize of 0 selects IconSize.Size22; any other value selects
                // Size32.
                if (_oUsrWcTCWOptionManager.uiIconSize == 0)
                {
                    iconSize = CommonMethods.IconSize.Size22;
                }
                else
                {
                    iconSize = CommonMethods.IconSize.Size32;
                }
                ChangeIconSize(iconSize);

                InitializeContextMenu();
                RestoreToolBar();
                // All five toolbars are taken out of the top panel, then added back below after
                // their Location has been set, so each toolbar enters the panel at its chosen
                // position.
                toolStripContainer1.TopToolStripPanel.Controls.Remove(tcwFileToolbar);
                toolStripContainer1.TopToolStripPanel.Controls.Remove(tcwVoiceInfoToolbar);
                toolStripContainer1.TopToolStripPanel.Controls.Remove(tcwDictationToolbar);
                toolStripContainer1.TopToolStripPanel.Controls.Remove(tcwFontToolbar);
                toolStripContainer1.TopToolStripPanel.Controls.Remove(tcwEditToolbar);
                // When all ten saved coordinates are zero, the code treats it as having no saved
                // layout and builds a default one. Row one holds File with VoiceInfo to its right.
                // Row two holds Dictation. Row three holds Font with Edit to its right. Example:
                // if File is 200 wide and 25 high and Dictation is 25 high, VoiceInfo goes to
                // (200,0), Dictation to (0,25), and Font to (0,50).
                if (_oUsrWcTCWOptionManager.clsTbFile.uiPositionX == 0 &&
                    _oUsrWcTCWOptionManager.clsTbFile.uiPositionY == 0 &&
                    _oUsrWcTCWOptionManager.clsTbEdit.uiPositionX == 0 &&
                    _oUsrWcTCWOptionManager.clsTbEdit.uiPositionY == 0 &&
                    _oUsrWcTCWOptionManager.clsTbVoiceInfo.uiPositionX == 0 &&
                    _oUsrWcTCWOptionManager.clsTbVoiceInfo.uiPositionY == 0 &&
                    _oUsrWcTCWOptionManager.clsTbDictation.uiPositionX == 0 &&
                    _oUsrWcTCWOptionManager.clsTbDictation.uiPositionY == 0 &&
                    _oUsrWcTCWOptionManager.clsTbFormatting.uiPositionX == 0 &&
                    _oUsrWcTCWOptionManager.clsTbFormatting.uiPositionY == 0)
                {
                    tcwFileToolbar.Location = new Point(0, 0);
                    toolStripContainer1.TopToolStripPanel.Controls.Add(tcwFileToolbar);

                    tcwVoiceInfoToolbar.Location = new Point(tcwFileToolbar.Location.X + tcwFileToolbar.Size.Width, 0);
                    toolStripContainer1.TopToolStripPanel.Controls.Add(tcwVoiceInfoToolbar);

                    tcwDictationToolbar.Location = new Point(0, tcwFileToolbar.Size.Height);
                    toolStripContainer1.TopToolStripPanel.Controls.Add(tcwDictationToolbar);

                    //配置をする
                    tcwFontToolbar.Location = new Point(0, tcwFileToolbar.Size.Height + tcwDictationToolbar.Size.Height);
                    toolStripContainer1.TopToolStripPanel.Controls.Add(tcwFontToolbar);

                    tcwEditToolbar.Location = new Point(tcwFontToolbar.Location.X + tcwFontToolbar.Size.Width, tcwFileToolbar.Size.Height + tcwDictationToolbar.Size.Height);
                    toolStripContainer1.TopToolStripPanel.Controls.Add(tcwEditToolbar);
                }
                else
                {
                    //前回の配置で設定をする
                    tcwFileToolbar.Location = new Point((int)_oUsrWcTCWOptionManager.clsTbFile.uiPositionX, (int)_oUsrWcTCWOptionManager.clsTbFile.uiPositionY);
                    // The saved coordinates are applied as stored, cast back from UInt32 to int.
                    // These toolbars are not added to the panel here; SetToolbarPosition adds them
                    // and resolves overlaps.
                    tcwEditToolbar.Location = new Point((int)_oUsrWcTCWOptionManager.clsTbEdit.uiPositionX, (int)_oUsrWcTCWOptionManager.clsTbEdit.uiPositionY);
                    tcwVoiceInfoToolbar.Location = new Point((int)_oUsrWcTCWOptionManager.clsTbVoiceInfo.uiPositionX, (int)_oUsrWcTCWOptionManager.clsTbVoiceInfo.uiPositionY);
                    tcwDictationToolbar.Location = new Point((int)_oUsrWcTCWOptionManager.clsTbDictation.uiPositionX, (int)_oUsrWcTCWOptionManager.clsTbDictation.uiPositionY);
                    tcwFontToolbar.Location = new Point((int)_oUsrWcTCWOptionManager.clsTbFormatting.uiPositionX, (int)_oUsrWcTCWOptionManager.clsTbFormatting.uiPositionY);

                    //位置確認をして、もし座標がかぶってたら配置を変えて配置をする。
                    SetToolbarPosition(new Control[] { tcwFileToolbar, tcwVoiceInfoToolbar, tcwDictationToolbar, tcwFontToolbar, tcwEditToolbar });
                }

                // A uiEnabled of 0 hides the toolbar and unchecks its View menu item, and any
                // other value shows and checks it. This keeps each menu check in step with its
                // toolbar's visibility.
                if (_oUsrWcTCWOptionManager.clsTbFile.uiEnabled == 0)
                {
                    tcwFileToolbar.Visible = false;
                    this.tcwViewMITBFile.Checked = false;
                }
                else
                {
                    tcwFileToolbar.Visible = true;
                    this.tcwViewMITBFile.Checked = true;
                }
                if (_oUsrWcTCWOptionManager.clsTbEdit.uiEnabled == 0)
                {
                    tcwEditToolbar.Visible = false;
                    this.tcwViewMITBEdit.Checked = false;
                }
                else
                {
                    tcwEditToolbar.Visible = true;
                    this.tcwViewMITBEdit.Checked = true;
                }
                if (_oUsrWcTCWOptionManager.clsTbVoiceInfo.uiEnabled == 0)
                {
                    tcwVoiceInfoToolbar.Visible = false;
                    this.tcwViewMITBVoiceInformation.Checked = false;
                }
                else
                {
                    tcwVoiceInfoToolbar.Visible = true;
                    this.tcwViewMITBVoiceInformation.Checked = true;
                }
                if (_oUsrWcTCWOptionManager.clsTbDictation.uiEnabled == 0)
                {
                    tcwDictationToolbar.Visible = false;
                    this.tcwViewMITBDictation.Checked = false;
                }
                else
                {
                    tcwDictationToolbar.Visible = true;
                    this.tcwViewMITBDictation.Checked = true;
                }

                // The status bar follows the same rule using uiStatusBar.
                if (_oUsrWcTCWOptionManager.uiStatusBar == 0)
                {
                    tcwStatusbarMainWnd.Visible = false;
                    this.tcwViewMIStatusBar.Checked = false;
                }
                else
                {
                    tcwStatusbarMainWnd.Visible = true;
                    this.tcwViewMIStatusBar.Checked = true;
                }
            }
            catch (Exception e)
            {
                // A failure part way through leaves the toolbars that were already placed or shown
                // as they are.
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "InitializeToolbar", string.Empty, e);
            }
        }

        /// <summary>
        /// ツールバーの配置を設定する。
        /// </summary>
        /// <param name="controls">対象のコントロール</param>
        private void SetToolbarPosition(Control[] controls)
        {
            try
            {
                // The controls are copied into a new list, so sorting does not reorder the
                // caller's array.
                List<Control> reviceControls = new List<Control>();
                foreach (var item in controls)
                {
                    reviceControls.Add(item);
                }
                var compareLocationYObj = new CompareLocationY();
                // The controls are sorted with CompareLocationY. The first one is added at its
                // saved location unchanged. Each later one goes through ReviceControl before it is
                // added. The order matters because ReviceControl only compares against controls
                // already in the panel.
                reviceControls.Sort(compareLocationYObj);
                for (int i = 0; i < reviceControls.Count; i++)
                {
                    Control targetObj = reviceControls[i];
                    if (i != 0)
                    {
                        ReviceControl(ref targetObj);
                    }

                    // Adding inside the loop makes this control visible to the overlap checks made
                    // for the controls after it.
                    this.toolStripContainer1.TopToolStripPanel.Controls.Add(targetObj);
                }
            }
            catch (Exception e)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "SetToolbarPosition", string.Empty, e);
            }
        }

        /// <summary>
        /// コントロールの位置を修正する
        /// </summary>
        /// <param name="targetObj"></param>
        private void ReviceControl(ref Control targetObj)
        {
            try
            {
                bool isRevice = false;
                // Scans every control already in the top panel. The target itself is not added
                // yet, so it is never compared with itself.
                foreach (var control in this.toolStripContainer1.TopToolStripPanel.Controls)
                {
                    // Only controls on exactly the same Y count. Toolbars whose Y differs by any
                    // amount are never treated as overlapping.
                    if (targetObj.Location.Y == ((Control)control).Location.Y)
                    {
                        //  X 座標の比較は終了地点で行う
                        if (targetObj.Location.X <= ((Control)control).Location.X + ((Control)control).Size.Width)
                        {
                            //  位置をずらす.
                            targetObj.Location = new Point(((Control)control).Location.X + ((Control)control).Size.Width + 1, targetObj.Location.Y);
                            isRevice = true;
                        }
                    }
                }

                // If any move happened, the whole scan runs again, because the new X can now
                // collide with a control checked earlier in the pass. Recursion ends once a full
                // pass moves nothing. Example: a panel control at X=0 and 100 wide with the target
                // at X=50 on the same row: 50 <= 100 moves the target to 101, and the next pass
                // finds 101 > 100 and stops.
                if (isRevice == true)
                {
                    ReviceControl(ref targetObj);
                }
            }
            catch (Exception e)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "ReviceControl", string.Empty, e);
            }
        }
        #endregion
        #region メニュー初期化
        /// <summary>
        /// メニュー初期化
        /// </summary>
        private void InitialilzeMenu()
        {
            // Each item gets its caption from Glossary by numeric id, and many also get an image
            // from Accessor by resource name. An exception stops the remaining items from being
            // set and is logged below.
            try
            {
                //ファイル
                this.tcwFileMenu.Text = Glossary.GetString(3163); /* "ファイル(&F)" */
                //クリップボードにコピーを初期化する。
                this.tcwFileMICopyToClipboard.Text = Glossary.GetString(2410);/*クリップボードにコピー...*/
                this.tcwFileMICopyToClipboard.Image = Accessor.GetImage("VRE_TB_CopyToClipboard_22");
                //名前を付けて保存を初期化する
                this.tcwFileMISave.Text = Glossary.GetString(2257); /* "名前を付けて保存...*/
                this.tcwFileMISave.Image = Accessor.GetImage("VRE_TB_Save_22");
                //完了を初期化する
                this.tcwFileMIFinished.Text = Glossary.GetString(3164); /* "完了(&S)" */
                this.tcwFileMIFinished.Image = Accessor.GetImage("VRE_TB_Finished_22");
                //保留する
                this.tcwFileMIPending.Text = Glossary.GetString(3165); /* "保留(&H)" */
                this.tcwFileMIPending.Image = Accessor.GetImage("VRE_TB_Pending_22");
                //印刷を初期化する。
                this.tcwFileMIPrint.Text = Glossary.GetString(3166); /* "印刷(&P)" */
                this.tcwFileMIPrint.Image = Accessor.GetImage("VRE_TB_Print_22");
                //印刷プレビューを初期化する。
                this.tcwFileMIPrintPreview.Text = Glossary.GetString(2258);/* "印刷プレビュー...*/
                this.tcwFileMIPrintPreview.Image = Accessor.GetImage("VRE_TB_PrintPrev_22");
                //キャンセルを初期化する
                this.tcwFileMICancel.Text = Glossary.GetString(3167); /* "キャンセル(&C)" */
                this.tcwFileMICancel.Image = Accessor.GetImage("VRE_TB_Cancel_22");
                //編集
                this.tcwEditMenu.Text = Glossary.GetString(3168); /* "編集(&E)" */
                //元に戻すを初期化する
                this.tcwEditMIUndo.Text = Glossary.GetString(3169); /* "元に戻す(&U)" */
                this.tcwEditMIUndo.Image = Accessor.GetImage("DM_TM_Icon_TB_Undo_22");
                //やり直しを初期化する
                this.tcwEditMIRedo.Text = Glossary.GetString(3170); /* "やり直し(&R)" */
                this.tcwEditMIRedo.Image = Accessor.GetImage("DM_TM_Icon_TB_Redo_22");
                //切り取りを初期化する。
                this.tcwEditMICut.Text = Glossary.GetString(3171); /* "切り取り(&T)" */
                this.tcwEditMICut.Image = Accessor.GetImage("DM_TM_Icon_TB_Cut_22");
                //コピーを初期化する。
                this.tcwEditMICopy.Text = Glossary.GetString(3172); /* "コピー(&C)" */
                this.tcwEditMICopy.Image = Accessor.GetImage("DM_TM_Icon_TB_Copy_22");
                //貼り付けを初期化する。
                this.tcwEditMIPaste.Text = Glossary.GetString(3173); /* "貼り付け(&P)" */
                this.tcwEditMIPaste.Image = Accessor.GetImage("DM_TM_Icon_TB_Paste_22");
                //検索を所得する
                this.tcwEditMIFind.Text = Glossary.GetString(3174); /* "検索(&F)" */
                this.tcwEditMIFind.Image = Accessor.GetImage("VRE_TB_Find_22");
                //表示
                this.tcwViewMenu.Text = Glossary.GetString(3175); /* "表示(&V)" */
                //ツールバーを所得する
                this.tcwViewMIToolBar.Text = Glossary.GetString(3176); /* "ツールバー(&O)" */
                //ファイルを所得する
                this.tcwViewMITBFile.Text = Glossary.GetString(3177); /* "ファイル(&F)" */
                //編集を所得する。
                this.tcwViewMITBEdit.Text = Glossary.GetString(3178); /* "編集(&E)" */
                //校正を初期化する。
                this.tcwViewMITBDictation.Text = Glossary.GetString(3179); /* "校正(&P)" */
                //音声情報を所得する
                this.tcwViewMITBVoiceInformation.Text = Glossary.GetString(3180); /* "音声情報(&V)" */
                //カスタマイズするを所得する
                this.tcwViewMITBCustomize.Text = Glossary.GetString(3181); /* "カスタマイズ(&C)" */
                //状態バーを初期化する。
                this.tcwViewMIStatusBar.Text = Glossary.GetString(3182); /* "状態バー(&S)" */
                //メニューを初期化する。
                this.tcwDictationMenu.Text = Glossary.GetString(3183); /* "校正(&P)" */
                //再生または停止を初期化する。
                this.tcwDictationMIPlayStop.Text = Glossary.GetString(3184); /* "再生/停止(&P)" */
                this.tcwDictationMIPlayStop.Image = Accessor.GetImage("VRE_TB_PLAY_22");
                //最初から再生を初期化する。
                this.tcwDictationMIHome.Text = Glossary.GetString(3185); /* "先頭から再生(&H)" */
                this.tcwDictationMIHome.Image = Accessor.GetImage("VRE_TB_HOME_22");
                    //早戻しを初期化する。
                this.tcwDictationMIRewind.Text = Glossary.GetString(3186); /* "早戻し(&B)" */
                this.tcwDictationMIRewind.Image = Accessor.GetImage("VRE_TB_REW_22");
                //早送りを初期化する。
                this.tcwDictationMIFastForward.Text = Glossary.GetString(3187); /* "早送り(&F)" */
                this.tcwDictationMIFastForward.Image = Accessor.GetImage("VRE_TB_FF_22");
                //最後から再生を初期化する。
                this.tcwDictationMIEnd.Text = Glossary.GetString(3188); /* "最後から再生(&E)" */
                this.tcwDictationMIEnd.Image = Accessor.GetImage("VRE_TB_END_22");
                //音量を初期化する
                this.tcwDictationMIVolume.Text = Glossary.GetString(3189); /* "音量(&V)" */
                this.tcwDictationMIVolume.Image = Accessor.GetImage("VRE_TB_Volume_22");
                //音量上げるを初期化する。
                this.tcwDictationMIVolUp.Text = Glossary.GetString(3190); /* "音量を上げる(&U)" */
                //音量下げるを初期化する。
                this.tcwDictationMIVolDown.Text = Glossary.GetString(3191); /* "音量を下げる(&D)" */
                //速度を初期化する
                this.tcwDictationMISpeed.Text = Glossary.GetString(3192); /* "速度(&S)" */
                this.tcwDictationMISpeed.Image = Accessor.GetImage("VRE_TB_Speed_22");
                //速度上げるを初期化する
                this.tcwDictationMISpeedUp.Text = Glossary.GetString(3193); /* "速度を上げる(&S)" */
                //速度下げるを初期化する
                this.tcwDictationMISpeedDown.Text = Glossary.GetString(3194); /* "速度を下げる(&S)" */
                //ピッチを初期化する。
                this.tcwDictationMITone.Text = Glossary.GetString(3195); /* "ピッチ(&T)" */
                this.tcwDictationMITone.Image = Accessor.GetImage("VRE_TB_Tone_22");
                //ピッチ上げるを初期化する。
                this.tcwDictationMIToneUp.Text = Glossary.GetString(3196); /* "ピッチを上げる(&P)" */
                //ピッチ下げるを初期化する。
                this.tcwDictationMIToneDown.Text = Glossary.GetString(3197); /* "ピッチを下げる(&P)" */
                // 話者
                this.tcwDictationMISpeaker.Image = Accessor.GetImage("VRE_TB_User_customize_22");
                this.tcwDictationMISpeaker.Text = Glossary.GetString(3345); /* "話者(&S)" */
                //音声情報
                this.tcwVoiceInfoMenu.Text = Glossary.GetString(3198); /* "音声情報(&V)" */
                //音声情報ウインドウ
                this.tcwVoiceInfoMIInformationWindow.Text = Glossary.GetString(3199); /* "音声情報ウィンドウ(&I)" */
                this.tcwVoiceInfoMIInformationWindow.Image = Accessor.GetImage("VRE_TB_Information_22");
                //ヘルプ
                this.tcwHelpMenu.Text = Glossary.GetString(3200); /* "ヘルプ(&H)" */
                //目次を初期化する。
                this.tcwHelpMIContents.Text = Glossary.GetString(3201);/* "目次(&C)..." */
                // The Contents item uses RGB 192,192,192 as its transparent image color and shows
                // F1 as its shortcut in the menu.
                this.tcwHelpMIContents.Image = Accessor.GetImage("Contents");
                this.tcwHelpMIContents.ImageTransparentColor = Color.FromArgb(192, 192, 192);
                this.tcwHelpMIContents.ShortcutKeys = Keys.F1;
                this.tcwHelpMIContents.ShowShortcutKeys = true;
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "InitialilzeMenu", string.Empty, exp);
            }
        }
        #endregion
        /// <summary>
        /// オプションを初期化する
        /// </summary>
        private void InitializeOptions()
        {
            try
            {
                CfgWfVRTextCorrection stCfgWfVRTextCorrection = null;
                // The option manager comes from the UtilDataManager instance and is kept in
                // _oIOptionManager. If it is null, the highlight, auto-replace and winding-speed
                // fields keep whatever values they already had.
                _oIOptionManager = UtilDataManager.GetInstance().AppropriateOptionManager;
                if (_oIOptionManager != null)
                {
                    _oIOptionManager.GetCfgWfVRTextCorrection(out stCfgWfVRTextCorrection);
                    if (stCfgWfVRTextCorrection != null)
                    {
                        // Only a stored value of exactly 1 turns highlighting on; 0 or any other
                        // value such as 2 turns it off.
                        if (stCfgWfVRTextCorrection.uiEnableHightlight == 1)
                        {
                            _bHighLightEnabled = true;
                        }
                        else
                        {
                            _bHighLightEnabled = false;
                        }

                        // Field auto-replace follows the same rule: only 1 enables it.
                        if (stCfgWfVRTextCorrection.uiFieldAutoReplace == 1)
                        {
                            _bAutoReplaceFields = true;
                        }
                        else
                        {
                            _bAutoReplaceFields = false;
                        }
                    }

                    
                    //ユーザオプション
                    OptionManagement.CfgUsPlaybackControl stCfgUsPlaybackControl;
                    // Playback control options are read independently of the text-correction
                    // options, so either one can be null without affecting the other.
                    _oIOptionManager.GetCfgUsPlaybackControl(out stCfgUsPlaybackControl);
                    if (stCfgUsPlaybackControl != null)
                    {
                        // The cue/review winding speed is copied as stored, with no range check
                        // here.
                        _nSupportPlayBckDrngCueRev = stCfgUsPlaybackControl.uiWindingSpeedCUEREVIEW;
                    }
                }
            }
            catch (Exception e)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "InitializeOptions", string.Empty, e);
            }
        }

        /// <summary>
        /// スライダー関連の初期化を行います。
        /// </summary>
        /// <remarks>
        /// スライダー機能のみがコンストラクタで使用する機能のため、専用メソッドを作って
        /// コンストラクタから呼び出します。
        /// </remarks>
        private void CreateSliderControls()
        {
            // Each slider is created and its ValueChanged is wired to a matching handler. This
            // method has no try/catch, so a failure here propagates to its caller.
            _octlVolume = new DMTMVolumeReduction();
            _octlVolume.ValueChanged += new EventBase.ValueChangedEventHandler(OnVolumeChanged);

            _octlSpeed = new DMTMSpeedReduction();
            _octlSpeed.ValueChanged += new EventBase.ValueChangedEventHandler(OnSpeedChanged);

            _octlTone = new DMTMToneReduction();
            _octlTone.ValueChanged += new EventBase.ValueChangedEventHandler(OnToneChanged);
        }
        /// <summary>
        /// 通知をサブスクライブする
        /// </summary>
        private void SubscribePlayerEvents()
        {
            try
            {
                // These handlers are told when volume, speed or tone reaches its upper or lower
                // limit in the player.
                _oTWDictationOperations.OnVolumeMaximumReached += new VolumeMaximumReached(OnVolumeMaximumReached);
                _oTWDictationOperations.OnVolumeMinimumReached += new VolumeMinimumReached(OnVolumeMinimumReached);
                _oTWDictationOperations.OnSpeedMaximumReached += new SpeedMaximumReached(OnSpeedMaximumReached);
                _oTWDictationOperations.OnSpeedMinimumReached += new SpeedMinimumReached(OnSpeedMinimumReached);
                _oTWDictationOperations.OnToneMaximumReached += new ToneMaximumReached(OnToneMaximumReached);
                _oTWDictationOperations.OnToneMinimumReached += new ToneMinimumReached(OnToneMinimumReached);

                //Control events
                _oTWDictationOperations.OnPlaying += new Playing(OnPlaying);
                // These are the player's transport notifications: play, pause, stream end,
                // forward, rewind, cue, review, stop, home and end.
                _oTWDictationOperations.OnPaused += new Paused(OnPaused);
                _oTWDictationOperations.OnStreamEnd += new StreamEnd(OnStreamEnd);
                _oTWDictationOperations.OnForwarded += new Forwarded(OnForwarded);
                _oTWDictationOperations.OnRewinded += new Rewinded(OnRewinded);
                _oTWDictationOperations.OnCued += new Cued(OnCued);
                _oTWDictationOperations.OnReviewed += new Reviewed(OnReviewed);
                _oTWDictationOperations.OnStopped += new Stopped(OnStopped);
                _oTWDictationOperations.OnHomed += new Homed(OnHomed);
                _oTWDictationOperations.OnEnded += new Ended(OnEnded);
                // The position, seek-stop, update-stop and reached-start notifications use
                // method-group syntax. _oTWDictationOperations_OnReachedStart marshals itself onto
                // the window's thread if it is raised elsewhere.
                _oTWDictationOperations.OnPostionChanged += _oTWDictationOperations_OnPostionChanged;
                _oTWDictationOperations.OnSeekStop += _oTWDictationOperations_OnSeekStop;
                _oTWDictationOperations.OnUpdatePositionStop += _oTWDictationOperations_OnUpdatePositionStop;
                _oTWDictationOperations.OnReachedStart += _oTWDictationOperations_OnReachedStart;

                // Home and End keys in the editor are routed to Home(false) and
                // SetCursorAtEndOfLine.
                this._orichTextBoxTCEditor.onHomeKeyPressed += _orichTextBoxTCEditor_onHomeKeyPressed;
                this._orichTextBoxTCEditor.onEndKeyPressed += _orichTextBoxTCEditor_onEndKeyPressed;


            }
            catch (Exception e)
            {
                // If a subscription throws, the handlers attached before it stay attached and the
                // later ones are not attached.
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "SubscribePlayerEvents", string.Empty, e);
            }
        }

        /// <summary>
        /// シークが停止したときのメソッド
        /// </summary>
        private void _oTWDictationOperations_OnSeekStop()
        {
            try
            {
                // A missing player throws into the catch below, so the call is only logged and no
                // status or button changes are made.
                if (_oTWDictationOperations == null)
                {
                    throw new Exception("_oTWDictationOperations is null");
                }

                // After a seek, a Running player shows glossary text 1536, wrapped in format 3271
                // while in verbal comment mode, and both seek buttons are unchecked. A Stopped
                // player also leaves verbal comment mode, resets the editor panel to white, shows
                // text 1140 and re-enables the controls. Any other state changes nothing.
                PlayerState nStatus = _oTWDictationOperations.GetCurrentState();
                if (nStatus == PlayerState.Running)
                {
                    if (isInVerbalCommentMode)
                    {
                        tcwStatusLabelMessage.Text = string.Format(Glossary.GetString(3271), Glossary.GetString(1536));
                    }
                    else
                    {
                        tcwStatusLabelMessage.Text = Glossary.GetString(1536);
                    }
                    tcwDictationTBBtnRewind.Checked = false;
                    tcwDictationTBBtnFastForward.Checked = false;
                }
                else if (nStatus == PlayerState.Stopped)
                {
                    if (isInVerbalCommentMode)
                    {
                        isInVerbalCommentMode = false;
                        tcwPanelEditor.BackColor = Color.White;
                    }
                    tcwStatusLabelMessage.Text = Glossary.GetString(1140);
                    tcwDictationTBBtnRewind.Checked = false;
                    tcwDictationTBBtnFastForward.Checked = false;
                    EnableDisableControls(true);
                }
            }
            catch (Exception e)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "_oTWDictationOperations_OnSeekStop", string.Empty, e);
            }
        }

        /// <summary>
        /// 頭出しされたときのメソッド
        /// </summary>
        private void _oTWDictationOperations_OnReachedStart()
        {
            // The player raises this on its seek task, and StopSeek waits for that task to end, so
            // the handler runs on the window's thread.
            if (InvokeRequired)
            {
                BeginInvoke(new ReachedStart(_oTWDictationOperations_OnReachedStart));
                return;
            }
            // The seek is stopped only if NativeMethods.IsKeyPushing reports rewindKeys as not
            // held. While they are held, reaching the start leaves the seek running.
            if (!NativeMethods.IsKeyPushing(rewindKeys))
            {
                StopSeek();

                // The verbal comment is ended only after StopSeek has run.
                if (isInVerbalCommentMode)
                {
                    OnVerbalCommentEnd();
                }
            }
        }

        /// <summary>
        /// エンドキーが押されたとき
        /// </summary>
        private void _orichTextBoxTCEditor_onEndKeyPressed()
        {
            SetCursorAtEndOfLine();
        }

        /// <summary>
        /// ホームキーが押された時
        /// </summary>
        private void _orichTextBoxTCEditor_onHomeKeyPressed()
        {
            Home(false);
        }

        /// <summary>
        /// カーソルを行末に移動します。
        /// </summary>
        private void SetCursorAtEndOfLine()
        {
            var selStart = this._orichTextBoxTCEditor.SelectionStart;
            var selLength = this._orichTextBoxTCEditor.SelectionLength;

            // Finds the caret's line from the first character index of the current line, then
            // finds the index where the next line starts.
            var lineStart = _orichTextBoxTCEditor.GetFirstCharIndexOfCurrentLine();
            var currentLine = _orichTextBoxTCEditor.GetLineFromCharIndex(lineStart);
            var nextLineStart = _orichTextBoxTCEditor.GetFirstCharIndexFromLine(currentLine + 1);

            // GetFirstCharIndexFromLine returns -1 when there is no next line, so on the last line
            // the caret goes to TextLength. Otherwise it goes one character before the next line's
            // start, just ahead of the line break. Example: in "ab\ncd" with the caret in "ab",
            // the next line starts at 3, so the caret is set to 2, after "b".
            if (nextLineStart == -1)
                nextLineStart = _orichTextBoxTCEditor.TextLength;

            else
                nextLineStart--;

            // Only SelectionStart is assigned; the selection values read at the top are not used.
            _orichTextBoxTCEditor.SelectionStart = nextLineStart;

            // Focus is returned to the editor so typing continues at the new caret position.
            _orichTextBoxTCEditor.Focus();
        }

        #region TCWMainWnd_FormClosing
        /// <summary>
        /// TCWMainWnd_FormClosing
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">引数</param>
        private void TCWMainWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // If the close did not come through OperateDictationFile and the dictation status
                // is Unknown, the close is cancelled and FormClosingEventHandler is raised
                // instead. Nothing else in this method runs in that case.
                if (CloseFromOperateDictationFile == false && DictationStatus == DictationStatus.Unknown)
                {
                    if (this.FormClosingEventHandler != null)
                    {
                        this.FormClosingEventHandler(this, new EventArgs());
                    }
                    e.Cancel = true;
                    return;
                }
                // The flag is reset so the next close attempt goes through the Unknown check
                // again.
                CloseFromOperateDictationFile = false;
                ReleaseVoiceRecognitionEventOperationEvent();

                // A full teardown happens when the finish flag is set, the status is finished, or
                // the editor text is unmodified. Otherwise the else branch only halts seeking and
                // playback. e.Cancel is not set there, so the close still goes ahead.
                if (bFinishFlg == true || _bStatusFinished || !this._orichTextBoxTCEditor.Modified)
                {
                    if (_oTWDictationOperations != null)
                    {
                        // Any seek is stopped before the player is stopped, followed by a 10 ms
                        // pause.
                        if (_oTWDictationOperations.IsSeeking())
                        {
                            _oTWDictationOperations.StopSeek();
                            Thread.Sleep(10);
                        }

                        if (_oTWDictationOperations.GetCurrentState() == PlayerState.Running)
                        {
                            _oTWDictationOperations.Stop();
                            // After Stop, the thread waits _nMaxTone milliseconds before Clean is
                            // called.
                            Thread.Sleep(_nMaxTone);
                        }
                        // After Clean the field is set to null and TCComponentFactory is disposed,
                        // so a later pass through this method skips the player block entirely.
                        _oTWDictationOperations.Clean();
                        _oTWDictationOperations = null;
                        TCComponentFactory.Dispose();
                    }

                    //自動でウィンドウをサイズを保存
                    SaveOptions();

                    // SaveOptions (just above) runs after the player teardown. The transcript is
                    // saved only when the status is Received or UN_START.
                    if (DictationStatus == DictationStatus.Received || DictationStatus == DictationStatus.UN_START)
                    {
                        SaveTranscript();
                    }
                    // Empty bookmarks are removed only when the cancel came through
                    // OperateDictationFile and FileOperations.DialogCancel is false.
                    if (CancelFromOperateDictationFile && !FileOperations.DialogCancel)
                    {
                        RemoveEmptyBookmarks();
                    }
                }
                else
                {
                    if (_oTWDictationOperations != null)
                    {
                        // The state is read before StopSeek, so the decision to pause uses the
                        // state the player was in before the seek was stopped.
                        PlayerState nStatus = _oTWDictationOperations.GetCurrentState();

                        if (_oTWDictationOperations.IsSeeking())
                            _oTWDictationOperations.StopSeek();

                        if (nStatus == PlayerState.Running)
                        {
                            _oTWDictationOperations.PausePlayback();
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Any failure is logged, and e.Cancel keeps whatever value it had when the
                // exception was thrown.
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "TCWMainWnd_FormClosing", string.Empty, exp);
            }
        }
        #endregion
        #endregion
    }
}
