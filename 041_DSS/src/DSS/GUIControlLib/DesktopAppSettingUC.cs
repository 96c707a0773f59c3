/*
 * Shows the desktop application's option pages as a flat tree of subcategories and builds each
 * page only when its node is first selected. SetEachProfileSettings rebuilds the tree for the
 * current Profile. Every profile gets General. Author profiles add PlaybarDM, SpeechRecognition
 * and TextCorrection, and transcriptionist profiles add PlaybarTM, Email, SpeechRecognition,
 * TextCorrection, HandsFreeRecording and NotificationTM. Each node's Tag holds a SubCategoryType
 * whose name is the common key into the page hash and the image list, so AfterSelect turns a click
 * into ChangeSubCategory with that name. Category-change requests raised by the pages come back to
 * SettingUC_CategoryChanged, which either moves the selection in this tree or passes the request
 * on.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using DSS.GUIControlLib.OptionDialog;
using SOLLATRA.GUIControlLib.OptionDialog;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// Summary description for DesktopAppSettingUC.
	/// </summary>
	public class DesktopAppSettingUC : SettingUC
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
			/// Only the names matter in the shown code: ToString on PlaybarDM gives "PlaybarDM",
			/// which is at once the hash key, the image key and what AfterSelect reads from a
			/// node's Tag, so renaming a member changes all three together.
			/// </summary>
			General				= 0,
			PlaybarDM			= 1,
			PlaybarTM			= 2,
			HandsFreeRecording	= 3,
			NotificationTM		= 4,
			Email				= 5,
			SpeechRecognition	= 6,
			TextCorrection		= 7,
		}
		#endregion
		#region <<< SubXXXS >>>

		/// <summary>
		/// Each page field stays null until ChangeSubCategory first builds that page, and the same
		/// object is then also stored in _hstSubCategory under its enum name.
		/// </summary>
		private	DesktopAppSettingsGeneralDetailUC				_ucGeneral				= null;
		private	DesktopAppSettingsPlaybarDMDetailUC				_ucPlaybarDM			= null;
		private	DesktopAppSettingsPlaybarTMDetailUC				_ucPlaybarTM			= null;
		private	DesktopAppPedalCustomizeDetailUC				_ucHandsFreeRecording	= null;
		private	DesktopAppSettingNotificationDetailUC			_ucNotificationTM		= null;
		private EmailFTPEmailDetailUC							_ucEmail				= null;
		private WorkflowSpeechRecognitionDetailUC				_ucSpeechRecognition	= null;
		private WorkflowTextCorrectionDetailUC					_ucTextCorrection		= null;
		#endregion
		#region <<< Property >>>

		private bool	topMost;
		/// <summary>
		/// Read only when the PlaybarDM page is first built, so it must be set before that node is
		/// first selected; a page built earlier keeps the value it was given.
		/// </summary>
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


		/// <summary>
		/// Pages are not built here; the constructor only registers empty hash slots and lays out
		/// the tree, and SetEachProfileSettings fills the tree later.
		/// </summary>
		public DesktopAppSettingUC()
		{
			InitializeComponent();
			InitializeUserSettingsSettingUC();

			// These resets come after initialization, so only a value set through the properties
			// after construction reaches the PlaybarDM page.
			topMost			= false;
			directRecording	= false;
		}

		private void InitializeUserSettingsSettingUC()
		{
			// The hash is filled before the tree exists, so every key already has a slot, holding
			// null, when the first node gets selected.
			CreateSubCategoryHash();
			InitTreeView();
		}

		private void	InitTreeView()
		{
			// The tree view takes the size and place of the hidden group box and, without
			// plus/minus or root lines, appears as a flat list.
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
			// BeginUpdate and EndUpdate wrap the rebuild so that clearing and refilling the nodes
			// is drawn once.
			trvSubCategory.BeginUpdate();

			// Clearing first lets a repeated call for a new profile drop the nodes that belonged
			// to the previous profile.
			trvSubCategory.Nodes.Clear();

			TreeView	trvParent		= trvSubCategory;
			// Node text comes from Glossary, but lookups never use it; the Tag value and the image
			// keys carry the SubCategoryType name.
			TreeNode	trvnCategory	= trvParent.Nodes.Add(Glossary.GetString(Glossary.ID.SETTING_GENERAL));
			trvnCategory.Tag			= DesktopAppSettingUC.SubCategoryType.General;
			trvnCategory.ImageKey		= DesktopAppSettingUC.SubCategoryType.General.ToString();
			trvnCategory.SelectedImageKey= DesktopAppSettingUC.SubCategoryType.General.ToString();
			TreeNode	trvnCategoryGeneral	= trvnCategory;

			// For a profile that is neither an author nor a transcriptionist type, neither branch
			// runs and the tree holds General alone.
			if	( Profile == OptionBaseForm.ProfileType.Author ||
				  Profile == OptionBaseForm.ProfileType.AuthorGroup )
			{
				TreeNode	trvnCategoryPlaybarDM	= trvParent.Nodes.Add(Glossary.GetString(Glossary.ID.SETTING_PLAYBAR_DM));
				trvnCategoryPlaybarDM.Tag			= DesktopAppSettingUC.SubCategoryType.PlaybarDM;
				trvnCategoryPlaybarDM.ImageKey		= DesktopAppSettingUC.SubCategoryType.PlaybarDM.ToString();
				trvnCategoryPlaybarDM.SelectedImageKey		= DesktopAppSettingUC.SubCategoryType.PlaybarDM.ToString();

				TreeNode	trvnCategorySpeechRecognition	= trvParent.Nodes.Add(Glossary.GetString(Glossary.ID.SETTING_SPEECH_RECOGNITION));
				trvnCategorySpeechRecognition.Tag				= DesktopAppSettingUC.SubCategoryType.SpeechRecognition;
				trvnCategorySpeechRecognition.ImageKey			= DesktopAppSettingUC.SubCategoryType.SpeechRecognition.ToString();
				trvnCategorySpeechRecognition.SelectedImageKey	= DesktopAppSettingUC.SubCategoryType.SpeechRecognition.ToString();

				TreeNode	trvnCategoryTextCorrection	= trvParent.Nodes.Add(Glossary.GetString(Glossary.ID.SETTING_TEXT_CORRECTION));
				trvnCategoryTextCorrection.Tag				= DesktopAppSettingUC.SubCategoryType.TextCorrection;
				trvnCategoryTextCorrection.ImageKey			= DesktopAppSettingUC.SubCategoryType.TextCorrection.ToString();
				trvnCategoryTextCorrection.SelectedImageKey	= DesktopAppSettingUC.SubCategoryType.TextCorrection.ToString();
			}
			else if	( Profile == OptionBaseForm.ProfileType.Transcriptionist ||
				      Profile == OptionBaseForm.ProfileType.TranscriptionistGroup )
			{
				// Nodes are added in display order, so this list sets the order of the
				// transcriptionist entries on screen.
				TreeNode	trvnCategoryPlaybarTM	= trvParent.Nodes.Add(Glossary.GetString(Glossary.ID.SETTING_PLAYBAR_DM));
				trvnCategoryPlaybarTM.Tag			= DesktopAppSettingUC.SubCategoryType.PlaybarTM;
				trvnCategoryPlaybarTM.ImageKey		= DesktopAppSettingUC.SubCategoryType.PlaybarTM.ToString();
				trvnCategoryPlaybarTM.SelectedImageKey		= DesktopAppSettingUC.SubCategoryType.PlaybarTM.ToString();

				TreeNode	trvnCategoryEmail	= trvParent.Nodes.Add(Glossary.GetString(Glossary.ID.SETTING_EMAIL));
				trvnCategoryEmail.Tag			= DesktopAppSettingUC.SubCategoryType.Email;
				trvnCategoryEmail.ImageKey		= DesktopAppSettingUC.SubCategoryType.Email.ToString();
				trvnCategoryEmail.SelectedImageKey		= DesktopAppSettingUC.SubCategoryType.Email.ToString();

				TreeNode	trvnCategorySpeechRecognition	= trvParent.Nodes.Add(Glossary.GetString(Glossary.ID.SETTING_SPEECH_RECOGNITION));
				trvnCategorySpeechRecognition.Tag				= DesktopAppSettingUC.SubCategoryType.SpeechRecognition;
				trvnCategorySpeechRecognition.ImageKey			= DesktopAppSettingUC.SubCategoryType.SpeechRecognition.ToString();
				trvnCategorySpeechRecognition.SelectedImageKey  = DesktopAppSettingUC.SubCategoryType.SpeechRecognition.ToString();

				TreeNode	trvnCategoryTextCorrection	= trvParent.Nodes.Add(Glossary.GetString(Glossary.ID.SETTING_TEXT_CORRECTION));
				trvnCategoryTextCorrection.Tag				= DesktopAppSettingUC.SubCategoryType.TextCorrection;
				trvnCategoryTextCorrection.ImageKey			= DesktopAppSettingUC.SubCategoryType.TextCorrection.ToString();
				trvnCategoryTextCorrection.SelectedImageKey	= DesktopAppSettingUC.SubCategoryType.TextCorrection.ToString();

				TreeNode	trvnCategoryHandsFreeRecording	= trvParent.Nodes.Add(Glossary.GetString(Glossary.ID.SETTING_HANDS_FREE_RECORDING));
				trvnCategoryHandsFreeRecording.Tag				= DesktopAppSettingUC.SubCategoryType.HandsFreeRecording;
				trvnCategoryHandsFreeRecording.ImageKey			= DesktopAppSettingUC.SubCategoryType.HandsFreeRecording.ToString();
				trvnCategoryHandsFreeRecording.SelectedImageKey	= DesktopAppSettingUC.SubCategoryType.HandsFreeRecording.ToString();

				TreeNode	trvnCategoryNotificationTM	= trvParent.Nodes.Add(Glossary.GetString(Glossary.ID.SETTING_NOTIFICATION));
				trvnCategoryNotificationTM.Tag				= DesktopAppSettingUC.SubCategoryType.NotificationTM;
				trvnCategoryNotificationTM.ImageKey			= DesktopAppSettingUC.SubCategoryType.NotificationTM.ToString();
				trvnCategoryNotificationTM.SelectedImageKey	= DesktopAppSettingUC.SubCategoryType.NotificationTM.ToString();
			}

			// View the all node.
			trvSubCategory.ExpandAll();
			// Selecting General raises AfterSelect, which calls ChangeSubCategory("General") and
			// so builds and shows the General page on every rebuild.
			trvSubCategory.SelectedNode = trvnCategoryGeneral;
			trvSubCategory.EndUpdate();
		}

		/// <summary>
		/// Create the HashTable for SubCategory(Author Recorings, etc.)
		/// </summary>
		protected override void CreateSubCategoryHash()
		{
			// Clearing first means each key is added exactly once, even if the method runs again.
			_hstSubCategory.Clear();
			// The page fields are still null when the constructor calls this, so each key is
			// stored with a null value; ChangeSubCategory treats null as a page that is not built
			// yet.
			_hstSubCategory.Add(DesktopAppSettingUC.SubCategoryType.General.ToString(), _ucGeneral);
			_hstSubCategory.Add(DesktopAppSettingUC.SubCategoryType.PlaybarDM.ToString(), _ucPlaybarDM);
			_hstSubCategory.Add(DesktopAppSettingUC.SubCategoryType.PlaybarTM.ToString(), _ucPlaybarTM);
			_hstSubCategory.Add(DesktopAppSettingUC.SubCategoryType.Email.ToString(), _ucEmail);
			_hstSubCategory.Add(DesktopAppSettingUC.SubCategoryType.SpeechRecognition.ToString(), _ucSpeechRecognition);			
			_hstSubCategory.Add(DesktopAppSettingUC.SubCategoryType.TextCorrection.ToString(), _ucTextCorrection);			
			_hstSubCategory.Add(DesktopAppSettingUC.SubCategoryType.HandsFreeRecording.ToString(), _ucHandsFreeRecording);			
			_hstSubCategory.Add(DesktopAppSettingUC.SubCategoryType.NotificationTM.ToString(), _ucNotificationTM);			
			// The base class is called after this class's keys are in place.
			base.CreateSubCategoryHash();
		}

		/// <summary>
		/// Create the image list for the treeview.
		/// </summary>
		protected override void CreateTreeViewImageList()
		{
			// The image list is keyed by the same enum names as the node ImageKey values, so a
			// node finds its icon without any index arithmetic.
			_imglstTreeImages			  = new ImageList();
			_imglstTreeImages.ColorDepth  = ColorDepth.Depth32Bit;
			_imglstTreeImages.Images.Clear();
			// This entry alone is keyed by Glossary text rather than an enum name.
			_imglstTreeImages.Images.Add(Glossary.GetString(Glossary.ID.SETTING_CATEGORY_USERSETTINGS),    Accessor.GetImage("DM_TM_Icon_UserSettings_22"));
			_imglstTreeImages.Images.Add(DesktopAppSettingUC.SubCategoryType.General.ToString(),			Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(DesktopAppSettingUC.SubCategoryType.PlaybarDM.ToString(),			Accessor.GetImage("DM_TM_Icon_TranscribeBar_22"));
			// PlaybarDM and PlaybarTM share one icon under two keys, because each node looks up
			// its own key.
			_imglstTreeImages.Images.Add(DesktopAppSettingUC.SubCategoryType.PlaybarTM.ToString(),			Accessor.GetImage("DM_TM_Icon_TranscribeBar_22"));
			_imglstTreeImages.Images.Add(DesktopAppSettingUC.SubCategoryType.Email.ToString(),				Accessor.GetImage("DM_TM_Icon_E_mail_22"));
			_imglstTreeImages.Images.Add(DesktopAppSettingUC.SubCategoryType.SpeechRecognition.ToString(),Accessor.GetImage("DM_TM_Icon_TB_StartVoiceRecognition_22"));
			_imglstTreeImages.Images.Add(DesktopAppSettingUC.SubCategoryType.TextCorrection.ToString(),    Accessor.GetImage("DM_TM_Icon_VR_TextCorrection_22"));
			_imglstTreeImages.Images.Add(DesktopAppSettingUC.SubCategoryType.HandsFreeRecording.ToString(),Accessor.GetImage("DM_TM_Icon_Customize_22"));			
			_imglstTreeImages.Images.Add(DesktopAppSettingUC.SubCategoryType.NotificationTM.ToString(),	Accessor.GetImage("DM_TM_Icon_Notification_22"));
			base.CreateTreeViewImageList();
		}

		#endregion

		#region <<< SetEachProfileSettings >>>
		/// <summary>	
		/// Set the Settings for Each profile.
		/// </summary>
		public override void	SetEachProfileSettings()
		{
			// Tree contents depend on Profile, so Profile must be set before this is called.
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
			// Create a SubCategory UserControl.
			if(_hstSubCategory[strSubCtg] == null)
			{
				// General Sub Category
				if  (strSubCtg == DesktopAppSettingUC.SubCategoryType.General.ToString())
				{
					// The General page is the one page built without a CategoryChanged handler, so
					// it raises no category changes to this control.
					_ucGeneral = new DesktopAppSettingsGeneralDetailUC();
					_hstSubCategory[strSubCtg] = _ucGeneral;
				}
				// DictationBar Sub Category
				else if  (strSubCtg == DesktopAppSettingUC.SubCategoryType.PlaybarDM.ToString())
				{
					// directRecording is passed to the page only at construction; see the field.
					_ucPlaybarDM = new DesktopAppSettingsPlaybarDMDetailUC(directRecording);
					_hstSubCategory[strSubCtg] = _ucPlaybarDM;
					// Wiring happens once per page, because the null check above skips this block
					// once the hash holds the page.
					_ucPlaybarDM.CategoryChanged += new SetCategoryChangeEventHander(SettingUC_CategoryChanged);
				}
				// TranscribeBar Sub Category
				else if  (strSubCtg == DesktopAppSettingUC.SubCategoryType.PlaybarTM.ToString())
				{
					_ucPlaybarTM = new DesktopAppSettingsPlaybarTMDetailUC();
					_hstSubCategory[strSubCtg] = _ucPlaybarTM;
					_ucPlaybarTM.CategoryChanged += new SetCategoryChangeEventHander(SettingUC_CategoryChanged);
				}
				// Email Sub Category
				else if  (strSubCtg == DesktopAppSettingUC.SubCategoryType.Email.ToString())
				{
					_ucEmail = new EmailFTPEmailDetailUC();
					_hstSubCategory[strSubCtg] = _ucEmail;
					_ucEmail.CategoryChanged += new SetCategoryChangeEventHander(SettingUC_CategoryChanged);
				}
				// HandsFreeRecording Sub Category
				else if  (strSubCtg == DesktopAppSettingUC.SubCategoryType.HandsFreeRecording.ToString())
				{
					_ucHandsFreeRecording = new DesktopAppPedalCustomizeDetailUC();
					_hstSubCategory[strSubCtg] = _ucHandsFreeRecording;
					_ucHandsFreeRecording.CategoryChanged += new SetCategoryChangeEventHander(SettingUC_CategoryChanged);
				}
				// SpeechRecognition Sub Category
				else if  (strSubCtg == DesktopAppSettingUC.SubCategoryType.SpeechRecognition.ToString())
				{
					_ucSpeechRecognition = new WorkflowSpeechRecognitionDetailUC();
					_hstSubCategory[strSubCtg] = _ucSpeechRecognition;
					_ucSpeechRecognition.CategoryChanged += new SetCategoryChangeEventHander(SettingUC_CategoryChanged);
				}
				// TextCorrection Sub Category
				else if  (strSubCtg == DesktopAppSettingUC.SubCategoryType.TextCorrection.ToString())
				{
					_ucTextCorrection = new WorkflowTextCorrectionDetailUC();
					_hstSubCategory[strSubCtg] = _ucTextCorrection;
					_ucTextCorrection.CategoryChanged += new SetCategoryChangeEventHander(SettingUC_CategoryChanged);
				}
				// NotificationTM Sub Category
				else if  (strSubCtg == DesktopAppSettingUC.SubCategoryType.NotificationTM.ToString())
				{
					_ucNotificationTM = new DesktopAppSettingNotificationDetailUC();
					_hstSubCategory[strSubCtg] = _ucNotificationTM;
					// Speaker settings are handed over only when a device is present, and before
					// CallSetEachProfileSettings runs for the page.
					if (SpeakerDevice != null)
					{
						_ucNotificationTM.SetSpeakerSetting(SpeakerDevice, VolumeInitValue);
					}
					_ucNotificationTM.CategoryChanged += new SetCategoryChangeEventHander(SettingUC_CategoryChanged);
				}

				// From here on the steps are common to every page type, reading the page back from
				// the hash the branch just filled.
				SettingDetailUC	ucNextSetting = (SettingDetailUC)_hstSubCategory[strSubCtg];
				ucNextSetting.CacheOptionManager = CacheOptionManager;
				ucNextSetting.CheckApply		+= new CheckEventHandler(OnCheckApply);
				ucNextSetting.OptionEdited		+= new SimpleEventHandler(OnOptionEdited);
				ucNextSetting.Profile			= Profile;
				ucNextSetting.ProfileName		= ProfileName;
				// Profile and ProfileName are assigned before CallSetEachProfileSettings so the
				// page can set itself up for that profile.
				ucNextSetting.CallSetEachProfileSettings();
				// Once added to the panel, the page stays there for the life of this control;
				// later selections reuse it and never add it again.
				pnlSubCategory.Controls.Add(ucNextSetting);
			}

			// The base call runs for every selection, new page or not, and is what switches the
			// shown page to strSubCtg.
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
			// Only a request aimed at the UserSettings category is handled inside this tree; any
			// other destination goes out through OnCategoryChanged.
			if	( OptionBaseForm.CategoryType.UserSettings.ToString() == objArgs.DestinationCategory )
			{
				// In case of User Settings, we will change a current subcategory only.
				TreeNode tvnTemp = FindSubCategoryNode(objArgs.DestinationSubCategory);
				// A subcategory with no node in the current tree, for example one that belongs to
				// another profile, is ignored.
				if(tvnTemp != null)
				{
					//1. Change a current subcategory
					trvSubCategory.SelectedNode = tvnTemp;

					// If return category is not null and destination category is same current.
					if((objArgs.SourceCategory != null) && (objArgs.SourceSubCategory != null))
					{
						// Setting SelectedNode above raised AfterSelect, which runs
						// ChangeSubCategory and builds the page if needed, so this lookup finds
						// it.
						SettingDetailUC ucTemp = (SettingDetailUC)_hstSubCategory[tvnTemp.Tag.ToString()];
						if(ucTemp != null)
						{
							//2. Show previous return category Link to change the category.
							ucTemp.SetReturnCategory(objArgs.SourceCategory, objArgs.SourceSubCategory);
							ucTemp.ShowLinkReturnButton();
							ucTemp.KeepLinkReturnButtonVisible = true;

							//3. Focus to the next control.
							Control[] ctlResult = ucTemp.Controls.Find(objArgs.FocusControlName, true);
							// Focus moves only when the named control exists somewhere inside the
							// page, since Find also searches nested controls; ProcessForwardTab
							// then moves on from it.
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
					}
				}
			}
			else
				OnCategoryChanged(sender, objArgs);
		}

		#region <<< HelpContent Method >>

		/// <summary>
		/// Gets help ID by profile
		/// </summary>
		internal CommonMethods.HelpTopic	GetHelpContextID()
		{
			// Common is the starting value, but both branches below overwrite it, so every profile
			// receives a DM or a TM topic.
			CommonMethods.HelpTopic idHelpID = CommonMethods.HelpTopic.Common;

			if	( Profile == OptionBaseForm.ProfileType.Author ||
				  Profile == OptionBaseForm.ProfileType.AuthorGroup )
			{
				idHelpID = CommonMethods.HelpTopic.DM_OPT_USERSETTINGS_PLAYCTRL;
				// For an author with _strSelectedSubCtg equal to "DirectRecording" this gives
				// DM_OPT_WORKFLOW_DIRECTREC; any other name keeps DM_OPT_USERSETTINGS_PLAYCTRL.
				if (_strSelectedSubCtg.Equals(UserSettingsSettingUC.SubCategoryType.PlaybackControl.ToString()))
					idHelpID = CommonMethods.HelpTopic.DM_OPT_USERSETTINGS_PLAYCTRL;
				else if	(_strSelectedSubCtg.Equals(WorkflowSettingUC.SubCategoryType.DirectRecording.ToString()))
					idHelpID = CommonMethods.HelpTopic.DM_OPT_WORKFLOW_DIRECTREC;
			}
			else
			{
				// Every profile that is not Author or AuthorGroup falls here, including profiles
				// with no tree entries beyond General.
				idHelpID = CommonMethods.HelpTopic.TM_OPT_USERSETTINGS_PLAYCTRL;
				if (_strSelectedSubCtg.Equals(UserSettingsSettingUC.SubCategoryType.PlaybackControl.ToString()))
					idHelpID = CommonMethods.HelpTopic.TM_OPT_USERSETTINGS_PLAYCTRL;
				else if	(_strSelectedSubCtg.Equals(UserSettingsSettingUC.SubCategoryType.TranscribeBar.ToString()))
					idHelpID = CommonMethods.HelpTopic.TM_OPT_USERSETTINGS_TRANSBAR;
			}

			return idHelpID;
		}
		#endregion

		#region <<< Dispose >>>
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is disposed only on an explicit Dispose; the finalizer path skips
			// managed objects.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class disposes the rest of the control, including the child pages in the
			// panel.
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
