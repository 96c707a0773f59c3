/*
 * Keeps the toolbar layout stored in `_oUsrWcVREOptionManager` in step with the window's toolbars,
 * and routes device button and hotkey events to commands. Each Read method walks one toolbar and
 * finds each button's position in that toolbar's context menu by comparing texts. It uses that
 * position to pick an on/off flag, and stores the button's toolbar position as the flag's order
 * value. Each Reset handler writes fixed defaults into the same fields, then calls
 * `RestoreToolBar` and the matching Read method, in that order. The event handlers share the
 * `hotkey` field and the `isModalWindowShown` flag, and both ignore input until
 * `_bWindowInitialized` is set and while `_bTemplateChangeDlgVisible` is set.
 */
using System;
using System.Windows.Forms;
using DSS.GUIControlLib;
using OptionManagement;
using VRMCommon;
using DSS.GUIResourceLib;
using VRModuleLib;
using DSS.DeviceOperation;

namespace VRELib
{
	/// <summary>
	/// This is the main window of the VoiceEditor (VRE).
	/// </summary>
	public partial class VREMainWnd : System.Windows.Forms.Form
	{
		/// <summary>
		/// Read Edit VR toolbar info
		/// </summary>
		private void ReadEditvrToolbarInfo() 
		{
			// Zeroes every Edit flag, then sets to 1 only the flags whose buttons are present on
			// `vreEditToolbar`. Order fields are never zeroed here, so an absent item keeps
			// whatever order value it had before.
			try
			{
				// A value of 1 marks a toolbar item as shown; 0 marks it hidden.
				UInt32 ByteOn = 1;

				//Initialize all items off
				this._oUsrWcVREOptionManager.clsTbEdit.uiUndo             = 0;
				this._oUsrWcVREOptionManager.clsTbEdit.uiRedo             = 0;
				this._oUsrWcVREOptionManager.clsTbEdit.uiCut              = 0;
				this._oUsrWcVREOptionManager.clsTbEdit.uiCopy             = 0;
				this._oUsrWcVREOptionManager.clsTbEdit.uiPaste            = 0;
				this._oUsrWcVREOptionManager.clsTbEdit.uiSelectPreviousWord = 0;
				this._oUsrWcVREOptionManager.clsTbEdit.uiSelectNextWord   = 0;
				this._oUsrWcVREOptionManager.clsTbEdit.uiMoveCursorBackward = 0;
				this._oUsrWcVREOptionManager.clsTbEdit.uiMoveCursorForward = 0;
				this._oUsrWcVREOptionManager.clsTbEdit.uiCapitalizeWord   = 0;
				this._oUsrWcVREOptionManager.clsTbEdit.uiCompoundWord     = 0;

				// The counter runs over every toolbar item, including items that are not buttons,
				// so a stored order is the raw item position. For example, the items Undo,
				// separator, Cut give Undo order 0 and Cut order 2.
				for (UInt32 i=0; i<this.vreEditToolbar.Items.Count; i++) 
				{ 
					// The `as` cast yields null for separators and other non-button items. Those
					// items are skipped but still use up a position in `i`.
					ToolStripButton oButton = this.vreEditToolbar.Items[(int)i] as ToolStripButton;
					if (oButton != null) 
					{
						int index = 0;
						// A linear search for the context-menu item with the same text as the
						// button. It finds the first match, and when nothing matches, `index` ends
						// equal to `vreContextMenuEdit.Items.Count`.
						for (index=0; index<this.vreContextMenuEdit.Items.Count; index++)
						{
							if (this.vreContextMenuEdit.Items[index].Text == oButton.Text)
								break;
						}

						// The menu position decides which field is set. For example, a button
						// whose text equals menu item 2, sitting at toolbar position 3, gives
						// `uiCut` = 1 and `uiCutOrder` = 3. The case numbers therefore depend on
						// the context menu keeping this item sequence.
						switch (index)
						{
							case 0: 
								this._oUsrWcVREOptionManager.clsTbEdit.uiUndo = ByteOn;;
								this._oUsrWcVREOptionManager.clsTbEdit.uiUndoOrder = i;
								break;
							case 1: 
								this._oUsrWcVREOptionManager.clsTbEdit.uiRedo = ByteOn;;
								this._oUsrWcVREOptionManager.clsTbEdit.uiRedoOrder = i;
								break;
							case 2: 
								this._oUsrWcVREOptionManager.clsTbEdit.uiCut = ByteOn;;
								this._oUsrWcVREOptionManager.clsTbEdit.uiCutOrder = i;
								break;
							case 3: 
								this._oUsrWcVREOptionManager.clsTbEdit.uiCopy = ByteOn;;
								this._oUsrWcVREOptionManager.clsTbEdit.uiCopyOrder = i;
								break;
							case 4: 
								this._oUsrWcVREOptionManager.clsTbEdit.uiPaste = ByteOn;;
								this._oUsrWcVREOptionManager.clsTbEdit.uiPasteOrder = i;
								break;
							case 5: 
								this._oUsrWcVREOptionManager.clsTbEdit.uiSelectPreviousWord = ByteOn;
								this._oUsrWcVREOptionManager.clsTbEdit.uiSelectPreviousWordOrder = i;
								break;
							case 6: 
								this._oUsrWcVREOptionManager.clsTbEdit.uiSelectNextWord = ByteOn;
								this._oUsrWcVREOptionManager.clsTbEdit.uiSelectNextWordOrder = i;
								break;
							case 7: 
								this._oUsrWcVREOptionManager.clsTbEdit.uiMoveCursorBackward = ByteOn;
								this._oUsrWcVREOptionManager.clsTbEdit.uiMoveCursorBackwardOrder = i;
								break;
							case 8: 
								this._oUsrWcVREOptionManager.clsTbEdit.uiMoveCursorForward = ByteOn;
								this._oUsrWcVREOptionManager.clsTbEdit.uiMoveCursorForwardOrder = i;
								break;
							case 9: 
								this._oUsrWcVREOptionManager.clsTbEdit.uiCapitalizeWord = ByteOn;
								this._oUsrWcVREOptionManager.clsTbEdit.uiCapitalizeWordOrder = i;
								break;
							case 10: 
								this._oUsrWcVREOptionManager.clsTbEdit.uiCompoundWord = ByteOn;
								this._oUsrWcVREOptionManager.clsTbEdit.uiCompoundWordOrder = i;
								break;
						}
					}
				} 
			}
			catch (Exception Ex)
			{		
				// Errors are only logged, with no rethrow. An exception partway through leaves the
				// flags zeroed above and only the flags set so far turned on.
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ReadEditvrToolbarInfo", Ex.Message);
			}
		}

