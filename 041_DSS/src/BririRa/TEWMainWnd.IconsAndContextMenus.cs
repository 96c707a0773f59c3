#region Include

//.NETPackage
using System;
using System.Data;
using System.Drawing;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

//Dss
using DSS.GUIControlLib;
using DSS.GUIResourceLib;
using VRMCommon;

#endregion Include

namespace BririRa
{
    public partial class TEWMainWnd : Form
    {

        #region Private Methods

        #region Uinit

        /// <summary>
        /// Loads the 32-pixel images for the File, VoiceInfo, Dictation, Font and Edit toolbars
        /// from Accessor by resource key. Each toolbar's ImageScalingSize is set to 32x32 before
        /// its buttons get images, so the toolbar lays them out at that size. The whole body is one
        /// try block: if any GetImage call or assignment throws, the buttons after it keep their
        /// previous images and only the exception message is logged.
        /// </summary>
        private void SetToolbarIcon_32()
        {
            try
            {
                //FileToolbar
                this.tcwFileToolbar.ImageScalingSize = new System.Drawing.Size(32, 32);
                // Each button gets a separate resource key with a _32 suffix. The Japanese
                // trailing comments label the button's action.
                this.tcwFileTBBtnCopyToClipboard.Image = Accessor.GetImage("VRE_TB_CopyToClipboard_32");  //コピー
                this.tcwFileTBBtnSave.Image = Accessor.GetImage("VRE_TB_Save_32");                              //一時保存
                this.tcwFileTBBtnFinished.Image = Accessor.GetImage("VRE_TB_Finished_32");                      //本保存
                this.tcwFileTBBtnPending.Image = Accessor.GetImage("VRE_TB_Pending_32");                        //再生待ち
                this.tcwFileTBBtnPrint.Image = Accessor.GetImage("VRE_TB_Print_32");                            //印刷
                this.tcwFileTBBtnPrintPreview.Image = Accessor.GetImage("VRE_TB_PrintPrev_32");                 //印刷プレビュー
                this.tcwFileTBBtnCancel.Image = Accessor.GetImage("VRE_TB_Cancel_32");                          //やり直し

                //VoiceInfoToolbar
                this.tcwVoiceInfoToolbar.ImageScalingSize = new System.Drawing.Size(32, 32);
                // The VoiceInfo toolbar has one button that gets an image here.
                this.tcwVoiceInfoTBBtnInformationWindow.Image = Accessor.GetImage("VRE_TB_Information_32");    //録音情報 

                //DictationToolbar
                this.tcwDictationToolbar.ImageScalingSize = new System.Drawing.Size(32, 32);
                // The Dictation buttons follow the same pattern, with upper-case keys for the
                // transport buttons.
                this.tcwDictationTBBtnPlayStop.Image = Accessor.GetImage("VRE_TB_PLAY_32");          //再生/停止
                this.tcwDictationTBBtnHome.Image = Accessor.GetImage("VRE_TB_HOME_32");              //頭出し
                this.tcwDictationTBBtnRewind.Image = Accessor.GetImage("VRE_TB_REW_32");             //プレイを2分戻す
                this.tcwDictationTBBtnFastForward.Image = Accessor.GetImage("VRE_TB_FF_32");         //プレイを2分送る
                this.tcwDictationTBBtnEnd.Image = Accessor.GetImage("VRE_TB_END_32");                //末尾送り
                this.tcwDictationTBBtnVolume.Image = Accessor.GetImage("VRE_TB_Volume_32");          //音量
                this.tcwDictationTBBtnSpeed.Image = Accessor.GetImage("VRE_TB_Speed_32");            //再生速度
                this.tcwDictationTBBtnTone.Image = Accessor.GetImage("VRE_TB_Tone_32");              //音の高さ
                this.tcwDictationTBBtnSelectSpeaker.Image = Accessor.GetImage("VRE_TB_User_customize_32");    //ユーザカスタマイズ

                //FontToolbar
                this.tcwFontToolbar.ImageScalingSize = new System.Drawing.Size(32, 32);
                this.tcwFontTBBtnBold.Image = Accessor.GetImage("VRE_TB_Bold_32");                    //太字
                this.tcwFontTBBtnItalic.Image = Accessor.GetImage("VRE_TB_Italic_32");                //斜体
                this.tcwFontTBBtnUnderline.Image = Accessor.GetImage("VRE_TB_Underbar_32");           //下線
                this.tcwFontTBBtnColor.Image = Accessor.GetImage("VRE_TB_Color_32");                  //文字色
                this.tcwFontTBBtnAlignLeft.Image = Accessor.GetImage("VRE_TB_Left_32");               //ブロック方向左寄せ
                this.tcwFontTBBtnAlignCenter.Image = Accessor.GetImage("VRE_TB_Central_32");          //ブロック方向中央揃え
                this.tcwFontTBBtnAlignRight.Image = Accessor.GetImage("VRE_TB_Right_32");             //ブロック方向右寄せ
                this.tcwFontTBBtnBullet.Image = Accessor.GetImage("VRE_TB_Bullet_32");                //箇条書き/番号付け

                //EditToolbar
                this.tcwEditToolbar.ImageScalingSize = new System.Drawing.Size(32, 32);
                this.tcwEditTBBtnUndo.Image = Accessor.GetImage("VRE_TB_Undo_32");                    //編集を元に戻す
                this.tcwEditTBBtnRedo.Image = Accessor.GetImage("VRE_TB_Redo_32");                    //編集を戻す
                // Cut, Copy and Paste use keys with a different prefix from the other Edit
                // buttons. The only requirement is that the key exists in Accessor's resources.
                this.tcwEditTBBtnCut.Image = Accessor.GetImage("DM_TM_Icon_TB_Cut_32");               //切り取り
                this.tcwEditTBBtnCopy.Image = Accessor.GetImage("DM_TM_Icon_TB_Copy_32");             //コピー
                this.tcwEditTBBtnPaste.Image = Accessor.GetImage("DM_TM_Icon_TB_Paste_32");           //貼り付け
                this.tcwEditTBBtnFind.Image = Accessor.GetImage("VRE_TB_Find_32");                    //検索・置換

            }
            catch (Exception ex)
            {
                // The failure is logged with ModuleName and this method's name. Only ex.Message is
                // written, so no stack trace is recorded.
                VRLog.Output(VRLog.LogType.Error, ModuleName, "SetToolbarIcon_32", ex.Message);
            }
        }


