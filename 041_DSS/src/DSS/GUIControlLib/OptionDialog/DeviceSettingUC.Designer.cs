using System.Windows.Forms;

namespace DSS.GUIControlLib.OptionDialog
{
    partial class DeviceSettingUC
    {
        protected override void CreateTreeViewImageList()
        {
            // ----------------------------------
			// ImageList for TreeView
			// ----------------------------------
			_imglstTreeImages = new ImageList();
			_imglstTreeImages.ColorDepth = ColorDepth.Depth32Bit;
			_imglstTreeImages.Images.Clear();
			// DS-5500
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5500.StandAlone.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_StandAlone_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5500.CommonSettings.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Menu_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5500.CommonSettingsGeneral.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5500.Recording.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Recording_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5500.Display.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Display_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5500.AdministrativeSetting.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Advanced_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5500.AdministrativeSettingGeneral.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5500.AdministrativeSettingDisplay.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Display_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5500.Security.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Security_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5500.AuthorList.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_AuthorList_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5500.WorktypeList.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_WorktypeList_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5500.Folder.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Folder_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5500.Dictation.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Dictation_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5500.Button.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Button_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5500.HandsFree.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_HandsFree_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5500.PCLink.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_PCLink_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5500.ButtonFunction.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_ButtonFunction_22"));
			// DS-7000
			_imglstTreeImages.Images.Add(SubCategoryTypeDS7000.StandAlone.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_StandAlone_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS7000.CommonSettings.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Menu_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS7000.CommonSettingsGeneral.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS7000.Recording.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Recording_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS7000.Display.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Display_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS7000.AdministrativeSetting.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Advanced_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS7000.AdministrativeSettingGeneral.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS7000.AdministrativeSettingDisplay.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Display_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS7000.Security.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Security_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS7000.AuthorList.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_AuthorList_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS7000.WorktypeList.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_WorktypeList_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS7000.Folder.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Folder_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS7000.Dictation.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Dictation_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS7000.Button.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Button_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS7000.HandsFree.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_HandsFree_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS7000.PCLink.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_PCLink_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS7000.ButtonFunction.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_ButtonFunction_22"));
			// DS-9000
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9000.StandAlone.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_StandAlone_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9000.CommonSettings.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Menu_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9000.CommonSettingsGeneral.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9000.Recording.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Recording_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9000.Display.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Display_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9000.AdministrativeSetting.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Advanced_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9000.AdministrativeSettingGeneral.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9000.AdministrativeSettingDisplay.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Display_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9000.Security.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Security_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9000.AuthorList.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_AuthorList_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9000.WorktypeList.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_WorktypeList_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9000.Folder.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Folder_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9000.Dictation.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Dictation_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9000.Button.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Button_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9000.HandsFree.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_HandsFree_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9000.PCLink.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_PCLink_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9000.ButtonFunction.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_ButtonFunction_22"));
			// DS-9100
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9100.StandAlone.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_StandAlone_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9100.CommonSettings.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Menu_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9100.CommonSettingsGeneral.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9100.Recording.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Recording_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9100.Display.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Display_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9100.AdministrativeSetting.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Advanced_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9100.AdministrativeSettingGeneral.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9100.AdministrativeSettingDisplay.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Display_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9100.Security.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Security_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9100.AuthorList.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_AuthorList_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9100.WorktypeList.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_WorktypeList_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9100.Folder.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Folder_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9100.Dictation.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Dictation_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9100.Button.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Button_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9100.HandsFree.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_HandsFree_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9100.PCLink.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_PCLink_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9100.ButtonFunction.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_ButtonFunction_22"));
			// DS-9500
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.StandAlone.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_StandAlone_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.CommonSettings.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Menu_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.CommonSettingsGeneral.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.CommonEmail.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_E_mail_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.Recording.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Recording_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.Display.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Display_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.AdministrativeSetting.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Advanced_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.AdministrativeSettingGeneral.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.AdministrativeSettingDisplay.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Display_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.Security.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Security_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.AuthorList.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_AuthorList_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.WorktypeList.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_WorktypeList_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.Folder.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Folder_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.Dictation.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Dictation_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.Button.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Button_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.HandsFree.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_HandsFree_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.PCLink.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_PCLink_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.ButtonFunction.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_ButtonFunction_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.WirelessNetwork.ToString(), GUIResourceLib.Accessor.GetImage("WirelessNetwork"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.WirelessDownload.ToString(), GUIResourceLib.Accessor.GetImage("WirelessDownload"));
			// DS-9500 for Email
			_imglstTreeImages.Images.Add(SubCategoryTypeDS9500.AdministrativeSettingsEmail.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_E_mail_22"));
			// DS-3500
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3500.StandAlone.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_StandAlone_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3500.CommonSettings.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Menu_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3500.CommonSettingsGeneral.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3500.Recording.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Recording_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3500.Display.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Display_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3500.AdministrativeSetting.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Advanced_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3500.AdministrativeSettingGeneral.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3500.AdministrativeSettingDisplay.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Display_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3500.Security.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Security_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3500.AuthorList.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_AuthorList_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3500.WorktypeList.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_WorktypeList_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3500.Folder.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Folder_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3500.Dictation.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Dictation_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3500.Button.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Button_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3500.HandsFree.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_HandsFree_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3500.PCLink.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_PCLink_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3500.ButtonFunction.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_ButtonFunction_22"));
			// DS-5000
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5000.StandAlone.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_StandAlone_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5000.CommonSettings.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Menu_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5000.CommonSettingsGeneral.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5000.Recording.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Recording_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5000.Display.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Display_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5000.AdministrativeSetting.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Advanced_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5000.AdministrativeSettingGeneral.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5000.AdministrativeSettingDisplay.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Display_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5000.Security.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Security_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5000.AuthorList.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_AuthorList_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5000.WorktypeList.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_WorktypeList_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5000.Folder.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Folder_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5000.Dictation.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Dictation_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5000.Button.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Button_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5000.HandsFree.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_HandsFree_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5000.PCLink.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_PCLink_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS5000.ButtonFunction.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_ButtonFunction_22"));
			// DS-3400
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3400.StandAlone.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_StandAlone_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3400.CommonSettings.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Menu_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3400.CommonSettingsGeneral.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3400.Recording.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Recording_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3400.Display.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Display_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3400.AdministrativeSetting.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Advanced_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3400.AdministrativeSettingGeneral.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3400.AdministrativeSettingDisplay.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Display_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3400.Security.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Security_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3400.AuthorList.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_AuthorList_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3400.WorktypeList.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_WorktypeList_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3400.Folder.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Folder_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3400.Dictation.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Dictation_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3400.Button.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Button_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3400.PCLink.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_PCLink_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS3400.ButtonFunction.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_ButtonFunction_22"));
			// DS-2400
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2400.Basic.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Basic_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2400.CommonSettings.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Menu_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2400.CommonSettingsGeneral.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2400.CommonSettingsRecording.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Recording_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2400.CommonSettingsDisplay.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Display_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2400.PCLink.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_PCLink_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2400.PCLinkProgrammableButton.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_ButtonFunction_22"));
			// DS-2600
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2600.Basic.ToString() , GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Basic_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2600.CommonSettings.ToString() , GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Menu_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2600.CommonSettingsGeneral.ToString() , GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2600.CommonSettingsRecording.ToString() , GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Recording_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2600.CommonSettingsDisplay.ToString() , GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Display_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2600.PCLink.ToString() , GUIResourceLib.Accessor.GetImage("DM_TM_Icon_PCLink_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2600.PCLinkProgrammableButton.ToString() , GUIResourceLib.Accessor.GetImage("DM_TM_Icon_ButtonFunction_22"));
			// DS-2700
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2700.Basic.ToString() , GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Basic_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2700.CommonSettings.ToString() , GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Menu_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2700.CommonSettingsGeneral.ToString() , GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2700.CommonSettingsRecording.ToString() , GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Recording_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2700.CommonSettingsDisplay.ToString() , GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Display_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2700.PCLink.ToString() , GUIResourceLib.Accessor.GetImage("DM_TM_Icon_PCLink_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDS2700.PCLinkProgrammableButton.ToString() , GUIResourceLib.Accessor.GetImage("DM_TM_Icon_ButtonFunction_22"));
			// GeneralDevice
			_imglstTreeImages.Images.Add(SubCategoryTypeGeneralDevice.Basic.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Basic_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeGeneralDevice.General.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeGeneralDevice.Menu.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Menu_22"));
			// Recmic2
			_imglstTreeImages.Images.Add(SubCategoryTypeRecmic2.Recmic2Customize.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Customize_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeRecmic2.Recmic2General.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_General_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeRecmic2.Recmic2Recording.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Recording_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_DirectrecApp_22"));
			// DirectRec
			_imglstTreeImages.Images.Add(SubCategoryTypeDirectrec.Customize.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Customize_22"));
			_imglstTreeImages.Images.Add(SubCategoryTypeDirectrec.ApplicationControl.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_DirectrecApp_22"));

			base.CreateTreeViewImageList();
        }
    }
}