		/// <summary>
		/// Read voice toolbar info
		/// </summary>
		private void ReadVoiceToolbarInfo() 
		{
			// Same matching scheme as the Edit toolbar, applied to the three VoiceInfo items and
			// `vreContextMenuVoiceInfo`. Flags are zeroed first, and order values of absent items
			// are left unchanged.
			try
			{			
				UInt32 ByteOn = 1;

				//Initialize all items off
				this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiPriority		= 0;
				this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiInformation	= 0;
				this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiEditJobData	= 0;

				// `i` also counts non-button items, so the order values are raw positions in
				// `vreVoiceInfoToolbar.Items`.
				for (UInt32 i=0; i<this.vreVoiceInfoToolbar.Items.Count; i++) 
				{
					ToolStripButton oButton = this.vreVoiceInfoToolbar.Items[(int)i] as ToolStripButton;
					if (oButton != null) 
					{
						int index = 0;
						for (index=0; index<this.vreContextMenuVoiceInfo.Items.Count; index++)
						{
							if (this.vreContextMenuVoiceInfo.Items[index].Text == oButton.Text)
								break;
						}

						// Menu positions 0 to 2 map to Priority, Information and EditJobData. A
						// button whose text matches no menu item records nothing.
						switch (index)
						{
							case 0: 
								this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiPriority		= ByteOn;
								this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiPriorityOrder	= i;
								break;
							case 1: 
								this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiInformation		= ByteOn;
								this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiInformationOrder	= i;
								break;
							case 2:
								this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiEditJobData = ByteOn;
								this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiEditJobDataOrder = i;
								break;
						}
					}
				} 
			}
			catch (Exception Ex)
			{		
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ReadVoiceToolbarInfo", Ex.Message);
			}
		}

