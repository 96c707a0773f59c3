/*
 * Builds the right-click context menus for seven toolbars: File, Edit, VoiceInfo, Dictation,
 * DNSCommands, Font and Template. Each toolbar item with text is copied into the matching context
 * menu with the same text, image and Name. Every copied entry is wired to one click handler per
 * toolbar. Each menu then gets a separator and a localized Reset entry wired to that toolbar's
 * reset handler. The Font and Template toolbars also have unlabelled combo-box items; these become
 * text-only entries whose Name is their localized caption.
 */
using DSS.GUIControlLib;
using DSS.GUIResourceLib;
using System;
using System.Windows.Forms;
using VRELib;

namespace VRELib
{
	/// <summary>
	/// The main form of the editor.
	/// </summary>
	public partial class VREMainWnd : Form
	{
		/// <summary>
		/// コンポーネントごとのコンテキストメニューを生成する
		/// </summary>
		private void CreateContextMenu()
		{
			// One try block covers all seven menus, so an exception partway leaves the earlier
			// menus complete and the later ones partial or empty.
			try
			{
				// One variable is reused, but each menu gets a new separator instance, because a
				// WinForms ToolStripItem can belong to only one strip at a time.
				System.Windows.Forms.ToolStripSeparator vreContextSeparator;

				//-------------------vreContextMenuFile-----------------------
				//ToolStripからコンテキストメニューに移し替え
				int i=0;
				// The counter i tracks entries added to the menu, while index walks the toolbar.
				// For a toolbar with texts "Open", "", "Save", index runs 0 to 2 but Save lands at
				// Items[1], so Items[i] names the right entry.
				for (int index = 0; index < vreFileToolbar.Items.Count; index++)
				{
					// Toolbar items whose Text is empty are skipped and do not advance i.
					if (vreFileToolbar.Items[index].Text != string.Empty)
					{
						// This Add overload creates a ToolStripMenuItem and returns it; the entry
						// reuses the toolbar item's Image object.
						vreContextMenuFile.Items.Add(vreFileToolbar.Items[index].Text, vreFileToolbar.Items[index].Image, new System.EventHandler(this.FileContextIvent));
						// Copying the Name gives the handler a way to tell which toolbar command
						// was picked, since all entries of a menu share one handler. Indexing by i
						// relies on the menu being empty when this method starts.
						vreContextMenuFile.Items[i].Name = vreFileToolbar.Items[index].Name;
						ToolStripMenuItem item = (ToolStripMenuItem)this.vreContextMenuFile.Items[i];
						i++;
					}
				}
				//セパレータを追加する
				vreContextSeparator = new ToolStripSeparator();
				// The separator and Reset are added after the loop, so Reset is always the last
				// entry of each menu.
				vreContextMenuFile.Items.Add(vreContextSeparator);
				// Reset has no image and uses its own handler rather than the shared one.
				vreContextMenuFile.Items.Add(Glossary.GetString(Glossary.ID.VRM_Common_Reset), null, new System.EventHandler(this.FileContextReset));
				//-------------------vreContextMenuFile-----------------------

				//-------------------vreContextMenuEdit-----------------------
				//ToolStripからコンテキストメニューに移し替え
				i=0;
				// This is the same copy loop for the Edit toolbar, with i reset to 0 so indexing
				// starts over in the new menu.
				for (int index = 0; index < vreEditToolbar.Items.Count; index++)
				{
					if (vreEditToolbar.Items[index].Text != string.Empty)
					{
						vreContextMenuEdit.Items.Add(vreEditToolbar.Items[index].Text, vreEditToolbar.Items[index].Image, new System.EventHandler(this.EditvrContextIvent));
						vreContextMenuEdit.Items[i].Name = vreEditToolbar.Items[index].Name;
						ToolStripMenuItem item = (ToolStripMenuItem)this.vreContextMenuEdit.Items[i];
						i++;
					}
				}
				//セパレータを追加する
				vreContextSeparator = new ToolStripSeparator();
				vreContextMenuEdit.Items.Add(vreContextSeparator);
				vreContextMenuEdit.Items.Add(Glossary.GetString(Glossary.ID.VRM_Common_Reset), null, new System.EventHandler(this.EditvrContextReset));
				//-------------------vreContextMenuEdit-----------------------

				//-------------------vreContextMenuVoiceInfo-----------------------
				//ToolStripからコンテキストメニューに移し替え
				i=0;
				// VoiceInfo follows the same pattern and uses its own context and reset handlers.
				for (int index = 0; index < vreVoiceInfoToolbar.Items.Count; index++)
				{
					if (vreVoiceInfoToolbar.Items[index].Text != string.Empty)
					{
						vreContextMenuVoiceInfo.Items.Add(vreVoiceInfoToolbar.Items[index].Text, vreVoiceInfoToolbar.Items[index].Image, new System.EventHandler(this.VoiceInfoContextIvent));
						vreContextMenuVoiceInfo.Items[i].Name = vreVoiceInfoToolbar.Items[index].Name;
						ToolStripMenuItem item = (ToolStripMenuItem)this.vreContextMenuVoiceInfo.Items[i];
						i++;
					}
				}
				//セパレータを追加する
				vreContextSeparator = new ToolStripSeparator();
				vreContextMenuVoiceInfo.Items.Add(vreContextSeparator);
				vreContextMenuVoiceInfo.Items.Add(Glossary.GetString(Glossary.ID.VRM_Common_Reset), null, new System.EventHandler(this.VoiceInfoContextReset));
				//-------------------vreContextMenuVoiceInfo-----------------------

				//-------------------vreContextMenuDictation-----------------------
				//ToolStripからコンテキストメニューに移し替え
				i=0;
				// Dictation follows the same pattern.
				for (int index = 0; index < vreDictationToolbar.Items.Count; index++)
				{
					if (vreDictationToolbar.Items[index].Text != string.Empty)
					{
						vreContextMenuDictation.Items.Add(vreDictationToolbar.Items[index].Text, vreDictationToolbar.Items[index].Image, new System.EventHandler(this.DictationContextIvent));
						vreContextMenuDictation.Items[i].Name = vreDictationToolbar.Items[index].Name;
						ToolStripMenuItem item = (ToolStripMenuItem)this.vreContextMenuDictation.Items[i];
						i++;
					}
				}
				//セパレータを追加する
				vreContextSeparator = new ToolStripSeparator();
				vreContextMenuDictation.Items.Add(vreContextSeparator);
				vreContextMenuDictation.Items.Add(Glossary.GetString(Glossary.ID.VRM_Common_Reset), null, new System.EventHandler(this.DictationContextReset));
				//-------------------vreContextMenuDictation-----------------------

				//-------------------vreContextMenuDNSCommands-----------------------
				//ToolStripからコンテキストメニューに移し替え
				i=0;
				// The DNSCommands toolbar feeds the menu whose handlers are the Dragon ones.
				for (int index = 0; index < vreDNSCommandsToolbar.Items.Count; index++)
				{
					if (vreDNSCommandsToolbar.Items[index].Text != string.Empty)
					{
						vreContextMenuDNSCommands.Items.Add(vreDNSCommandsToolbar.Items[index].Text, vreDNSCommandsToolbar.Items[index].Image, new System.EventHandler(this.DragonContextIvent));
						vreContextMenuDNSCommands.Items[i].Name = vreDNSCommandsToolbar.Items[index].Name;
						ToolStripMenuItem item = (ToolStripMenuItem)this.vreContextMenuDNSCommands.Items[i];
						i++;
					}
				}
				//セパレータを追加する
				vreContextSeparator = new ToolStripSeparator();
				vreContextMenuDNSCommands.Items.Add(vreContextSeparator);
				vreContextMenuDNSCommands.Items.Add(Glossary.GetString(Glossary.ID.VRM_Common_Reset), null, new System.EventHandler(this.DragonContextReset));
				//-------------------vreContextMenuDNSCommands-----------------------

				//-------------------vreContextMenuFont-----------------------
				//ToolStripからコンテキストメニューに移し替え
				i=0;
				for (int index = 0; index < vreFontToolbar.Items.Count; index++)
				{
					if (vreFontToolbar.Items[index].Text != string.Empty)
					{
						vreContextMenuFont.Items.Add(vreFontToolbar.Items[index].Text, vreFontToolbar.Items[index].Image, new System.EventHandler(this.FontContextIvent));
						vreContextMenuFont.Items[i].Name = vreFontToolbar.Items[index].Name;
						ToolStripMenuItem item = (ToolStripMenuItem)this.vreContextMenuFont.Items[i];
						i++;
					}
					else
					{
						// The Font toolbar's unlabelled combo boxes still get entries. The
						// font-name combo becomes a text-only entry captioned with the font-dialog
						// string, with its access key removed. That same localized string is used
						// as the Name, so the Name changes with the UI language.
						if (vreFontToolbar.Items[index].Name == "vreFontTBCmbFontName")
						{
							vreContextMenuFont.Items.Add(Glossary.GetStringTrimAccesskey(Glossary.ID.VRM_MainMenu_EditMenu_FontMenu_FontDialog), null, new System.EventHandler(this.FontContextIvent));
							vreContextMenuFont.Items[i].Name = Glossary.GetStringTrimAccesskey(Glossary.ID.VRM_MainMenu_EditMenu_FontMenu_FontDialog);
							ToolStripMenuItem item = (ToolStripMenuItem)this.vreContextMenuFont.Items[i];
							i++;
						}
						else if (vreFontToolbar.Items[index].Name == "vreFontTBCmbFontSize")
						{
							// The font-size combo is handled the same way. Any other unlabelled
							// Font item is skipped without advancing i.
							vreContextMenuFont.Items.Add(Glossary.GetStringTrimAccesskey(Glossary.ID.VRM_MainMenu_EditMenu_FontMenu_FontSize), null, new System.EventHandler(this.FontContextIvent));
							vreContextMenuFont.Items[i].Name = Glossary.GetStringTrimAccesskey(Glossary.ID.VRM_MainMenu_EditMenu_FontMenu_FontSize);
							ToolStripMenuItem item = (ToolStripMenuItem)this.vreContextMenuFont.Items[i];
							i++;
						}
					}
				}
				//セパレータを追加する
				vreContextSeparator = new ToolStripSeparator();
				vreContextMenuFont.Items.Add(vreContextSeparator);
				vreContextMenuFont.Items.Add(Glossary.GetString(Glossary.ID.VRM_Common_Reset), null, new System.EventHandler(this.FontContextReset));
				//-------------------vreContextMenuFont-----------------------

				//-------------------vreContextMenuTemplate-----------------------
				//ToolStripからコンテキストメニューに移し替え
				i=0;
				for (int index = 0; index < vreTemplateToolbar.Items.Count; index++)
				{
					if (vreTemplateToolbar.Items[index].Text != string.Empty)
					{
						vreContextMenuTemplate.Items.Add(vreTemplateToolbar.Items[index].Text, vreTemplateToolbar.Items[index].Image, new System.EventHandler(this.TemplateContextIvent));
						vreContextMenuTemplate.Items[i].Name = vreTemplateToolbar.Items[index].Name;
						ToolStripMenuItem item = (ToolStripMenuItem)this.vreContextMenuTemplate.Items[i];
						i++;
					}
					else
					{
						// The only unlabelled Template item turned into an entry is the templates
						// combo, captioned with the user-framework menu string.
						if (vreTemplateToolbar.Items[index].Name == "vreTemplateTBCmbTemplates")
						{
							vreContextMenuTemplate.Items.Add(Glossary.GetStringTrimAccesskey(Glossary.ID.VRM_MainMenu_ToolsMenu_UserFrameworkMenu), null, new System.EventHandler(this.TemplateContextIvent));
							vreContextMenuTemplate.Items[i].Name = Glossary.GetStringTrimAccesskey(Glossary.ID.VRM_MainMenu_ToolsMenu_UserFrameworkMenu);
							ToolStripMenuItem item = (ToolStripMenuItem)this.vreContextMenuTemplate.Items[i];
							i++;
						}
					}
				}
				//セパレータを追加する
				vreContextSeparator = new ToolStripSeparator();
				vreContextMenuTemplate.Items.Add(vreContextSeparator);
				vreContextMenuTemplate.Items.Add(Glossary.GetString(Glossary.ID.VRM_Common_Reset), null, new System.EventHandler(this.TemplateContextReset));
				//-------------------vreContextMenuTemplate-----------------------
			}
			catch (Exception ex)
			{
				// Only the exception message is logged and nothing is rethrown, so the form
				// continues with whatever menus were built.
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "CreateContextMenu", ex.Message);
			}
		}

	} //end of class VREMainWnd
} //end of namespace VRELib