        #endregion




        #endregion

        #region Public Methods

        #region Uinit

        /// <summary>
        /// Switches every toolbar between the 22- and 32-pixel icon sets, then fixes each toolbar's
        /// height or auto-sizing to match. Errors are caught and logged, so callers never see an
        /// exception, and a failure part-way leaves the toolbars partly updated.
        /// </summary>
        public void ChangeIconSize(CommonMethods.IconSize size)
        {
            try
            {

                // The field is stored before anything else, so it records the requested size even
                // if loading the icons later throws.
                this.iconSize = size;

                // The switch has no default case. Any other enum value leaves the images
                // unchanged, but it still falls into the 39-pixel height branch below.
                switch (size)
                {
                    case CommonMethods.IconSize.Size22:
                        SetToolbarIcon_22();
                        break;

                    case CommonMethods.IconSize.Size32:
                        SetToolbarIcon_32();
                        break;
                }

                // The height for empty toolbars is derived from the stored size, not from the
                // argument directly. Size22 gives 29 and anything else gives 39, which is 7 pixels
                // above the icon size in both cases.
                int newHeight = 0;
                if(iconSize == CommonMethods.IconSize.Size22)
                {
                    newHeight = 29;
                }
                else
                {
                    newHeight = 39;
                }

                // An empty toolbar has nothing for AutoSize to measure. It is therefore given a
                // fixed size, 5 pixels wide and newHeight tall (for example 5x39 with 32-pixel
                // icons). A toolbar with items goes back to AutoSize so it fits its buttons. The
                // same check is repeated for each of the five toolbars.
                if (tcwFileToolbar.Items.Count < 1)
                {
                    tcwFileToolbar.AutoSize = false;
                    tcwFileToolbar.Size = new System.Drawing.Size(5, newHeight);
                }
                else
                {
                    tcwFileToolbar.AutoSize = true;
                }

                if (tcwEditToolbar.Items.Count < 1)
                {
                    tcwEditToolbar.AutoSize = false;
                    tcwEditToolbar.Size = new System.Drawing.Size(5, newHeight);
                }
                else
                {
                    tcwEditToolbar.AutoSize = true;
                }

                if (tcwVoiceInfoToolbar.Items.Count < 1)
                {
                    tcwVoiceInfoToolbar.AutoSize = false;
                    tcwVoiceInfoToolbar.Size = new System.Drawing.Size(5, newHeight);
                }
                else
                {
                    tcwVoiceInfoToolbar.AutoSize = true;
                }

                if (tcwDictationToolbar.Items.Count < 1)
                {
                    tcwDictationToolbar.AutoSize = false;
                    tcwDictationToolbar.Size = new System.Drawing.Size(5, newHeight);
                }
                else
                {
                    tcwDictationToolbar.AutoSize = true;
                }

                if (tcwFontToolbar.Items.Count < 1)
                {
                    tcwFontToolbar.AutoSize = false;
                    tcwFontToolbar.Size = new System.Drawing.Size(5, newHeight);
                }
                else
                {
                    tcwFontToolbar.AutoSize = true;
                }
            }
            catch (Exception ex)
            {
                // Logged like the other methods, so a failed resize is silent to the user.
                VRLog.Output(VRLog.LogType.Error, ModuleName, "ChangeIconSize", ex.Message);
            }
        }