		/// <summary>
		/// Read dictation toolbar info
		/// </summary>
		private void ReadDictationToolbarInfo() 
		{
			// Same scheme for `vreDictationToolbar`, with one extra path: a drop-down item on the
			// toolbar is recorded as the Modes entry.
			try
			{			
				UInt32 ByteOn = 1;

				//Initialize all items off
				this._oUsrWcVREOptionManager.clsTbDictation.uiRecord		= 0;
				this._oUsrWcVREOptionManager.clsTbDictation.uiHome			= 0;
				this._oUsrWcVREOptionManager.clsTbDictation.uiRewind		= 0;
				this._oUsrWcVREOptionManager.clsTbDictation.uiPlayStop		= 0;
				this._oUsrWcVREOptionManager.clsTbDictation.uiFastForward	= 0;
				this._oUsrWcVREOptionManager.clsTbDictation.uiEnd			= 0;
				this._oUsrWcVREOptionManager.clsTbDictation.uiVolume		= 0;
				this._oUsrWcVREOptionManager.clsTbDictation.uiModes			= 0;

				for (UInt32 i=0; i<this.vreDictationToolbar.Items.Count; i++) 
				{
					ToolStripButton oButton = this.vreDictationToolbar.Items[(int)i] as ToolStripButton;
					if (oButton != null) 
					{
						int index = 0;
						for (index=0; index<this.vreContextMenuDictation.Items.Count; index++)
						{
							if (this.vreContextMenuDictation.Items[index].Text == oButton.Text)
								break;
						}

						// The menu sequence here is not the field sequence zeroed above. PlayStop
						// sits at menu position 1 and Home at 2, so a menu reorder must be
						// mirrored in these cases.
						switch (index)
						{
							case 0: 
								this._oUsrWcVREOptionManager.clsTbDictation.uiRecord = ByteOn;
								this._oUsrWcVREOptionManager.clsTbDictation.uiRecordOrder = i;
								break;
							case 1: 
								this._oUsrWcVREOptionManager.clsTbDictation.uiPlayStop = ByteOn;
								this._oUsrWcVREOptionManager.clsTbDictation.uiPlayStopOrder = i;
								break;
							case 2: 
								this._oUsrWcVREOptionManager.clsTbDictation.uiHome = ByteOn;
								this._oUsrWcVREOptionManager.clsTbDictation.uiHomeOrder = i;
								break;
							case 3: 
								this._oUsrWcVREOptionManager.clsTbDictation.uiRewind = ByteOn;
								this._oUsrWcVREOptionManager.clsTbDictation.uiRewindOrder = i;
								break;
							case 4: 
								this._oUsrWcVREOptionManager.clsTbDictation.uiFastForward = ByteOn;
								this._oUsrWcVREOptionManager.clsTbDictation.uiFastForwardOrder = i;
								break;
							case 5: 
								this._oUsrWcVREOptionManager.clsTbDictation.uiEnd = ByteOn;
								this._oUsrWcVREOptionManager.clsTbDictation.uiEndOrder = i;
								break;
							case 6: 
								this._oUsrWcVREOptionManager.clsTbDictation.uiVolume = ByteOn;
								this._oUsrWcVREOptionManager.clsTbDictation.uiVolumeOrder = i;
								break;
							//case 7->ToolStripDropDownButton
						}
					}
					else
					{
						// Non-button items reach this branch. Only a `ToolStripDropDownButton` is
						// handled; separators and other items fall through with nothing recorded.
						if(this.vreDictationToolbar.Items[(int)i] is ToolStripDropDownButton)
						{
							int index=0;
							for (index=0; index<this.vreContextMenuDictation.Items.Count; index++)
							{
								// Finds the menu item whose text equals glossary string 4519 with
								// its access key trimmed. The drop-down's own text is not
								// compared, so any drop-down button on the toolbar takes this
								// path.
								if (this.vreContextMenuDictation.Items[index].Text == Glossary.GetStringTrimAccesskey(4519))
									break;
							}

							// Modes is recorded only when that glossary text sits at menu position
							// 7. If the text is missing or moved, `uiModes` stays 0 even though
							// the drop-down is present.
							if(index==7)
							{
								this._oUsrWcVREOptionManager.clsTbDictation.uiModes = ByteOn;
								this._oUsrWcVREOptionManager.clsTbDictation.uiModesOrder = i;
							}
						}
					}


				} 
			}
			catch (Exception Ex)
			{		
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ReadDictationToolbarInfo", Ex.Message);
			}
		}

