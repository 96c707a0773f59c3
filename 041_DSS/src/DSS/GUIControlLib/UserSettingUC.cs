using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using DSS.GUIControlLib.OptionDialog;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// Summary description for UserSettingUC.
	/// </summary>
	public class UserSettingUC : SettingUC
	{
		#region <<< Enum >>>

		///////////////////////////////////////////////////////////////
		//  Enumerations
		///////////////////////////////////////////////////////////////

		/// <summary>
		/// Enumerations for categories of User Settings.
		/// </summary>
		public enum	SubCategoryType
		{
			/// <summary>
			/// Enum names are used as node tags, and ChangeSubCategory uses those tags as hash
			/// keys.
			/// </summary>
			PlaybackControl		= 0,
			DirectRecording		= 1,
			TranscribeBar		= 2,
			RecordingBar		= 3,
		}
		#endregion
		#region <<< Property >>>

		/// <summary>
		/// Only directRecording is read, in SetTreeView. It must be set before
		/// SetEachProfileSettings, or the author's extra nodes are left out.
		/// </summary>
		private bool	topMost;
		private bool	directRecording;
		private bool	instructionComment;

		public bool	TopMost
		{
			set
			{
				topMost = value;
			}
		}

		public bool	DirectRecording
		{
			set
			{
				directRecording = value;
			}
		}

		public bool	InstructionComment
		{
			set
			{
				instructionComment = value;
			}
		}
		#endregion

		#region <<< Initialize >>>

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;


		public UserSettingUC()
		{
			InitializeComponent();
			InitializeUserSettingsSettingUC();

			topMost			= false;
			directRecording	= false;
		}

		private void InitializeUserSettingsSettingUC()
		{
			CreateSubCategoryHash();
			InitTreeView();
		}

		private void	InitTreeView()
		{
			grpTreeView.Visible				= false;
			trvSubCategory.Size				= grpTreeView.Size;
			trvSubCategory.Location			= grpTreeView.Location;
			trvSubCategory.ShowPlusMinus	= false;
			trvSubCategory.ShowRootLines	= false;

			_strDefaultSubCategory			= "Playback Control";
		}

		// Tree View Setting
		private	void	SetTreeView()
		{
			trvSubCategory.BeginUpdate();

			// AuthorGroup is treated the same as Author.
			bool isAuthor = ( Profile == OptionBaseForm.ProfileType.Author ||
							  Profile == OptionBaseForm.ProfileType.AuthorGroup );

			// Create node - Editing
			TreeNode trvnCategory = trvSubCategory.Nodes.Add(Glossary.GetString(Glossary.ID.SETTING_CATEGORY_USERSETTINGS));
			// Detail nodes are children of one root node with no Tag. AfterSelect ignores a click
			// on the root.
			trvnCategory.Nodes.Add(Glossary.GetString(Glossary.ID.SETTING_PLAYBACK_CONTROL));
			trvnCategory.LastNode.Tag = UserSettingUC.SubCategoryType.PlaybackControl;

			// Authors get the direct recording and recording bar nodes only when all three
			// conditions hold. Otherwise they see Playback Control alone.
			if(isAuthor && directRecording && ViewableOptionsData.IsDisplayWorkflow)
			{
				trvnCategory.Nodes.Add(Glossary.GetString(Glossary.ID.WRORKFLOW_DIRECT_RECORDING));
				trvnCategory.LastNode.Tag = UserSettingUC.SubCategoryType.DirectRecording;

				trvnCategory.Nodes.Add(Glossary.GetString(Glossary.ID.SETTING_RECORDING_BAR));
				trvnCategory.LastNode.Tag = UserSettingUC.SubCategoryType.RecordingBar;
			}
			else if	( Profile == OptionBaseForm.ProfileType.Transcriptionist ||
				      Profile == OptionBaseForm.ProfileType.TranscriptionistGroup )
			{
				trvnCategory.Nodes.Add(Glossary.GetString(Glossary.ID.SETTING_TRANSCRIBE_BAR));
				trvnCategory.LastNode.Tag = UserSettingUC.SubCategoryType.TranscribeBar;
			}
			// View the all node.
			trvSubCategory.ExpandAll();
			// Selecting the first child fires AfterSelect, so Playback Control is requested as
			// soon as the tree is built.
			trvSubCategory.SelectedNode = trvnCategory.FirstNode;
			trvSubCategory.EndUpdate();
		}

		/// <summary>
		/// Create the HashTable for SubCategory(Author Recorings, etc.)
		/// </summary>
		protected override void CreateSubCategoryHash()
		{
			// No subcategory pages are registered in the hash here; ChangeSubCategory adds each
			// page on its first selection.
			_hstSubCategory.Clear();
			base.CreateSubCategoryHash();
		}

		#endregion

		#region <<< SetEachProfileSettings >>>
		/// <summary>	
		/// Set the Settings for Each profile.
		/// </summary>
		public override void	SetEachProfileSettings()
		{
			SetTreeView();
		}
		#endregion
		#region <<< Event Handler(TreeView) >>>
		/// <summary>
		/// change a sub category.
		/// </summary>
		/// <param name="strSubCtg"></param>
		public override void ChangeSubCategory(string strSubCtg)
		{
			// Create a SubCategory UserControl on its first selection: Playback Control, and
			// Direct Recording and Recording Bar (authors) or Transcribe Bar (transcriptionists)
			// as the tree shows them.
			if(_hstSubCategory[strSubCtg] == null)
			{
				SettingDetailUC	ucNextSetting;
				if (strSubCtg == UserSettingUC.SubCategoryType.PlaybackControl.ToString())
				{
					ucNextSetting = new UserSettingsPlaybackControlDetailUC();
				}
				else if (strSubCtg == UserSettingUC.SubCategoryType.DirectRecording.ToString())
				{
					ucNextSetting = new WorkflowDirectRecordingDetailUC();
				}
				else if (strSubCtg == UserSettingUC.SubCategoryType.TranscribeBar.ToString())
				{
					ucNextSetting = new UserSettingsTranscribeBarDetailUC();
				}
				else if (strSubCtg == UserSettingUC.SubCategoryType.RecordingBar.ToString())
				{
					ucNextSetting = new UserSettingsRecordingBarDetailUC();
				}
				else
				{
					// A key no page belongs to: the base shows nothing for it.
					base.ChangeSubCategory(strSubCtg);
					return;
				}
				_hstSubCategory[strSubCtg]		= ucNextSetting;
				ucNextSetting.CacheOptionManager = CacheOptionManager;
				ucNextSetting.CheckApply		+= new CheckEventHandler(OnCheckApply);
				ucNextSetting.OptionEdited		+= new SimpleEventHandler(OnOptionEdited);
				ucNextSetting.Profile			= Profile;
				ucNextSetting.ProfileName		= ProfileName;
				ucNextSetting.CallSetEachProfileSettings();
				pnlSubCategory.Controls.Add(ucNextSetting);
			}

			base.ChangeSubCategory(strSubCtg);
		}

		/// <summary>
		/// changes a sub category when the node is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void trvSubCategory_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// A tag must be an on-us categroy.
			if(e.Node.Tag != null)
				ChangeSubCategory(e.Node.Tag.ToString());
		}
		#endregion

		/// <summary>
		/// Fires when the category is changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="objArgs"></param>
		private void SettingUC_CategoryChanged(object sender, CategoryChangeEventArgs objArgs)
		{
			if	( OptionBaseForm.CategoryType.UserSettings.ToString() == objArgs.DestinationCategory )
			{
				// In case of User Settings, we will change a current subcategory only.
				TreeNode tvnTemp = FindSubCategoryNode(objArgs.DestinationSubCategory);
				if(tvnTemp != null)
				{
					//1. Change a current subcategory
					trvSubCategory.SelectedNode = tvnTemp;

					// If return category is not null and destination category is same current.
					if((objArgs.SourceCategory != null) && (objArgs.SourceSubCategory != null))
					{
						// The node's page is made on its first selection (above at the latest), so
						// ucTemp is that page.
						SettingDetailUC ucTemp = (SettingDetailUC)_hstSubCategory[tvnTemp.Tag.ToString()];
						if(ucTemp != null)
						{
							//2. Show previous return category Link to change the category.
							ucTemp.SetReturnCategory(objArgs.SourceCategory, objArgs.SourceSubCategory);
							ucTemp.ShowLinkReturnButton();
							ucTemp.KeepLinkReturnButtonVisible = true;

							//3. Focus to the next control.
							Control[] ctlResult = ucTemp.Controls.Find(objArgs.FocusControlName, true);
							if(ctlResult.Length > 0)
							{
								ctlResult[0].Focus();
								ucTemp.ProcessForwardTab();
							}
						}
					}
					// In this case, previous return subcategory is retern subcategory so hide a up link button.
					else
					{
						((SettingDetailUC)sender).KeepLinkReturnButtonVisible = false;
						// Returning here skips nothing, since no statement follows the outer if.
						return;
					}
				}
			}
			else
				OnCategoryChanged(sender, objArgs);
		}
		#region <<< Dispose >>>
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region <<< Generated Code >>>
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			trvSubCategory.LineColor = System.Drawing.Color.Black;
			trvSubCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvSubCategory_AfterSelect);
			// 
			// components
			// 
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "UserSettingUC";
		}
		#endregion
	}
}