        /// <summary>
        /// Builds each toolbar's right-click menu by mirroring the toolbar's items, followed by a
        /// separator and a reset entry. Four toolbars use the shared CreateContextMenu. The Font
        /// toolbar is handled inline because its two combo boxes have no text but still need menu
        /// entries. The method indexes menu items from zero, so each context menu must be empty
        /// when this runs; calling it twice would append duplicates and rename the first entries.
        /// </summary>
        private void InitializeContextMenu()
        {
            try
            {
                CreateContextMenu(tcwFileToolbar, tcwContextMenuFile, new System.EventHandler(this.FileContextEvent), new System.EventHandler(this.FileContextReset));
                CreateContextMenu(tcwEditToolbar, tcwContextMenuEdit, new System.EventHandler(this.EditContextEvent), new System.EventHandler(this.EditvrContextReset));
                CreateContextMenu(tcwVoiceInfoToolbar, tcwContextMenuVoiceInfo, new System.EventHandler(this.VoiceInfoContextEvent), new System.EventHandler(this.VoiceInfoContextReset));
                CreateContextMenu(tcwDictationToolbar, tcwContextMenuDictation, new System.EventHandler(this.DictationContextEvent), new System.EventHandler(this.DictationContextReset));

                // toolStripCount tracks the menu's index, which falls behind the toolbar's index
                // whenever an item is skipped. For example, the toolbar items Bold, separator,
                // Italic are at indexes 0, 1, 2. They become menu items 0 and 1, so Italic is
                // renamed through Items[1], not Items[2].
                int toolStripCount = 0;
                for (int item = 0; item < tcwFontToolbar.Items.Count; item++)
                {
                    // A toolbar item with text is mirrored with its text, image and name. All
                    // mirrored items share FontContextEvent as their handler.
                    if (tcwFontToolbar.Items[item].Text != string.Empty)
                    {
                        tcwContextMenuFont.Items.Add(tcwFontToolbar.Items[item].Text, tcwFontToolbar.Items[item].Image, new System.EventHandler(this.FontContextEvent));
                        tcwContextMenuFont.Items[toolStripCount].Name = tcwFontToolbar.Items[item].Name;
                        ToolStripMenuItem MenuItem = (ToolStripMenuItem)tcwContextMenuFont.Items[toolStripCount];
                        toolStripCount++;
                    }
                    else
                    {
                        // The font-name combo has no text, so its menu entry gets glossary string
                        // 3259 as both its Text and its Name. FontContextEvent therefore sees the
                        // glossary text as the sender's Name, not the combo's control name.
                        if (tcwFontToolbar.Items[item].Name == "tcwFontTBCmbFontName")
                        {
                            tcwContextMenuFont.Items.Add(Glossary.GetStringTrimAccesskey(3259), null, new System.EventHandler(this.FontContextEvent));
                            tcwContextMenuFont.Items[toolStripCount].Name = Glossary.GetStringTrimAccesskey(3259);
                            ToolStripMenuItem MenuItem = (ToolStripMenuItem)tcwContextMenuFont.Items[toolStripCount];
                            toolStripCount++;
                        }
                        else if (tcwFontToolbar.Items[item].Name == "tcwFontTBCmbFontSize")
                        {
                            tcwContextMenuFont.Items.Add(Glossary.GetStringTrimAccesskey(3260), null, new System.EventHandler(this.FontContextEvent));
                            tcwContextMenuFont.Items[toolStripCount].Name = Glossary.GetStringTrimAccesskey(3260);
                            ToolStripMenuItem MenuItem = (ToolStripMenuItem)tcwContextMenuFont.Items[toolStripCount];
                            toolStripCount++;
                        }
                    }
                }
                // Every menu ends with a separator and a glossary-1121 entry wired to that
                // toolbar's reset handler, here FontContextReset.
                ToolStripSeparator separator = new ToolStripSeparator();
                tcwContextMenuFont.Items.Add(separator);
                tcwContextMenuFont.Items.Add(Glossary.GetString(1121), null, new System.EventHandler(this.FontContextReset));
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "InitializeContextMenu", ex.Message);
            }
        }