		/// <summary>
		/// Read dragon toolbar info
		/// </summary>
		private void ReadDragonToolbarInfo() 
		{
			// Same matching scheme for `vreDNSCommandsToolbar` against
			// `vreContextMenuDNSCommands`. Six flags are zeroed first, and their order fields are
			// kept.
			try
			{			
				UInt32 ByteOn = 1;

				//Initialize all items off
				this._oUsrWcVREOptionManager.clsTbDragonCommands.uiCorrectionDialog		= 0;
				this._oUsrWcVREOptionManager.clsTbDragonCommands.uiSpellDialog			= 0;
				this._oUsrWcVREOptionManager.clsTbDragonCommands.uiTrainWord		= 0;
				this._oUsrWcVREOptionManager.clsTbDragonCommands.uiAddNewWord			= 0;
				this._oUsrWcVREOptionManager.clsTbDragonCommands.uiAudioWizard	= 0;
				this._oUsrWcVREOptionManager.clsTbDragonCommands.uiCreateNewCommand			= 0;

				for (UInt32 i=0; i<this.vreDNSCommandsToolbar.Items.Count; i++) 
				{
					ToolStripButton oButton = this.vreDNSCommandsToolbar.Items[(int)i] as ToolStripButton;
					if (oButton != null) 
					{
						int index = 0;
						for (index=0; index<this.vreContextMenuDNSCommands.Items.Count; index++)
						{
							if (this.vreContextMenuDNSCommands.Items[index].Text == oButton.Text)
								break;
						}

						// Menu positions 0 to 5 map one-to-one onto the six flags in the sequence
						// they were zeroed.
						switch (index)
						{
							case 0: 
								this._oUsrWcVREOptionManager.clsTbDragonCommands.uiCorrectionDialog = ByteOn;
								this._oUsrWcVREOptionManager.clsTbDragonCommands.uiCorrectionDialogOrder = i;
								break;
							case 1: 
								this._oUsrWcVREOptionManager.clsTbDragonCommands.uiSpellDialog = ByteOn;
								this._oUsrWcVREOptionManager.clsTbDragonCommands.uiSpellDialogOrder = i;
								break;
							case 2: 
								this._oUsrWcVREOptionManager.clsTbDragonCommands.uiTrainWord = ByteOn;
								this._oUsrWcVREOptionManager.clsTbDragonCommands.uiTrainWordOrder = i;
								break;
							case 3: 
								this._oUsrWcVREOptionManager.clsTbDragonCommands.uiAddNewWord = ByteOn;
								this._oUsrWcVREOptionManager.clsTbDragonCommands.uiAddNewWordOrder = i;
								break;
							case 4: 
								this._oUsrWcVREOptionManager.clsTbDragonCommands.uiAudioWizard = ByteOn;
								this._oUsrWcVREOptionManager.clsTbDragonCommands.uiAudioWizardOrder = i;
								break;
							case 5: 
								this._oUsrWcVREOptionManager.clsTbDragonCommands.uiCreateNewCommand = ByteOn;
								this._oUsrWcVREOptionManager.clsTbDragonCommands.uiCreateNewCommandOrder = i;
								break;
						}
					}
				} 
			}
			catch (Exception Ex)
			{		
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ReadDragonToolbarInfo", Ex.Message);
			}
		}


		/// <summary>
		/// Read template toolbar info
		/// </summary>
		private void ReadTemplateToolbarInfo() 
		{
			// Same scheme for `vreTemplateToolbar`, except that menu position 0 belongs to a combo
			// box rather than a button.
			try
			{			
				UInt32 ByteOn = 1;

				//Initialize all items off
				this._oUsrWcVREOptionManager.clsTbTemplate.uiTemplateDocument		= 0;
				this._oUsrWcVREOptionManager.clsTbTemplate.uiPreviousField			= 0;
				this._oUsrWcVREOptionManager.clsTbTemplate.uiNextField		= 0;
				this._oUsrWcVREOptionManager.clsTbTemplate.uiClearFieldDelimiters			= 0;

				for (UInt32 i=0; i<this.vreTemplateToolbar.Items.Count; i++) 
				{
					ToolStripButton oButton = this.vreTemplateToolbar.Items[(int)i] as ToolStripButton;
					if (oButton != null) 
					{
						int index = 0;
						for (index=0; index<this.vreContextMenuTemplate.Items.Count; index++)
						{
							if (this.vreContextMenuTemplate.Items[index].Text == oButton.Text)
								break;
						}

						switch (index)
						{
							// There is no case 0 for buttons. A button matching menu item 0 is
							// ignored, because position 0 is recorded only through the combo box
							// branch below.
							case 1: 
								this._oUsrWcVREOptionManager.clsTbTemplate.uiPreviousField = ByteOn;
								this._oUsrWcVREOptionManager.clsTbTemplate.uiPreviousFieldOrder = i;
								break;
							case 2: 
								this._oUsrWcVREOptionManager.clsTbTemplate.uiNextField = ByteOn;
								this._oUsrWcVREOptionManager.clsTbTemplate.uiNextFieldOrder = i;
								break;
							case 3: 
								this._oUsrWcVREOptionManager.clsTbTemplate.uiClearFieldDelimiters = ByteOn;
								this._oUsrWcVREOptionManager.clsTbTemplate.uiClearFieldDelimitersOrder = i;
								break;
						}
					}
					else
					{
						// Only a `ToolStripComboBox` is handled among the non-button items. Any
						// combo box on the toolbar counts, whatever its text.
						if(this.vreTemplateToolbar.Items[(int)i] is ToolStripComboBox)
						{
							int index=0;
							for (index=0; index<this.vreContextMenuTemplate.Items.Count; index++)
							{
								if (this.vreContextMenuTemplate.Items[index].Text == Glossary.GetStringTrimAccesskey(4445))
									break;
							}

							// The template document entry is recorded only when glossary string
							// 4445, with its access key trimmed, is the first context-menu item.
							if(index==0)
							{
								this._oUsrWcVREOptionManager.clsTbTemplate.uiTemplateDocument		= ByteOn;
								this._oUsrWcVREOptionManager.clsTbTemplate.uiTemplateDocumentOrder	= i;
							}
						}
					}
				} 
			}
			catch (Exception Ex)
			{		
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ReadTemplateToolbarInfo", Ex.Message);
			}
		}


