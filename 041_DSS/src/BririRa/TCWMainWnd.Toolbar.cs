/*
 * Sets up the toolbars of the main window: each button's caption and tooltip from Glossary string
 * ids, its icon from Accessor at 22 or 32 pixels, the size of empty toolbars, and one context menu
 * per toolbar that mirrors that toolbar's buttons. ChangeIconSize records the chosen size in
 * iconSize, loads the matching image set, and then fixes the height of any toolbar with no items.
 * InitializeContextMenu copies each toolbar item's Text, Image and Name into a menu entry and
 * skips items whose Text is empty. Captions therefore have to be set before the menus are built.
 * Each method catches its own exceptions and logs them through VRLog, so a failure stops partway
 * and keeps the assignments made before it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using DSS;
using DSS.GUIControlLib;
using static DSS.GUIControlLib.CommonMethods;
using DSS.GUIResourceLib;

namespace BririRa
{
	/// <summary>
	/// TCWMainWnd의 요약 설명입니다.
	/// </summary>
	public partial class TCWMainWnd : System.Windows.Forms.Form
	{
		#region	툴바 관련 정의

		#region 매개변수

		#endregion 매개변수

		/// <summary>
		/// Gives each toolbar control a localized tooltip from a Glossary id, then copies that
		/// tooltip into Text so the caption and the tooltip always match. Within each pair the
		/// tooltip must be assigned first because Text is read from it; swapping the two lines
		/// would copy the previous tooltip. These Text values also drive InitializeContextMenu,
		/// which turns only items with non-empty Text into menu entries.
		/// </summary>
		private void SetToolbarText()
		{
			try
			{
				tcwFileTBBtnCopyToClipboard.ToolTipText = Glossary.GetStringTrimAccesskey( 2410 );
				tcwFileTBBtnCopyToClipboard.Text = tcwFileTBBtnCopyToClipboard.ToolTipText;

				tcwFileTBBtnSave.ToolTipText = Glossary.GetStringTrimAccesskey( 2257 );
				tcwFileTBBtnSave.Text = tcwFileTBBtnSave.ToolTipText;
				
				tcwFileTBBtnFinished.ToolTipText = Glossary.GetStringTrimAccesskey( 3164 );
				tcwFileTBBtnFinished.Text = tcwFileTBBtnFinished.ToolTipText;
				
				tcwFileTBBtnPending.ToolTipText = Glossary.GetStringTrimAccesskey( 3165 );
				tcwFileTBBtnPending.Text = tcwFileTBBtnPending.ToolTipText;

				tcwFileTBBtnPrint.ToolTipText = Glossary.GetStringTrimAccesskey( 3166 );
				tcwFileTBBtnPrint.Text = tcwFileTBBtnPrint.ToolTipText;

				tcwFileTBBtnPrintPreview.ToolTipText = Glossary.GetStringTrimAccesskey( 2258 );
				tcwFileTBBtnPrintPreview.Text = tcwFileTBBtnPrintPreview.ToolTipText;

				tcwFileTBBtnCancel.ToolTipText = Glossary.GetStringTrimAccesskey( 3167 );
				tcwFileTBBtnCancel.Text = tcwFileTBBtnCancel.ToolTipText;
				
				//--------------------------------------Information창 처리
				tcwVoiceInfoTBBtnInformationWindow.ToolTipText = Glossary.GetStringTrimAccesskey( 3199 );
				tcwVoiceInfoTBBtnInformationWindow.Text = tcwVoiceInfoTBBtnInformationWindow.ToolTipText;

				//--------------------------------------녹취 os창 처리
				tcwDictationTBBtnPlayStop.ToolTipText = Glossary.GetStringTrimAccesskey( 3184 );
				tcwDictationTBBtnPlayStop.Text = tcwDictationTBBtnPlayStop.ToolTipText;

				tcwDictationTBBtnHome.ToolTipText = Glossary.GetStringTrimAccesskey( 3185 );
				tcwDictationTBBtnHome.Text = tcwDictationTBBtnHome.ToolTipText;

				tcwDictationTBBtnRewind.ToolTipText = Glossary.GetStringTrimAccesskey( 3186 );
				tcwDictationTBBtnRewind.Text = tcwDictationTBBtnRewind.ToolTipText;

				tcwDictationTBBtnFastForward.ToolTipText = Glossary.GetStringTrimAccesskey( 3187 );
				tcwDictationTBBtnFastForward.Text = tcwDictationTBBtnFastForward.ToolTipText;

				tcwDictationTBBtnEnd.ToolTipText = Glossary.GetStringTrimAccesskey( 3188 );
				tcwDictationTBBtnEnd.Text = tcwDictationTBBtnEnd.ToolTipText;

				tcwDictationTBBtnVolume.ToolTipText = Glossary.GetStringTrimAccesskey( 3189 );
				tcwDictationTBBtnVolume.Text = tcwDictationTBBtnVolume.ToolTipText;

				tcwDictationTBBtnSpeed.ToolTipText = Glossary.GetStringTrimAccesskey( 3192 );
				tcwDictationTBBtnSpeed.Text = tcwDictationTBBtnSpeed.ToolTipText;

				tcwDictationTBBtnTone.ToolTipText = Glossary.GetStringTrimAccesskey( 3195 );
				tcwDictationTBBtnTone.Text = tcwDictationTBBtnTone.ToolTipText;

				tcwDictationTBBtnSelectSpeaker.ToolTipText = Glossary.GetStringTrimAccesskey( 1078 );
				tcwDictationTBBtnSelectSpeaker.Text = tcwDictationTBBtnSelectSpeaker.ToolTipText;
				
				//--------------------------------------폰트 메뉴 처리
				tcwFontTBCmbFontName.ToolTipText = Glossary.GetStringTrimAccesskey( 3202 );
				// InitializeContextMenu recognizes the font name and font size items by Name only
				// when their Text is empty, so if these assignments succeed, those two items are
				// copied to the menu like ordinary buttons.
				tcwFontTBCmbFontName.Text = tcwFontTBCmbFontName.ToolTipText;

				tcwFontTBCmbFontSize.ToolTipText = Glossary.GetStringTrimAccesskey( 3203 );
				tcwFontTBCmbFontSize.Text = tcwFontTBCmbFontSize.ToolTipText;

				tcwFontTBBtnBold.ToolTipText = Glossary.GetStringTrimAccesskey( 3204 );
				tcwFontTBBtnBold.Text = tcwFontTBBtnBold.ToolTipText;

				tcwFontTBBtnItalic.ToolTipText = Glossary.GetStringTrimAccesskey( 3205 );
				tcwFontTBBtnItalic.Text = tcwFontTBBtnItalic.ToolTipText;

				tcwFontTBBtnUnderline.ToolTipText = Glossary.GetStringTrimAccesskey( 3206 );
				tcwFontTBBtnUnderline.Text = tcwFontTBBtnUnderline.ToolTipText;

				tcwFontTBBtnColor.ToolTipText = Glossary.GetStringTrimAccesskey( 3211 );
				tcwFontTBBtnColor.Text = tcwFontTBBtnColor.ToolTipText;

				tcwFontTBBtnAlignLeft.ToolTipText = Glossary.GetStringTrimAccesskey( 3207 );
				tcwFontTBBtnAlignLeft.Text = tcwFontTBBtnAlignLeft.ToolTipText;

				tcwFontTBBtnAlignCenter.ToolTipText = Glossary.GetStringTrimAccesskey( 3208 );
				tcwFontTBBtnAlignCenter.Text = tcwFontTBBtnAlignCenter.ToolTipText;

				tcwFontTBBtnAlignRight.ToolTipText = Glossary.GetStringTrimAccesskey( 3209 );
				tcwFontTBBtnAlignRight.Text = tcwFontTBBtnAlignRight.ToolTipText;

				tcwFontTBBtnBullet.ToolTipText = Glossary.GetStringTrimAccesskey( 3210 );
				tcwFontTBBtnBullet.Text = tcwFontTBBtnBullet.ToolTipText;

				//--------------------------------------Edit 메뉴 처리
				tcwEditTBBtnUndo.ToolTipText = Glossary.GetStringTrimAccesskey( 3169 );
				tcwEditTBBtnUndo.Text = tcwEditTBBtnUndo.ToolTipText;

				tcwEditTBBtnRedo.ToolTipText = Glossary.GetStringTrimAccesskey( 3170 );
				tcwEditTBBtnRedo.Text = tcwEditTBBtnRedo.ToolTipText;

				tcwEditTBBtnCut.ToolTipText = Glossary.GetStringTrimAccesskey( 3171 );
				tcwEditTBBtnCut.Text = tcwEditTBBtnCut.ToolTipText;

				tcwEditTBBtnCopy.ToolTipText = Glossary.GetStringTrimAccesskey( 3172 );
				tcwEditTBBtnCopy.Text = tcwEditTBBtnCopy.ToolTipText;

				tcwEditTBBtnPaste.ToolTipText = Glossary.GetStringTrimAccesskey( 3173 );
				tcwEditTBBtnPaste.Text = tcwEditTBBtnPaste.ToolTipText;

				tcwEditTBBtnFind.ToolTipText = Glossary.GetStringTrimAccesskey( 3174 );
				tcwEditTBBtnFind.Text = tcwEditTBBtnFind.ToolTipText;
			}
			catch( Exception ex )
			{
                // The exception is logged with the class and method name and then swallowed, so
                // controls after the failing line keep whatever text they had before.
                VRLog.Output( VRLog.LogType.Error, "TCWMainWnd", "SetToolbarText", string.Empty, ex );
			}
		}

		/// <summary>
		/// Sets each toolbar's ImageScalingSize to 22×22 and assigns its buttons the resource
		/// images whose keys end in _22. Images are looked up by exact key, so a key must match a
		/// resource name exactly. This list and the one in SetToolbarIcon_32 cover the same buttons
		/// in the same groups, so a button added to one list also needs an entry in the other.
		/// </summary>
		private void SetToolbarIcon_22()
		{
			try
			{
                tcwFileToolbar.ImageScalingSize = new Size(22, 22);
                tcwFileTBBtnCopyToClipboard.Image = Accessor.GetImage("VRE_TB_CopyToClipboard_22");
                tcwFileTBBtnSave.Image = Accessor.GetImage("VRE_TB_Save_22");
                tcwFileTBBtnFinished.Image = Accessor.GetImage("VRE_TB_Finished_22");
                tcwFileTBBtnPending.Image = Accessor.GetImage("VRE_TB_Pending_22");
                tcwFileTBBtnPrint.Image = Accessor.GetImage("VRE_TB_Print_22");
                tcwFileTBBtnPrintPreview.Image = Accessor.GetImage("VRE_TB_PrintPrev_22");
                tcwFileTBBtnCancel.Image = Accessor.GetImage("VRE_TB_Cancel_22");

				tcwVoiceInfoToolbar.ImageScalingSize = new Size( 22, 22 );
				tcwVoiceInfoTBBtnInformationWindow.Image = Accessor.GetImage( "VRE_TB_Information_22" );
				
                tcwDictationToolbar.ImageScalingSize = new Size(22, 22);
                tcwDictationTBBtnPlayStop.Image = Accessor.GetImage("VRE_TB_PLAY_22");
                tcwDictationTBBtnHome.Image = Accessor.GetImage("VRE_TB_HOME_22");
                tcwDictationTBBtnRewind.Image = Accessor.GetImage("VRE_TB_REW_22");
                tcwDictationTBBtnFastForward.Image = Accessor.GetImage("VRE_TB_FF_22");
                tcwDictationTBBtnEnd.Image = Accessor.GetImage("VRE_TB_END_22");
                tcwDictationTBBtnVolume.Image = Accessor.GetImage("VRE_TB_Volume_22");
                tcwDictationTBBtnSpeed.Image = Accessor.GetImage("VRE_TB_Speed_22");
                tcwDictationTBBtnTone.Image = Accessor.GetImage("VRE_TB_Tone_22");
                tcwDictationTBBtnSelectSpeaker.Image = Accessor.GetImage("VRE_TB_User_customize_22");

                tcwFontToolbar.ImageScalingSize = new Size(22, 22);
                tcwFontTBBtnBold.Image = Accessor.GetImage("VRE_TB_Bold_22");
                tcwFontTBBtnItalic.Image = Accessor.GetImage("VRE_TB_Italic_22");
                tcwFontTBBtnUnderline.Image = Accessor.GetImage("VRE_TB_Underbar_22");
                tcwFontTBBtnColor.Image = Accessor.GetImage("VRE_TB_Color_22");
                tcwFontTBBtnAlignLeft.Image = Accessor.GetImage("VRE_TB_Left_22");
                tcwFontTBBtnAlignCenter.Image = Accessor.GetImage("VRE_TB_Central_22");
                tcwFontTBBtnAlignRight.Image = Accessor.GetImage("VRE_TB_Right_22");
                tcwFontTBBtnBullet.Image = Accessor.GetImage("VRE_TB_Bullet_22");

				tcwEditToolbar.ImageScalingSize = new Size( 22, 22 );
                tcwEditTBBtnUndo.Image = Accessor.GetImage( "VRE_TB_Undo_22" );
                tcwEditTBBtnRedo.Image = Accessor.GetImage( "VRE_TB_Redo_22" );
                // The cut, copy and paste images come from keys with a different prefix than the
                // other buttons, but they follow the same size suffix rule.
                tcwEditTBBtnCut.Image = Accessor.GetImage("DM_TM_Icon_TB_Cut_22");
                tcwEditTBBtnCopy.Image = Accessor.GetImage( "DM_TM_Icon_TB_Copy_22" );
                tcwEditTBBtnPaste.Image = Accessor.GetImage( "DM_TM_Icon_TB_Paste_22" );
				tcwEditTBBtnFind.Image = Accessor.GetImage( "VRE_TB_Find_22" );
			}
			catch( Exception ex )
			{
                VRLog.Output( VRLog.LogType.Error, "TCWMainWnd", "SetToolbarIcon_22", string.Empty, ex );
			}
		}
		/// <summary>
		/// Does the same work as SetToolbarIcon_22 with the 32-pixel scaling size and the _32 image
		/// keys. The two methods differ only in that number.
		/// </summary>
		private void SetToolbarIcon_32()
		{
			try
			{
                tcwFileToolbar.ImageScalingSize = new Size(32, 32);
                tcwFileTBBtnCopyToClipboard.Image = Accessor.GetImage("VRE_TB_CopyToClipboard_32");
                tcwFileTBBtnSave.Image = Accessor.GetImage("VRE_TB_Save_32");
                tcwFileTBBtnFinished.Image = Accessor.GetImage("VRE_TB_Finished_32");
                tcwFileTBBtnPending.Image = Accessor.GetImage("VRE_TB_Pending_32");
                tcwFileTBBtnPrint.Image = Accessor.GetImage("VRE_TB_Print_32");
                tcwFileTBBtnPrintPreview.Image = Accessor.GetImage("VRE_TB_PrintPrev_32");
                tcwFileTBBtnCancel.Image = Accessor.GetImage("VRE_TB_Cancel_32");

				tcwVoiceInfoToolbar.ImageScalingSize = new Size( 32, 32 );
				tcwVoiceInfoTBBtnInformationWindow.Image = Accessor.GetImage( "VRE_TB_Information_32" );
				
                tcwDictationToolbar.ImageScalingSize = new Size(32, 32);
                tcwDictationTBBtnPlayStop.Image = Accessor.GetImage("VRE_TB_PLAY_32");
                tcwDictationTBBtnHome.Image = Accessor.GetImage("VRE_TB_HOME_32");
                tcwDictationTBBtnRewind.Image = Accessor.GetImage("VRE_TB_REW_32");
                tcwDictationTBBtnFastForward.Image = Accessor.GetImage("VRE_TB_FF_32");
                tcwDictationTBBtnEnd.Image = Accessor.GetImage("VRE_TB_END_32");
                tcwDictationTBBtnVolume.Image = Accessor.GetImage("VRE_TB_Volume_32");
                tcwDictationTBBtnSpeed.Image = Accessor.GetImage("VRE_TB_Speed_32");
                tcwDictationTBBtnTone.Image = Accessor.GetImage("VRE_TB_Tone_32");
                tcwDictationTBBtnSelectSpeaker.Image = Accessor.GetImage("VRE_TB_User_customize_32");

                tcwFontToolbar.ImageScalingSize = new Size(32, 32);
                tcwFontTBBtnBold.Image = Accessor.GetImage("VRE_TB_Bold_32");
                tcwFontTBBtnItalic.Image = Accessor.GetImage("VRE_TB_Italic_32");
                tcwFontTBBtnUnderline.Image = Accessor.GetImage("VRE_TB_Underbar_32");
                tcwFontTBBtnColor.Image = Accessor.GetImage("VRE_TB_Color_32");
                tcwFontTBBtnAlignLeft.Image = Accessor.GetImage("VRE_TB_Left_32");
                tcwFontTBBtnAlignCenter.Image = Accessor.GetImage("VRE_TB_Central_32");
                tcwFontTBBtnAlignRight.Image = Accessor.GetImage("VRE_TB_Right_32");
                tcwFontTBBtnBullet.Image = Accessor.GetImage("VRE_TB_Bullet_32");

                tcwEditToolbar.ImageScalingSize = new Size(32, 32);
                tcwEditTBBtnUndo.Image = Accessor.GetImage("VRE_TB_Undo_32");
                tcwEditTBBtnRedo.Image = Accessor.GetImage("VRE_TB_Redo_32");
                tcwEditTBBtnCut.Image = Accessor.GetImage("DM_TM_Icon_TB_Cut_32");
                tcwEditTBBtnCopy.Image = Accessor.GetImage("DM_TM_Icon_TB_Copy_32");
                tcwEditTBBtnPaste.Image = Accessor.GetImage("DM_TM_Icon_TB_Paste_32");
                tcwEditTBBtnFind.Image = Accessor.GetImage("VRE_TB_Find_32");
            }
			catch( Exception ex )
			{
                VRLog.Output( VRLog.LogType.Error, "TCWMainWnd", "SetToolbarIcon_32", string.Empty, ex );
			}
		}

		/// <summary>
		/// IconSize를 파라미터 값으로 변경한다.
		/// </summary>
		/// <param name="size">변경할 IconSize VRIconSize 참조</param>
		public void ChangeIconSize( IconSize size )
		{
			try
			{
				// The size is stored before the images are loaded, so iconSize records the request
				// even if loading fails and logs an error. A value other than Size22 or Size32
				// matches no case and leaves the images unchanged.
				iconSize = size;

				switch ( size )
				{
					case IconSize.Size22 :
						SetToolbarIcon_22();
						break;
					case IconSize.Size32 :
						SetToolbarIcon_32();
						break;
				}

				// The height keeps a 7-pixel margin over the icon: Size22 gives 29 (22 + 7) and
				// any other value gives 39 (32 + 7). Because the test reads iconSize, an unmatched
				// enum value gets the 39-pixel height.
				int height = 0;
				if ( iconSize == IconSize.Size22 )
					height = 29;
				else
					height = 39;

				// A toolbar with no items has AutoSize turned off and is pinned to a 5-pixel-wide
				// strip of the chosen height, so it lines up with the populated toolbars. A
				// toolbar with items has AutoSize turned back on so it can resize to the new image
				// scaling. The same rule is repeated below for the edit, voice info, dictation and
				// font toolbars.
				if ( tcwFileToolbar.Items.Count < 1 )
				{
					tcwFileToolbar.AutoSize = false;
					tcwFileToolbar.Size = new Size( 5, height );
				}
				else
					tcwFileToolbar.AutoSize = true;

				if ( tcwEditToolbar.Items.Count < 1 )
				{
					tcwEditToolbar.AutoSize = false;
					tcwEditToolbar.Size = new Size( 5, height );
				}
				else
					tcwEditToolbar.AutoSize = true;

				if ( tcwVoiceInfoToolbar.Items.Count < 1 )
				{
					tcwVoiceInfoToolbar.AutoSize = false;
					tcwVoiceInfoToolbar.Size = new Size( 5, height );
				}
				else
					tcwVoiceInfoToolbar.AutoSize = true;

				if ( tcwDictationToolbar.Items.Count < 1 )
				{
					tcwDictationToolbar.AutoSize = false;
					tcwDictationToolbar.Size = new Size( 5, height );
				}
				else
					tcwDictationToolbar.AutoSize = true;

				if ( tcwFontToolbar.Items.Count < 1 )
				{
					tcwFontToolbar.AutoSize = false;
					tcwFontToolbar.Size = new Size( 5, height );
				}
				else
					tcwFontToolbar.AutoSize = true;
			}
			catch( Exception ex )
			{
                // As in the other methods, the error is logged and not rethrown, so a failure in
                // the middle can leave some toolbars with new images and old sizes.
                VRLog.Output( VRLog.LogType.Error, "TCWMainWnd", "ChangeIconSize", string.Empty, ex );
			}
		}


		
		/// <summary>
		/// Builds one context menu for each of the five toolbars. The file, edit, voice info and
		/// dictation menus go through CreateContextMenu, each with its own pair of handlers for the
		/// item click and the final reset entry. The font menu is built inline because its name and
		/// size items may have empty Text and then get substitute entries. Each menu entry takes
		/// the image its toolbar item has at this moment. A later ChangeIconSize gives the toolbar
		/// items new image objects, so the menus keep the icons they were built with.
		/// </summary>
		private void InitializeContextMenu()
		{
			try
			{
				// Toolbar의 ContextMenu를 설정한다
				
				//--------------------------------------변환창 ContextMenu
				CreateContextMenu( tcwFileToolbar, tcwContextMenuFile, new EventHandler( FileContextEvent ), new EventHandler( FileContextReset ) );
				
				//--------------------------------------편집창 ContextMenu
				CreateContextMenu( tcwEditToolbar, tcwContextMenuEdit, new EventHandler( EditContextEvent ), new EventHandler( EditvrContextReset ) );

				//--------------------------------------정보창 ContextMenu
				CreateContextMenu( tcwVoiceInfoToolbar, tcwContextMenuVoiceInfo, new EventHandler( VoiceInfoContextEvent ), new EventHandler( VoiceInfoContextReset ) );
			
				//--------------------------------------녹취OS ContextMenu
				CreateContextMenu( tcwDictationToolbar, tcwContextMenuDictation, new EventHandler( DictationContextEvent ), new EventHandler( DictationContextReset ) );
				
				// FontContextMenu 설정
				int i=0;
				// i counts the entries added to the menu while j walks the toolbar items, so
				// Items[i] is the entry just added only if tcwContextMenuFont starts out empty.
				// For example, a toolbar of [font name with empty Text, font size with empty Text,
				// Bold] gives i = 0, 1, 2 for the three entries.
				for( int j=0; j<tcwFontToolbar.Items.Count; j++ )
				{
					if( tcwFontToolbar.Items[j].Text != string.Empty )
					{
						tcwContextMenuFont.Items.Add( tcwFontToolbar.Items[j].Text, tcwFontToolbar.Items[j].Image, new EventHandler( FontContextEvent ) );
						tcwContextMenuFont.Items[i].Name = tcwFontToolbar.Items[j].Name;
						i++;
					}
					else
					{
						// The font name and font size items are matched by their exact control
						// names. An item with empty Text and any other name, such as a separator,
						// adds no entry and leaves i unchanged.
						if( tcwFontToolbar.Items[j].Name == "tcwFontTBCmbFontName" )
						{
							tcwContextMenuFont.Items.Add( Glossary.GetStringTrimAccesskey( 3259 ), null, new EventHandler( FontContextEvent ) );
							// For these substitute entries, Name is set to the Glossary text and
							// not to the toolbar item's Name, so FontContextEvent sees a different
							// kind of Name for them than for the buttons copied above.
							tcwContextMenuFont.Items[i].Name = Glossary.GetStringTrimAccesskey( 3259 );
							i++;
						}
						else if( tcwFontToolbar.Items[j].Name == "tcwFontTBCmbFontSize" )
						{
							tcwContextMenuFont.Items.Add( Glossary.GetStringTrimAccesskey( 3260 ), null, new EventHandler( FontContextEvent ) );
							tcwContextMenuFont.Items[i].Name = Glossary.GetStringTrimAccesskey( 3260 );
							i++;
						}
					}
				}
				// The menu always ends with a separator and a Glossary 1121 entry bound to
				// FontContextReset, even when no toolbar item was copied.
				var oTCWContextMenuSeperator = new ToolStripSeparator();
				tcwContextMenuFont.Items.Add( oTCWContextMenuSeperator );
				tcwContextMenuFont.Items.Add( Glossary.GetString( 1121 ), null, new EventHandler( FontContextReset ) );
			}
			catch( Exception ex )
			{
                VRLog.Output( VRLog.LogType.Error, "TCWMainWnd", "InitializeContextMenu", string.Empty, ex );
			}
		}

		/// <summary>
		/// Appends one menu entry for each toolbar item that has text. The entry uses the item's
		/// Text and Image and is bound to oEventHandler, and its Name is copied so the shared
		/// handler can tell which toolbar item it stands for. A separator and a Glossary 1121 entry
		/// wired to oEventHandler1 come last. Calling this twice for the same menu appends a second
		/// full set.
		/// </summary>
		private void CreateContextMenu( ToolStrip oToolStrip, ContextMenuStrip oContextMenuStrip, EventHandler oEventHandler, EventHandler oEventHandler1 )
		{
			try
			{
				int i=0;
				for( int j=0; j<oToolStrip.Items.Count; j++ )
				{
					// An item with empty Text is skipped entirely, so it gets no menu entry even
					// if it has an image. Like in the font menu, i only lines up with the new
					// entry when oContextMenuStrip starts out empty.
					if( oToolStrip.Items[j].Text != string.Empty )
					{
						oContextMenuStrip.Items.Add( oToolStrip.Items[j].Text, oToolStrip.Items[j].Image, oEventHandler );
						oContextMenuStrip.Items[i].Name = oToolStrip.Items[j].Name;
						i++;
					}
				}
				var oTCWContextMenuSeperator = new ToolStripSeparator();
				oContextMenuStrip.Items.Add( oTCWContextMenuSeperator );
				oContextMenuStrip.Items.Add( Glossary.GetString( 1121 ), null, oEventHandler1 );
			}
			catch( Exception ex )
			{
                // A failure is logged and swallowed, so the menu keeps the entries added before
                // the error and may be missing the separator and the reset entry.
                VRLog.Output( VRLog.LogType.Error, "TCWMainWnd", "CreateContextMenu", string.Empty, ex );
			}
		}
		#endregion	툴바 관련 정의
		
	}
}