        /// <summary>
        /// Mirrors every toolbar item that has text into the given context menu. Each menu item
        /// reuses the toolbar item's text, its current Image and its Name. All mirrored items are
        /// wired to oEventHandler, and a final reset entry is wired to oEventHandler1. Later calls
        /// to SetToolbarIcon_32 change only the toolbar buttons' images, so the menu keeps the
        /// images it received here.
        /// </summary>
        private void CreateContextMenu(ToolStrip oToolStrip, ContextMenuStrip oContextMenuStrip, System.EventHandler oEventHandler, System.EventHandler oEventHandler1)
        {
            try
            {
                int toolStripCount = 0;

                // Items with empty text are skipped, so separators and text-less controls get no
                // menu entry. toolStripCount keeps the menu index aligned with the items actually
                // added.
                for (int item = 0; item < oToolStrip.Items.Count; item++)
                {
                    if (oToolStrip.Items[item].Text != string.Empty)
                    {
                        oContextMenuStrip.Items.Add(oToolStrip.Items[item].Text, oToolStrip.Items[item].Image, oEventHandler);
                        // All mirrored entries share one handler, so the copied Name is what lets
                        // the handler tell them apart through the sender.
                        oContextMenuStrip.Items[toolStripCount].Name = oToolStrip.Items[item].Name;
                        ToolStripMenuItem MenuItem = (ToolStripMenuItem)oContextMenuStrip.Items[toolStripCount];
                        toolStripCount++;
                    }
                }
                ToolStripSeparator separator = new ToolStripSeparator();
                // The separator and reset entry are added after the loop. An empty or entirely
                // text-less toolbar therefore still gets a menu containing just these two entries.
                oContextMenuStrip.Items.Add(separator);
                oContextMenuStrip.Items.Add(Glossary.GetString(1121), null, oEventHandler1);
            }
            catch (Exception ex)
            {
                // An exception here leaves a partly built menu and is only logged, with the method
                // name as context.
                VRLog.Output(VRLog.LogType.Error, ModuleName, "CreateContextMenu", ex.Message);
            }
        }
        #endregion Uinit
        #endregion Public Methods

    }//class TEWMainWnd

}//namespace BririRa