		/// <summary>
		/// Reset the File toolbar to install option.
		/// </summary>
		private void FileContextReset(object sender, System.EventArgs e) 
		{
			// Event handler that writes the File defaults. Cancel is written as hidden, and order
			// 1 is not given to any File item here.
			try
			{
				//File Toolbar
				this._oUsrWcVREOptionManager.clsTbFile.uiCopyToClipboard	= 1;
				this._oUsrWcVREOptionManager.clsTbFile.uiCopyToClipboardOrder = 0;
				this._oUsrWcVREOptionManager.clsTbFile.uiSendForCorrection = 1;
				this._oUsrWcVREOptionManager.clsTbFile.uiSendForCorrectionOrder = 2;
				this._oUsrWcVREOptionManager.clsTbFile.uiFinished = 1;
				this._oUsrWcVREOptionManager.clsTbFile.uiFinishedOrder = 3;
				this._oUsrWcVREOptionManager.clsTbFile.uiPending = 1;
				this._oUsrWcVREOptionManager.clsTbFile.uiPendingOrder = 4;
				this._oUsrWcVREOptionManager.clsTbFile.uiCancel	= 0;
				this._oUsrWcVREOptionManager.clsTbFile.uiCancelOrder = 5;
				// `RestoreToolBar` runs after the defaults are written and before
				// `ReadFileToolbarInfo`, so the read-back sees whatever toolbar state
				// `RestoreToolBar` leaves.
				RestoreToolBar();
				ReadFileToolbarInfo();
			}
			catch (Exception Ex)
			{		
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "FileContextReset", Ex.Message);
			}
		}


