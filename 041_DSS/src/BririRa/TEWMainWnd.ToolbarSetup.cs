/*
 * Sets up the main window's menus and five toolbars. SetToolbarText fills toolbar captions and
 * tooltips from the glossary, InitialilzeMenu does the same for menu items along with their
 * images, and SetToolbarIcon_22 loads 22-pixel toolbar images. InitializeToolbar runs in order:
 * captions, icon size from the option manager, context menu and restored toolbar state. It then
 * takes the five toolbars out of the top panel and puts them back, either in a fixed default
 * layout or at saved coordinates, where SetToolbarPosition and ReviceControl push overlapping
 * toolbars apart. Last, enabled flags set toolbar and status bar visibility and the matching View
 * menu checks; each method logs any exception through VRLog and skips its remaining steps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;


using DSS.GUIControlLib;
using DSS.GUIResourceLib;
using DSS.DssFormat;


namespace BririRa
{        
    /// <summary>
    /// Embedded Component - TEW MainWindow
    /// </summary>
    public partial class TEWMainWnd : Form
    {
        #region Initialize

        /// <summary>
        /// Initialize Toolbar
        /// </summary>
        private void InitializeToolbar()
        {
            // An exception from any step below is logged and ends the method at that point, so
            // later steps such as re-adding the toolbars to the panel or applying visibility flags
            // are skipped.
            try
            {
                // Captions are set before the toolbars are moved, and the default layout below
                // reads each toolbar's Width and Height as they stand at that point.
                SetToolbarText();

                // Icon size 변경
                if (_oUsrWcTCWOptionManager.uiIconSize == 0)
                {
                    // A stored icon size of 0 selects 22-pixel icons; any other value selects
                    // 32-pixel icons.
                    iconSize = CommonMethods.IconSize.Size22;
                }
                else
                {
                    iconSize = CommonMethods.IconSize.Size32;
                }
                // The choice is kept in the iconSize field as well as passed to ChangeIconSize, so
                // other code in the class can read the current size.
                ChangeIconSize(iconSize);

                InitializeContextMenu();

                // 툴바 위치저장 정보 불러오기
                RestoreToolBar();

                // 툴바 위치 재설정
                toolStripContainer1.TopToolStripPanel.Controls.Remove(tcwFileToolbar);
                // All five toolbars leave the top panel so that each can be added back after its
                // Location is set, and the panel then receives them at the new coordinates rather
                // than their current placement.
                toolStripContainer1.TopToolStripPanel.Controls.Remove(tcwVoiceInfoToolbar);
                toolStripContainer1.TopToolStripPanel.Controls.Remove(tcwDictationToolbar);
                toolStripContainer1.TopToolStripPanel.Controls.Remove(tcwFontToolbar);
                toolStripContainer1.TopToolStripPanel.Controls.Remove(tcwEditToolbar);

                // Ten zero coordinates across the five saved entries are treated as no saved
                // layout and select the default arrangement; if even one coordinate is nonzero,
                // all five toolbars use their saved values.
                if (_oUsrWcTCWOptionManager.clsTbFile.uiPositionX == 0 && _oUsrWcTCWOptionManager.clsTbFile.uiPositionY == 0
                    && _oUsrWcTCWOptionManager.clsTbEdit.uiPositionX == 0 && _oUsrWcTCWOptionManager.clsTbEdit.uiPositionY == 0
                    && _oUsrWcTCWOptionManager.clsTbVoiceInfo.uiPositionX == 0 && _oUsrWcTCWOptionManager.clsTbVoiceInfo.uiPositionY == 0
                    && _oUsrWcTCWOptionManager.clsTbDictation.uiPositionX == 0 && _oUsrWcTCWOptionManager.clsTbDictation.uiPositionY == 0
                    && _oUsrWcTCWOptionManager.clsTbFormatting.uiPositionX == 0 && _oUsrWcTCWOptionManager.clsTbFormatting.uiPositionY == 0)
                {
                    // FILE Toolbar
                    tcwFileToolbar.Location = new Point(0, 0);
                    // The default layout has three rows: file and voice info side by side at y 0,
                    // dictation alone one file-toolbar height down, then font and edit side by
                    // side below that. With the file toolbar 200 wide and 25 high and dictation 25
                    // high, voice info goes to (200,0), dictation to (0,25) and font to (0,50).
                    toolStripContainer1.TopToolStripPanel.Controls.Add(tcwFileToolbar);

                    // VOICE Toolbar
                    tcwVoiceInfoToolbar.Location = new Point(tcwFileToolbar.Location.X + tcwFileToolbar.Size.Width, 0);
                    // Voice info starts exactly at the file toolbar's right edge with no gap, so
                    // its position depends on the file toolbar's width after icons and captions
                    // were applied.
                    toolStripContainer1.TopToolStripPanel.Controls.Add(tcwVoiceInfoToolbar);

                    // DICTATION Toolbar
                    tcwDictationToolbar.Location = new Point(0, tcwFileToolbar.Size.Height);
                    toolStripContainer1.TopToolStripPanel.Controls.Add(tcwDictationToolbar);

                    // FONT Toolbar
                    tcwFontToolbar.Location = new Point(0, tcwFileToolbar.Size.Height + tcwDictationToolbar.Size.Height);
                    toolStripContainer1.TopToolStripPanel.Controls.Add(tcwFontToolbar);

                    // EDIT Toolbar
                    tcwEditToolbar.Location = new Point(tcwFontToolbar.Location.X + tcwFontToolbar.Size.Width, tcwFileToolbar.Size.Height + tcwDictationToolbar.Size.Height);
                    // Edit shares the font row's y and starts at the font toolbar's right edge, so
                    // in the example above it lands at (font width, 50).
                    toolStripContainer1.TopToolStripPanel.Controls.Add(tcwEditToolbar);
                }
                else
                {
                    // FILE Toolbar
                    tcwFileToolbar.Location = new Point((int)_oUsrWcTCWOptionManager.clsTbFile.uiPositionX, (int)_oUsrWcTCWOptionManager.clsTbFile.uiPositionY);
                    // EDIT Toolbar
                    tcwEditToolbar.Location = new Point((int)_oUsrWcTCWOptionManager.clsTbEdit.uiPositionX, (int)_oUsrWcTCWOptionManager.clsTbEdit.uiPositionY);
                    // VOICE Toolbar
                    tcwVoiceInfoToolbar.Location = new Point((int)_oUsrWcTCWOptionManager.clsTbVoiceInfo.uiPositionX, (int)_oUsrWcTCWOptionManager.clsTbVoiceInfo.uiPositionY);
                    // DICTATION Toolbar
                    tcwDictationToolbar.Location = new Point((int)_oUsrWcTCWOptionManager.clsTbDictation.uiPositionX, (int)_oUsrWcTCWOptionManager.clsTbDictation.uiPositionY);
                    // FONT Toolbar
                    tcwFontToolbar.Location = new Point((int)_oUsrWcTCWOptionManager.clsTbFormatting.uiPositionX, (int)_oUsrWcTCWOptionManager.clsTbFormatting.uiPositionY);

                    // Saved coordinates are only assigned above; SetToolbarPosition adds the
                    // toolbars to the panel and may shift some of them right to clear overlaps, so
                    // a toolbar can end up at an X different from its saved value.
                    SetToolbarPosition(new Control[] { tcwFileToolbar, tcwVoiceInfoToolbar, tcwDictationToolbar, tcwFontToolbar, tcwEditToolbar });
                }

                // set toolbar enable/disable 
                if (_oUsrWcTCWOptionManager.clsTbFile.uiEnabled == 0)
                {
                    // An uiEnabled of 0 hides the toolbar and clears its View menu check, and any
                    // other value shows it and sets the check, keeping menu state and visibility
                    // in step; the edit, voice-info and dictation toolbars below follow the same
                    // rule.
                    tcwFileToolbar.Visible = false;
                    tcwViewMITBFile.Checked = false;
                }
                else
                {
                    tcwFileToolbar.Visible = true;
                    tcwViewMITBFile.Checked = true;
                }
                if (_oUsrWcTCWOptionManager.clsTbEdit.uiEnabled == 0)
                {
                    tcwEditToolbar.Visible = false;
                    tcwViewMITBEdit.Checked = false;
                }
                else
                {
                    tcwEditToolbar.Visible = true;
                    tcwViewMITBEdit.Checked = true;
                }
                if (_oUsrWcTCWOptionManager.clsTbVoiceInfo.uiEnabled == 0)
                {
                    tcwVoiceInfoToolbar.Visible = false;
                    tcwViewMITBVoiceInformation.Checked = false;
                }
                else
                {
                    tcwVoiceInfoToolbar.Visible = true;
                    tcwViewMITBVoiceInformation.Checked = true;
                }

                if (_oUsrWcTCWOptionManager.clsTbDictation.uiEnabled == 0)
                {
                    tcwDictationToolbar.Visible = false;
                    tcwViewMITBDictation.Checked = false;
                }
                else
                {
                    tcwDictationToolbar.Visible = true;
                    tcwViewMITBDictation.Checked = true;
                }

                // The status bar follows the same 0-hides rule through uiStatusBar. The font
                // toolbar has no enabled flag applied in this method, so its Visible state stays
                // as it already was.
                if (_oUsrWcTCWOptionManager.uiStatusBar == 0)
                {
                    tcwStatusbarMainWnd.Visible = false;
                    tcwViewMIStatusBar.Checked = false;
                }
                else
                {
                    tcwStatusbarMainWnd.Visible = true;
                    tcwViewMIStatusBar.Checked = true;
                }
            }
            catch (Exception ex)
            {
                //LOGGER
                VRLog.Output(VRLog.LogType.Error, ModuleName, "InitializeToolbar", ex.Message);
            }
        }
        #endregion

        #region Toolbar Function
        /// <summary>
        /// 툴바 위치 설정
        /// </summary>
        /// <param name="controls">Control List</param>
        private void SetToolbarPosition(Control[] controls)
        {
            try
            {
                // The array is copied into a List so it can be sorted without reordering the
                // caller's array.
                List<Control> lstControls = new List<Control>();

                foreach (Control tempControl in controls)
                {
                    lstControls.Add(tempControl);
                }

                CompareLocationY comparer = new CompareLocationY();
                // CompareLocationY sets the add order. List.Sort is not stable, so controls the
                // comparer treats as equal may be added in any order among themselves.
                lstControls.Sort(comparer);


                for (int i = 0; i < lstControls.Count; i++)
                {
                    Control tempControl = lstControls[i];

                    // The first control goes into the panel unchanged. Each later one is passed to
                    // ReviceControl first, which checks it only against controls already in the
                    // panel, so the sort order decides which toolbar keeps its saved X and which
                    // gets pushed right.
                    if (i != 0)
                    {
                        ReviceControl(ref tempControl);
                    }
                    // Each control enters the panel right after its adjustment, so the
                    // ReviceControl check for the next control sees it.
                    toolStripContainer1.TopToolStripPanel.Controls.Add(tempControl);
                }
            }
            catch (Exception ex)
            {
                //LOGGER
                VRLog.Output(VRLog.LogType.Error, ModuleName, "SetToolbarPosition", ex.Message);
            }
        }

        /// <summary>
        /// TopToolStrip에 붙이기 위해 Control X위치 재조정
        /// </summary>
        /// <param name="targetObj"></param>
        private void ReviceControl(ref Control targetObj)
        {
            try
            {
                // isRevice records whether any shift happened in this pass. A shift can create a
                // new overlap with a control already checked earlier in the same loop, so another
                // full pass is then needed.
                bool isRevice = false;
                foreach (Control tempControl in toolStripContainer1.TopToolStripPanel.Controls)
                {
                    // Only controls with exactly the same Y count as the same row; a toolbar that
                    // is even one pixel higher or lower is never used to shift the target.
                    if (targetObj.Location.Y == tempControl.Location.Y)
                    {
                        // Only the target's left edge is compared with the other control's right
                        // edge, so any same-row control whose right edge is at or beyond the
                        // target's X pushes it, including one lying further right. Example: a file
                        // toolbar at (0,0) that is 200 wide moves a target at (150,0) to 201.
                        if (targetObj.Location.X <= (tempControl.Location.X + tempControl.Size.Width))
                        {
                            // The +1 places the target one pixel past the other control's right
                            // edge.
                            targetObj.Location = new Point((tempControl.Location.X + tempControl.Size.Width) + 1, targetObj.Location.Y);
                            isRevice = true;
                        }
                    }
                }

                if (isRevice)
                {
                    // The scan repeats until a pass moves nothing. Continuing the example, with a
                    // second control at (210,0) that is 100 wide, the first pass moves the target
                    // to 201 and then to 311. The next pass finds 311 past both right edges, 200
                    // and 310, and stops.
                    ReviceControl(ref targetObj);
                }
            }
            catch (Exception ex)
            {
                //LOGGER
                VRLog.Output(VRLog.LogType.Error, ModuleName, "ReviceControl", ex.Message);
            }
        }
        #endregion

        #region 메뉴/ 툴바 Text 설정
        /// <summary>
        /// Initialize 메뉴 설정
        /// </summary>
        private void InitialilzeMenu()
        {
            // Menu texts come from Glossary.GetString by numeric id and images from
            // Accessor.GetImage by name. Every image name here except Contents ends in _22,
            // regardless of the icon size InitializeToolbar chose for the toolbars.
            try
            {
                // 메뉴 - 파일 : 3163
                tcwFileMenu.Text = Glossary.GetString(3163);
                // Each menu item reads the same glossary id as its toolbar button in
                // SetToolbarText, here 2410. The menu uses GetString rather than
                // GetStringTrimAccesskey, so menu and button can show different forms of one
                // entry.
                tcwFileMICopyToClipboard.Text = Glossary.GetString(2410);
                tcwFileMICopyToClipboard.Image = Accessor.GetImage("VRE_TB_CopyToClipboard_22");
                tcwFileMISave.Text = Glossary.GetString(2257);
                tcwFileMISave.Image = Accessor.GetImage("VRE_TB_Save_22");
                tcwFileMIFinished.Text = Glossary.GetString(3164);
                tcwFileMIFinished.Image = Accessor.GetImage("VRE_TB_Finished_22");
                tcwFileMIPending.Text = Glossary.GetString(3165);
                tcwFileMIPending.Image = Accessor.GetImage("VRE_TB_Pending_22");
                tcwFileMIPrint.Text = Glossary.GetString(3166);
                tcwFileMIPrint.Image = Accessor.GetImage("VRE_TB_Print_22");
                tcwFileMIPrintPreview.Text = Glossary.GetString(2258);
                tcwFileMIPrintPreview.Image = Accessor.GetImage("VRE_TB_PrintPrev_22");
                tcwFileMICancel.Text = Glossary.GetString(3167);
                tcwFileMICancel.Image = Accessor.GetImage("VRE_TB_Cancel_22");

                // 메뉴 - 편집 : 3168
                tcwEditMenu.Text = Glossary.GetString(3168);
                // Edit menu images use DM_TM_Icon names for undo and redo, while SetToolbarIcon_22
                // gives the matching toolbar buttons VRE_TB images, so those two come from
                // different resources.
                tcwEditMIUndo.Text = Glossary.GetString(3169);
                tcwEditMIUndo.Image = Accessor.GetImage("DM_TM_Icon_TB_Undo_22");
                tcwEditMIRedo.Text = Glossary.GetString(3170);
                tcwEditMIRedo.Image = Accessor.GetImage("DM_TM_Icon_TB_Redo_22");
                tcwEditMICut.Text = Glossary.GetString(3171);
                tcwEditMICut.Image = Accessor.GetImage("DM_TM_Icon_TB_Cut_22");
                tcwEditMICopy.Text = Glossary.GetString(3172);
                tcwEditMICopy.Image = Accessor.GetImage("DM_TM_Icon_TB_Copy_22");
                tcwEditMIPaste.Text = Glossary.GetString(3173);
                tcwEditMIPaste.Image = Accessor.GetImage("DM_TM_Icon_TB_Paste_22");
                tcwEditMIFind.Text = Glossary.GetString(3174);
                tcwEditMIFind.Image = Accessor.GetImage("VRE_TB_Find_22");

                // 메뉴 - 보기 : 3175
                tcwViewMenu.Text = Glossary.GetString(3175);
                // The View toolbar items get text only here; InitializeToolbar sets their Checked
                // state from the option manager's enabled flags.
                tcwViewMIToolBar.Text = Glossary.GetString(3176);
                tcwViewMITBFile.Text = Glossary.GetString(3177);
                tcwViewMITBEdit.Text = Glossary.GetString(3178);
                tcwViewMITBDictation.Text = Glossary.GetString(3179);
                tcwViewMITBVoiceInformation.Text = Glossary.GetString(3180);
                tcwViewMITBCustomize.Text = Glossary.GetString(3181);
                tcwViewMIStatusBar.Text = Glossary.GetString(3182);

                // 메뉴 - DICTATION : 3183
                tcwDictationMenu.Text = Glossary.GetString(3183);

                tcwDictationMIPlayStop.Text = Glossary.GetString(3184);
                tcwDictationMIPlayStop.Image = Accessor.GetImage("VRE_TB_PLAY_22");
                tcwDictationMIHome.Text = Glossary.GetString(3185);
                tcwDictationMIHome.Image = Accessor.GetImage("VRE_TB_HOME_22");
                tcwDictationMIRewind.Text = Glossary.GetString(3186);
                tcwDictationMIRewind.Image = Accessor.GetImage("VRE_TB_REW_22");
                tcwDictationMIFastForward.Text = Glossary.GetString(3187);
                tcwDictationMIFastForward.Image = Accessor.GetImage("VRE_TB_FF_22");
                tcwDictationMIEnd.Text = Glossary.GetString(3188);
                tcwDictationMIEnd.Image = Accessor.GetImage("VRE_TB_END_22");
                tcwDictationMIVolume.Text = Glossary.GetString(3189);
                tcwDictationMIVolume.Image = Accessor.GetImage("VRE_TB_Volume_22");
                // The volume, speed and tone up and down subitems get text but no image.
                tcwDictationMIVolUp.Text = Glossary.GetString(3190);
                tcwDictationMIVolDown.Text = Glossary.GetString(3191);
                tcwDictationMISpeed.Text = Glossary.GetString(3192);
                tcwDictationMISpeed.Image = Accessor.GetImage("VRE_TB_Speed_22");
                tcwDictationMISpeedUp.Text = Glossary.GetString(3193);
                tcwDictationMISpeedDown.Text = Glossary.GetString(3194);
                tcwDictationMITone.Text = Glossary.GetString(3195);
                tcwDictationMITone.Image = Accessor.GetImage("VRE_TB_Tone_22");
                tcwDictationMIToneUp.Text = Glossary.GetString(3196);
                tcwDictationMIToneDown.Text = Glossary.GetString(3197);
                // The speaker item reads glossary id 3345, whereas the select-speaker toolbar
                // button in SetToolbarText reads 1078, so their captions come from different
                // entries.
                tcwDictationMISpeaker.Image = Accessor.GetImage("VRE_TB_User_customize_22");
                tcwDictationMISpeaker.Text = Glossary.GetString(3345);

                // 메뉴 - 음성정보 : 3198
                tcwVoiceInfoMenu.Text = Glossary.GetString(3198);

                tcwVoiceInfoMIInformationWindow.Text = Glossary.GetString(3199);
                tcwVoiceInfoMIInformationWindow.Image = Accessor.GetImage("VRE_TB_Information_22");

                // 메뉴 - HELP : 3200
                tcwHelpMenu.Text = Glossary.GetString(3200);

                tcwHelpMIContents.Text = Glossary.GetString(3201);
                tcwHelpMIContents.Image = Accessor.GetImage("Contents");
                // Pixels of colour 192,192,192 in the Contents image are drawn as transparent.
                tcwHelpMIContents.ImageTransparentColor = Color.FromArgb(192, 192, 192);
                // F1 is bound as this item's shortcut, and ShowShortcutKeys displays the key
                // beside the item text.
                tcwHelpMIContents.ShortcutKeys = Keys.F1;
                tcwHelpMIContents.ShowShortcutKeys = true;
            }
            catch (Exception ex)
            {
                //LOGGER
                VRLog.Output(VRLog.LogType.Error, ModuleName, "InitialilzeMenu", ex.Message);
            }
        }

        /// <summary>
        /// 툴바 Text설정
        /// </summary>
        private void SetToolbarText()
        {
            // Each item's ToolTipText is read from the glossary first and then copied into Text,
            // so caption and tooltip match and each id is looked up once per item.
            try
            {
                // file
                // Copy to Clipboard
                tcwFileTBBtnCopyToClipboard.ToolTipText = Glossary.GetStringTrimAccesskey(2410);
                
                // Whether Text actually appears on a button depends on the item's DisplayStyle,
                // which this method does not set.
                tcwFileTBBtnCopyToClipboard.Text = tcwFileTBBtnCopyToClipboard.ToolTipText;

                tcwFileTBBtnSave.ToolTipText = Glossary.GetStringTrimAccesskey(2257);
                tcwFileTBBtnSave.Text = tcwFileTBBtnSave.ToolTipText;
                tcwFileTBBtnFinished.ToolTipText = Glossary.GetStringTrimAccesskey(3164);

                tcwFileTBBtnFinished.Text = tcwFileTBBtnFinished.ToolTipText;
                tcwFileTBBtnPending.ToolTipText = Glossary.GetStringTrimAccesskey(3165);

                tcwFileTBBtnPending.Text = tcwFileTBBtnPending.ToolTipText;

                // Print POP 3166
                tcwFileTBBtnPrint.ToolTipText = Glossary.GetStringTrimAccesskey(3166);

                tcwFileTBBtnPrint.Text = tcwFileTBBtnPrint.ToolTipText;
                tcwFileTBBtnPrintPreview.ToolTipText = Glossary.GetStringTrimAccesskey(2258);

                tcwFileTBBtnPrintPreview.Text = tcwFileTBBtnPrintPreview.ToolTipText;
                tcwFileTBBtnCancel.ToolTipText = Glossary.GetStringTrimAccesskey(3167);

                tcwFileTBBtnCancel.Text = tcwFileTBBtnCancel.ToolTipText;

                //Voice Info
                tcwVoiceInfoTBBtnInformationWindow.ToolTipText = Glossary.GetStringTrimAccesskey(3199);

                tcwVoiceInfoTBBtnInformationWindow.Text = tcwVoiceInfoTBBtnInformationWindow.ToolTipText;

                //Dictation Player
                //Play & Stop
                tcwDictationTBBtnPlayStop.ToolTipText = Glossary.GetStringTrimAccesskey(3184);

                tcwDictationTBBtnPlayStop.Text = tcwDictationTBBtnPlayStop.ToolTipText;
                tcwDictationTBBtnHome.ToolTipText = Glossary.GetStringTrimAccesskey(3185);

                tcwDictationTBBtnHome.Text = tcwDictationTBBtnHome.ToolTipText;
                tcwDictationTBBtnRewind.ToolTipText = Glossary.GetStringTrimAccesskey(3186);

                tcwDictationTBBtnRewind.Text = tcwDictationTBBtnRewind.ToolTipText;
                tcwDictationTBBtnFastForward.ToolTipText = Glossary.GetStringTrimAccesskey(3187);

                tcwDictationTBBtnFastForward.Text = tcwDictationTBBtnFastForward.ToolTipText;
                tcwDictationTBBtnEnd.ToolTipText = Glossary.GetStringTrimAccesskey(3188);

                tcwDictationTBBtnEnd.Text = tcwDictationTBBtnEnd.ToolTipText;
                tcwDictationTBBtnVolume.ToolTipText = Glossary.GetStringTrimAccesskey(3189);

                tcwDictationTBBtnVolume.Text = tcwDictationTBBtnVolume.ToolTipText;
                tcwDictationTBBtnSpeed.ToolTipText = Glossary.GetStringTrimAccesskey(3192);

                tcwDictationTBBtnSpeed.Text = tcwDictationTBBtnSpeed.ToolTipText;
                tcwDictationTBBtnTone.ToolTipText = Glossary.GetStringTrimAccesskey(3195);

                tcwDictationTBBtnTone.Text = tcwDictationTBBtnTone.ToolTipText;
                tcwDictationTBBtnSelectSpeaker.ToolTipText = Glossary.GetStringTrimAccesskey(1078);

                tcwDictationTBBtnSelectSpeaker.Text = tcwDictationTBBtnSelectSpeaker.ToolTipText;

                //Font
                tcwFontTBCmbFontName.ToolTipText = Glossary.GetStringTrimAccesskey(3202);

                // On the font name and font size combo boxes, assigning Text puts the tooltip
                // string into the box's edit area, where it remains until the box's text is
                // changed.
                tcwFontTBCmbFontName.Text = tcwFontTBCmbFontName.ToolTipText;
                tcwFontTBCmbFontSize.ToolTipText = Glossary.GetStringTrimAccesskey(3203);

                tcwFontTBCmbFontSize.Text = tcwFontTBCmbFontSize.ToolTipText;
                tcwFontTBBtnBold.ToolTipText = Glossary.GetStringTrimAccesskey(3204);

                tcwFontTBBtnBold.Text = tcwFontTBBtnBold.ToolTipText;
                tcwFontTBBtnItalic.ToolTipText = Glossary.GetStringTrimAccesskey(3205);

                tcwFontTBBtnItalic.Text = tcwFontTBBtnItalic.ToolTipText;
                tcwFontTBBtnUnderline.ToolTipText = Glossary.GetStringTrimAccesskey(3206);

                tcwFontTBBtnUnderline.Text = tcwFontTBBtnUnderline.ToolTipText;
                tcwFontTBBtnColor.ToolTipText = Glossary.GetStringTrimAccesskey(3211);

                tcwFontTBBtnColor.Text = tcwFontTBBtnColor.ToolTipText;
                tcwFontTBBtnAlignLeft.ToolTipText = Glossary.GetStringTrimAccesskey(3207);

                tcwFontTBBtnAlignLeft.Text = tcwFontTBBtnAlignLeft.ToolTipText;
                tcwFontTBBtnAlignCenter.ToolTipText = Glossary.GetStringTrimAccesskey(3208);

                tcwFontTBBtnAlignCenter.Text = tcwFontTBBtnAlignCenter.ToolTipText;
                tcwFontTBBtnAlignRight.ToolTipText = Glossary.GetStringTrimAccesskey(3209);

                tcwFontTBBtnAlignRight.Text = tcwFontTBBtnAlignRight.ToolTipText;
                tcwFontTBBtnBullet.ToolTipText = Glossary.GetStringTrimAccesskey(3210);

                tcwFontTBBtnBullet.Text = tcwFontTBBtnBullet.ToolTipText;

                //Edit
                tcwEditTBBtnUndo.ToolTipText = Glossary.GetStringTrimAccesskey(3169);

                // The edit button ids 3169 to 3174 are the same ones InitialilzeMenu uses for the
                // edit menu items.
                tcwEditTBBtnUndo.Text = tcwEditTBBtnUndo.ToolTipText;
                tcwEditTBBtnRedo.ToolTipText = Glossary.GetStringTrimAccesskey(3170);

                tcwEditTBBtnRedo.Text = tcwEditTBBtnRedo.ToolTipText;
                tcwEditTBBtnCut.ToolTipText = Glossary.GetStringTrimAccesskey(3171);

                tcwEditTBBtnCut.Text = tcwEditTBBtnCut.ToolTipText;
                tcwEditTBBtnCopy.ToolTipText = Glossary.GetStringTrimAccesskey(3172);

                tcwEditTBBtnCopy.Text = tcwEditTBBtnCopy.ToolTipText;
                tcwEditTBBtnPaste.ToolTipText = Glossary.GetStringTrimAccesskey(3173);

                tcwEditTBBtnPaste.Text = tcwEditTBBtnPaste.ToolTipText;
                tcwEditTBBtnFind.ToolTipText = Glossary.GetStringTrimAccesskey(3174);

                tcwEditTBBtnFind.Text = tcwEditTBBtnFind.ToolTipText;
            }
            catch (Exception ex)
            {
                //LOGGER
                VRLog.Output(VRLog.LogType.Error, ModuleName, "SetToolbarText", ex.Message);
            }
        }
        #endregion

        #region 툴바 Icon 설정

        /// <summary>
        /// 툴바 아이콘 변경 (22)
        /// </summary>
        private void SetToolbarIcon_22()
        {
            // Each toolbar gets an ImageScalingSize of 22 by 22 before its items receive images
            // whose names end in _22, so items that scale their images are drawn at that size.
            try
            {
                //File
                tcwFileToolbar.ImageScalingSize = new Size(22, 22);

                tcwFileTBBtnCopyToClipboard.Image = Accessor.GetImage("VRE_TB_CopyToClipboard_22");
                tcwFileTBBtnSave.Image = Accessor.GetImage("VRE_TB_Save_22");
                tcwFileTBBtnFinished.Image = Accessor.GetImage("VRE_TB_Finished_22");
                tcwFileTBBtnPending.Image = Accessor.GetImage("VRE_TB_Pending_22");
                tcwFileTBBtnPrint.Image = Accessor.GetImage("VRE_TB_Print_22");
                tcwFileTBBtnPrintPreview.Image = Accessor.GetImage("VRE_TB_PrintPrev_22");
                tcwFileTBBtnCancel.Image = Accessor.GetImage("VRE_TB_Cancel_22");

                //Voice Info
                tcwVoiceInfoToolbar.ImageScalingSize = new Size(22, 22);

                tcwVoiceInfoTBBtnInformationWindow.Image = Accessor.GetImage("VRE_TB_Information_22");

                //Dictation Player
                tcwDictationToolbar.ImageScalingSize = new Size(22, 22);

                //Play & Stop
                tcwDictationTBBtnPlayStop.Image = Accessor.GetImage("VRE_TB_PLAY_22");
                tcwDictationTBBtnHome.Image = Accessor.GetImage("VRE_TB_HOME_22");
                tcwDictationTBBtnRewind.Image = Accessor.GetImage("VRE_TB_REW_22");
                tcwDictationTBBtnFastForward.Image = Accessor.GetImage("VRE_TB_FF_22");
                tcwDictationTBBtnEnd.Image = Accessor.GetImage("VRE_TB_END_22");
                tcwDictationTBBtnVolume.Image = Accessor.GetImage("VRE_TB_Volume_22");
                tcwDictationTBBtnSpeed.Image = Accessor.GetImage("VRE_TB_Speed_22");
                tcwDictationTBBtnTone.Image = Accessor.GetImage("VRE_TB_Tone_22");

                //speaker
                tcwDictationTBBtnSelectSpeaker.Image = Accessor.GetImage("VRE_TB_User_customize_22");

                //Font
                tcwFontToolbar.ImageScalingSize = new Size(22, 22);

                // Only the font buttons receive images; the font name and size combo boxes are
                // left as they are.
                tcwFontTBBtnBold.Image = Accessor.GetImage("VRE_TB_Bold_22");
                tcwFontTBBtnItalic.Image = Accessor.GetImage("VRE_TB_Italic_22");
                tcwFontTBBtnUnderline.Image = Accessor.GetImage("VRE_TB_Underbar_22");
                tcwFontTBBtnColor.Image = Accessor.GetImage("VRE_TB_Color_22");

                tcwFontTBBtnAlignLeft.Image = Accessor.GetImage("VRE_TB_Left_22");
                tcwFontTBBtnAlignCenter.Image = Accessor.GetImage("VRE_TB_Central_22");
                tcwFontTBBtnAlignRight.Image = Accessor.GetImage("VRE_TB_Right_22");
                tcwFontTBBtnBullet.Image = Accessor.GetImage("VRE_TB_Bullet_22");

                //Edit
                tcwEditToolbar.ImageScalingSize = new Size(22, 22);

                // Undo and redo use VRE_TB image names while cut, copy and paste use DM_TM_Icon
                // names, the same three that the edit menu uses.
                tcwEditTBBtnUndo.Image = Accessor.GetImage("VRE_TB_Undo_22");
                tcwEditTBBtnRedo.Image = Accessor.GetImage("VRE_TB_Redo_22");
                tcwEditTBBtnCut.Image = Accessor.GetImage("DM_TM_Icon_TB_Cut_22");
                tcwEditTBBtnCopy.Image = Accessor.GetImage("DM_TM_Icon_TB_Copy_22");
                tcwEditTBBtnPaste.Image = Accessor.GetImage("DM_TM_Icon_TB_Paste_22");
                tcwEditTBBtnFind.Image = Accessor.GetImage("VRE_TB_Find_22");
            }
            catch (Exception ex)
            {
                //LOGGER
                VRLog.Output(VRLog.LogType.Error, ModuleName, "SetToolbarIcon_22", ex.Message);
            }
        }
        #endregion
    }
}