		/// <summary>
		/// Reset the Edit toolbar to install option.
		/// </summary>
		private void EditvrContextReset(object sender, System.EventArgs e) 
		{
			// Writes the Edit defaults. The first five items are shown, with order 2 unused, and
			// the six word and cursor items are hidden with orders 6 to 11.
			try
			{
				//Edit Toolbar
				this._oUsrWcVREOptionManager.clsTbEdit.uiUndo			= 1;
				this._oUsrWcVREOptionManager.clsTbEdit.uiUndoOrder		= 0;
				this._oUsrWcVREOptionManager.clsTbEdit.uiRedo			= 1;
				this._oUsrWcVREOptionManager.clsTbEdit.uiRedoOrder		= 1;
				this._oUsrWcVREOptionManager.clsTbEdit.uiCut			= 1;
				this._oUsrWcVREOptionManager.clsTbEdit.uiCutOrder		= 3;
				this._oUsrWcVREOptionManager.clsTbEdit.uiCopy			= 1;
				this._oUsrWcVREOptionManager.clsTbEdit.uiCopyOrder		= 4;
				this._oUsrWcVREOptionManager.clsTbEdit.uiPaste			= 1;
				this._oUsrWcVREOptionManager.clsTbEdit.uiPasteOrder		= 5;
				this._oUsrWcVREOptionManager.clsTbEdit.uiSelectPreviousWord = 0;
				this._oUsrWcVREOptionManager.clsTbEdit.uiSelectPreviousWordOrder	= 6;
				this._oUsrWcVREOptionManager.clsTbEdit.uiSelectNextWord = 0;
				this._oUsrWcVREOptionManager.clsTbEdit.uiSelectNextWordOrder	= 7;
				this._oUsrWcVREOptionManager.clsTbEdit.uiMoveCursorBackward	= 0;
				this._oUsrWcVREOptionManager.clsTbEdit.uiMoveCursorBackwardOrder	= 8;
				this._oUsrWcVREOptionManager.clsTbEdit.uiMoveCursorForward	= 0;
				this._oUsrWcVREOptionManager.clsTbEdit.uiMoveCursorForwardOrder	= 9;
				this._oUsrWcVREOptionManager.clsTbEdit.uiCapitalizeWord = 0;
				this._oUsrWcVREOptionManager.clsTbEdit.uiCapitalizeWordOrder = 10;
				this._oUsrWcVREOptionManager.clsTbEdit.uiCompoundWord = 0;
				this._oUsrWcVREOptionManager.clsTbEdit.uiCompoundWordOrder = 11;
				// `ReadEditvrToolbarInfo` then zeroes and re-sets every Edit flag from the
				// toolbar's actual buttons, so those flags end up matching the toolbar contents.
				// The hidden items keep the order values written above.
				RestoreToolBar();
				ReadEditvrToolbarInfo();
			}
			catch (Exception Ex)
			{		
				
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "EditvrContextReset", Ex.Message);
			}
		}


		/// <summary>
		/// Reset the VoiceInfo toolbar to install option.
		/// </summary>
		private void VoiceInfoContextReset(object sender, System.EventArgs e) 
		{
			// VoiceInfo defaults: all three items shown, at orders 0, 2 and 3.
			try
			{
				//VoiceInfo Toolbar
				this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiPriority		= 1;
				this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiPriorityOrder	= 0;
				this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiInformation	= 1;
				this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiInformationOrder = 2;
				this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiEditJobData = 1;
				this._oUsrWcVREOptionManager.clsTbVoiceInfo.uiEditJobDataOrder = 3;

				RestoreToolBar();

				ReadVoiceToolbarInfo();
			}
			catch (Exception Ex)
			{		
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "VoiceInfoContextReset", Ex.Message);
			}
		}


		/// <summary>
		/// Reset the Dictation toolbar to install option.
		/// </summary>
		private void DictationContextReset(object sender, System.EventArgs e) 
		{
			// Dictation defaults: every item shown. Orders run 0 to 5, then jump to 7 for Volume
			// and 9 for Modes.
			try
			{
				//Dictation Toolbar
				this._oUsrWcVREOptionManager.clsTbDictation.uiRecord		= 1;
				this._oUsrWcVREOptionManager.clsTbDictation.uiRecordOrder	= 0;
				this._oUsrWcVREOptionManager.clsTbDictation.uiPlayStop		= 1;
				this._oUsrWcVREOptionManager.clsTbDictation.uiPlayStopOrder	= 1;
				this._oUsrWcVREOptionManager.clsTbDictation.uiHome			= 1;
				this._oUsrWcVREOptionManager.clsTbDictation.uiHomeOrder	 = 2;
				this._oUsrWcVREOptionManager.clsTbDictation.uiRewind		= 1;
				this._oUsrWcVREOptionManager.clsTbDictation.uiRewindOrder	= 3;
				this._oUsrWcVREOptionManager.clsTbDictation.uiFastForward	= 1;
				this._oUsrWcVREOptionManager.clsTbDictation.uiFastForwardOrder	= 4;
				this._oUsrWcVREOptionManager.clsTbDictation.uiEnd			= 1;
				this._oUsrWcVREOptionManager.clsTbDictation.uiEndOrder	 = 5;
				this._oUsrWcVREOptionManager.clsTbDictation.uiVolume = 1;
				this._oUsrWcVREOptionManager.clsTbDictation.uiVolumeOrder = 7;
				this._oUsrWcVREOptionManager.clsTbDictation.uiModes = 1;
				this._oUsrWcVREOptionManager.clsTbDictation.uiModesOrder = 9;
				RestoreToolBar();
				// The read-back re-derives every Dictation flag. Modes stays on only if a
				// drop-down is present and the glossary text is at menu position 7.
				ReadDictationToolbarInfo();
			}
			catch (Exception Ex)
			{		
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "DictationContextReset", Ex.Message);
			}
		}


		/// <summary>
		/// Reset the Dragon toolbar to install option.
		/// </summary>
		private void DragonContextReset(object sender, System.EventArgs e) 
		{
			// Dragon defaults: all six items shown. Order 5 is skipped, so CreateNewCommand gets
			// 6.
			try
			{
				//Dragon Toolbar
				this._oUsrWcVREOptionManager.clsTbDragonCommands.uiCorrectionDialog	= 1;
				this._oUsrWcVREOptionManager.clsTbDragonCommands.uiCorrectionDialogOrder = 0;
				this._oUsrWcVREOptionManager.clsTbDragonCommands.uiSpellDialog = 1;
				this._oUsrWcVREOptionManager.clsTbDragonCommands.uiSpellDialogOrder = 1;
				this._oUsrWcVREOptionManager.clsTbDragonCommands.uiTrainWord = 1;
				this._oUsrWcVREOptionManager.clsTbDragonCommands.uiTrainWordOrder = 2;
				this._oUsrWcVREOptionManager.clsTbDragonCommands.uiAddNewWord = 1;
				this._oUsrWcVREOptionManager.clsTbDragonCommands.uiAddNewWordOrder = 3;
				this._oUsrWcVREOptionManager.clsTbDragonCommands.uiAudioWizard = 1;
				this._oUsrWcVREOptionManager.clsTbDragonCommands.uiAudioWizardOrder = 4;
				this._oUsrWcVREOptionManager.clsTbDragonCommands.uiCreateNewCommand	= 1;
				this._oUsrWcVREOptionManager.clsTbDragonCommands.uiCreateNewCommandOrder	= 6;
				RestoreToolBar();
				ReadDragonToolbarInfo();
			}
			catch (Exception Ex)
			{		
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "DragonContextReset", Ex.Message);
			}
		}


		/// <summary>
		/// Reset the Template toolbar to install option.
		/// </summary>
		private void TemplateContextReset(object sender, System.EventArgs e) 
		{
			// Template defaults: all four items shown at orders 0 to 3, with the template document
			// entry first.
			try
			{
				//Template Toolbar
				this._oUsrWcVREOptionManager.clsTbTemplate.uiTemplateDocument		= 1;
				this._oUsrWcVREOptionManager.clsTbTemplate.uiTemplateDocumentOrder = 0;
				this._oUsrWcVREOptionManager.clsTbTemplate.uiPreviousField		= 1;
				this._oUsrWcVREOptionManager.clsTbTemplate.uiPreviousFieldOrder   = 1;
				this._oUsrWcVREOptionManager.clsTbTemplate.uiNextField		= 1;
				this._oUsrWcVREOptionManager.clsTbTemplate.uiNextFieldOrder  = 2;
				this._oUsrWcVREOptionManager.clsTbTemplate.uiClearFieldDelimiters		= 1;
				this._oUsrWcVREOptionManager.clsTbTemplate.uiClearFieldDelimitersOrder   = 3;
				RestoreToolBar();
				ReadTemplateToolbarInfo();
			}
			catch (Exception Ex)
			{		
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "TemplateContextReset", Ex.Message);
			}
		}

		/// <summary>
		/// Reset the font toolbar to install option.
		/// </summary>
		private void FontContextReset(object sender, System.EventArgs e) 
		{
			// Formatting defaults: ten items shown at consecutive orders 0 to 9, then read back
			// through `ReadFontToolbarInfo`.
			try
			{
				//Formatting Toolbar
				this._oUsrWcVREOptionManager.clsTbFormatting.uiFont = 1;
				this._oUsrWcVREOptionManager.clsTbFormatting.uiFontOrder = 0;
				this._oUsrWcVREOptionManager.clsTbFormatting.uiFontSize = 1;
				this._oUsrWcVREOptionManager.clsTbFormatting.uiFontSizeOrder = 1;
				this._oUsrWcVREOptionManager.clsTbFormatting.uiBold = 1;
				this._oUsrWcVREOptionManager.clsTbFormatting.uiBoldOrder = 2;
				this._oUsrWcVREOptionManager.clsTbFormatting.uiItalic = 1;
				this._oUsrWcVREOptionManager.clsTbFormatting.uiItalicOrder = 3;
				this._oUsrWcVREOptionManager.clsTbFormatting.uiUnderline = 1;
				this._oUsrWcVREOptionManager.clsTbFormatting.uiUnderlineOrder = 4;
				this._oUsrWcVREOptionManager.clsTbFormatting.uiAlignLeft = 1;
				this._oUsrWcVREOptionManager.clsTbFormatting.uiAlignLeftOrder = 5;
				this._oUsrWcVREOptionManager.clsTbFormatting.uiCenter = 1;
				this._oUsrWcVREOptionManager.clsTbFormatting.uiCenterOrder = 6;
				this._oUsrWcVREOptionManager.clsTbFormatting.uiAlignRight = 1;
				this._oUsrWcVREOptionManager.clsTbFormatting.uiAlignRightOrder = 7;
				this._oUsrWcVREOptionManager.clsTbFormatting.uiBullets = 1;
				this._oUsrWcVREOptionManager.clsTbFormatting.uiBulletsOrder = 8;
				this._oUsrWcVREOptionManager.clsTbFormatting.uiFontColor = 1;
				this._oUsrWcVREOptionManager.clsTbFormatting.uiFontColorOrder = 9;
				RestoreToolBar();
				ReadFontToolbarInfo();
			}
			catch (Exception Ex)
			{		
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "FontContextReset", Ex.Message);
			}
		}

		/// <summary>
		/// Handle the PropertyChangeNotify event.
		/// </summary>
		private void vrEventOperation_PropertyChangeNotify()
		{
			// On a property change, the priority image is refreshed first, then the application
			// title.
			ShowPriorityImage();
			UpdateAppTitle();
		}

		/// <summary>
		/// Handle the ButtonEventNotify event.
		/// </summary>
		private void vrEventOperation_ButtonEventNotify(DSS.DeviceOperation.DeviceTypeKind deviceType,
			DSS.DeviceOperation.ButtonType buttonType, DSS.DeviceOperation.ButtonNotifyEventKind buttonEvent, UInt32 commandType)
		{
			try
			{
				// Device buttons are ignored until the window has finished initializing and while
				// the template change dialog is open.
				if (!_bWindowInitialized)
					return;

				if (this._bTemplateChangeDlgVisible)
					return;

				// Clearing `hotkey` ensures that only a command created during this event is
				// processed at the end.
				hotkey = null;

				// Release events first create the general command, then run the player action for
				// the release. Push events run only the player action, so general commands come
				// from releases alone.
				if (buttonType == DSS.DeviceOperation.ButtonType.ButtonType &&
					buttonEvent == DSS.DeviceOperation.ButtonNotifyEventKind.ReleaseButton)
				{
					CreateGeneralCommand(commandType);
					ExecutePlayerCommandsOnButtonRelease(commandType);
				}
				if (buttonType == DSS.DeviceOperation.ButtonType.ButtonType &&
					buttonEvent == DSS.DeviceOperation.ButtonNotifyEventKind.PushButton)
				{
					ExecutePlayerCommandsOnButtonPush(commandType);
				}

				// The slider handling mirrors the button handling: a push runs the player action
				// only, and a release also creates the general command.
				if (buttonType == DSS.DeviceOperation.ButtonType.SliderType &&
					buttonEvent == DSS.DeviceOperation.ButtonNotifyEventKind.PushButton)
				{
					ExecutePlayerCommandsOnSliderPush(commandType);
				}
				if (buttonType == DSS.DeviceOperation.ButtonType.SliderType &&
					buttonEvent == DSS.DeviceOperation.ButtonNotifyEventKind.ReleaseButton)
				{
					CreateGeneralCommand(commandType);
					ExecutePlayerCommandsOnSliderRelease(commandType);
				}

				// A hotkey set by the calls above is not processed directly. It is wrapped in a
				// new `VRMDeviceOperation`, which processes it.
				if (this.hotkey != null)
				{
					VRMDeviceOperation devOp = new VRMDeviceOperation();
					devOp.HotKey = this.hotkey;
					devOp.Process();
				}
			}
			catch (Exception Ex)
			{		
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "vrEventOperation_ButtonEventNotify", Ex.Message);
			}
		}

		/// <summary>
		/// Show engine tool status info.
		/// </summary>
		/// <param name="eToolStatus"></param>
		private void ShowEngineToolStatuMsg(VRModuleLib.Dictation.EngineToolStatus eToolStatus)
		{
			try
			{
				// Only the three audio signal levels show a message; any other status returns
				// silently.
				switch (eToolStatus)
				{
					case VRModuleLib.Dictation.EngineToolStatus.AUDIO_SIGNAL_TOO_LOW:
						// `isModalWindowShown` stays true while the blocking `MessageBox` is open.
						// During that time the hotkey handler runs general commands only.
						isModalWindowShown = true;
						MessageBox.Show(Glossary.GetString(4160), _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						isModalWindowShown = false;
						break;
					case VRModuleLib.Dictation.EngineToolStatus.AUDIO_SIGNAL_OK:
						isModalWindowShown = true;
						MessageBox.Show(Glossary.GetString(4162), _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						isModalWindowShown = false;
						break;
					case VRModuleLib.Dictation.EngineToolStatus.AUDIO_SIGNAL_TOO_HIGH:
						isModalWindowShown = true;
						MessageBox.Show(Glossary.GetString(4161), _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						isModalWindowShown = false;
						break;
				}
			}
			catch (Exception Ex)
			{		
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "ShowEngineToolStatuMsg", Ex.Message);
			}
		}

		/// <summary>
		/// Handle the HotkeyEventNotify event.
		/// </summary>
		/// <param name="commandType"></param>
		private void vrEventOperation_HotkeyEventNotify(UInt32 commandType)
		{
			// These guards sit outside the try block, so they return before any logging. They
			// match the guards in the button handler.
			if (!_bWindowInitialized)
				return;

			if (this._bTemplateChangeDlgVisible)
				return;

			try
			{
				// While the audio setup wizard is visible, command 407 only copies text to the
				// clipboard. It does so when the customize toolbar window is closed and the copy
				// button is enabled, and it returns in every case.
				if (this._bAudioSetupWizardVisible && commandType == 407)
				{
					if (!this._bCustomizeToolbarWindowVisible)
					{
						if (this.vreFileTBBtnCopyToClipboard.Enabled)
							CopyTextToClipboard();
					}
					return;
				}

				// While a message box from this window is open, player hotkeys are skipped and
				// only the general command is created.
				if (isModalWindowShown)
				{
					CreateGeneralCommand(commandType);
					return;
				}	

				// `hotkey` is reset before the two create calls so that a command left over from
				// an earlier event is not processed again.
				hotkey = null;

				CreateHotKeyCommandForPlayer(commandType);
				CreateGeneralCommand(commandType);

				// Unlike the device button path, the hotkey command is processed directly, without
				// a `VRMDeviceOperation` wrapper.
				if (this.hotkey != null)
					this.hotkey.Process();
			}
			catch (Exception Ex)
			{		
				VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "vrEventOperation_HotkeyEventNotify", Ex.Message);
			}
		}
	}
}
