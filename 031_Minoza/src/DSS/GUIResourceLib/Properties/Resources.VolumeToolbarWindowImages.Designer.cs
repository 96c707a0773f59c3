namespace DSS.GUIResourceLib.Properties {
    /// <summary>
    ///   Strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resources {
        
        internal static System.Drawing.Bitmap Volume_Off_Left {
            get {
                object obj = ResourceManager.GetObject("Volume_Off_Left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Volume_Off_Right {
            get {
                object obj = ResourceManager.GetObject("Volume_Off_Right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Volume_On {
            get {
                object obj = ResourceManager.GetObject("Volume_On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Volume_OV {
            get {
                object obj = ResourceManager.GetObject("Volume_OV", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Volume_OV_200percent {
            get {
                object obj = ResourceManager.GetObject("Volume_OV_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Volume_OV_Active {
            get {
                object obj = ResourceManager.GetObject("Volume_OV_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Volume_OV_Active_200percent {
            get {
                object obj = ResourceManager.GetObject("Volume_OV_Active_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Volume_Popup {
            get {
                object obj = ResourceManager.GetObject("Volume_Popup", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Volume_Popup_200percent {
            get {
                object obj = ResourceManager.GetObject("Volume_Popup_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Volume_Right {
            get {
                object obj = ResourceManager.GetObject("Volume_Right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Volume1 {
            get {
                object obj = ResourceManager.GetObject("Volume1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Volume1_200percent {
            get {
                object obj = ResourceManager.GetObject("Volume1_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_AddNewWord_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_AddNewWord_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_AddNewWord_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_AddNewWord_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Bold_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Bold_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Bold_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Bold_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Bullet_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Bullet_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Bullet_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Bullet_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Cancel_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Cancel_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Cancel_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Cancel_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Central_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Central_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Central_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Central_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Color_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Color_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Color_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Color_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_CopyToClipboard_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_CopyToClipboard_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_CopyToClipboard_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_CopyToClipboard_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_DNSStartUpWizard_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_DNSStartUpWizard_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_DNSStartUpWizard_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_DNSStartUpWizard_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_END_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_END_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_END_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_END_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_FF_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_FF_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_FF_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_FF_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Find_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Find_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Find_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Find_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Finished_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Finished_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Finished_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Finished_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_HOME_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_HOME_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_HOME_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_HOME_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Information_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Information_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Information_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Information_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Italic_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Italic_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Italic_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Italic_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Left_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Left_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Left_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Left_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Pending_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Pending_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Pending_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Pending_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_PLAY_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_PLAY_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_PLAY_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_PLAY_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Print_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Print_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Print_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Print_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_PrintPrev_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_PrintPrev_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_PrintPrev_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_PrintPrev_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Priority_High_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Priority_High_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Priority_High_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Priority_High_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Priority_Normal_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Priority_Normal_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Priority_Normal_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Priority_Normal_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_REC_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_REC_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_REC_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_REC_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Redo_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Redo_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Redo_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Redo_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_REW_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_REW_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_REW_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_REW_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Right_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Right_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Right_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Right_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Save_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Save_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Save_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Save_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_SendforCorrection_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_SendforCorrection_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_SendforCorrection_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_SendforCorrection_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_ShowCorrectionDialog_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_ShowCorrectionDialog_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_ShowCorrectionDialog_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_ShowCorrectionDialog_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_ShowSpellDialog_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_ShowSpellDialog_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_ShowSpellDialog_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_ShowSpellDialog_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Speed_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Speed_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Speed_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Speed_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_STOP_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_STOP_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_STOP_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_STOP_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Tone_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Tone_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Tone_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Tone_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_TrainWord_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_TrainWord_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_TrainWord_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_TrainWord_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Underbar_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Underbar_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Underbar_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Underbar_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Undo_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Undo_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Undo_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Undo_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Volume_22 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Volume_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VRE_TB_Volume_32 {
            get {
                object obj = ResourceManager.GetObject("VRE_TB_Volume_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WD_dev_connect {
            get {
                object obj = ResourceManager.GetObject("WD_dev_connect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WD_dev_connect2 {
            get {
                object obj = ResourceManager.GetObject("WD_dev_connect2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WD_dev_E_mail {
            get {
                object obj = ResourceManager.GetObject("WD_dev_E_mail", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WD_dev_Folder_E_mail {
            get {
                object obj = ResourceManager.GetObject("WD_dev_Folder_E_mail", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WD_ftsw {
            get {
                object obj = ResourceManager.GetObject("WD_ftsw", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WD_Nav_active {
            get {
                object obj = ResourceManager.GetObject("WD_Nav_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WD_Nav_checked {
            get {
                object obj = ResourceManager.GetObject("WD_Nav_checked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WD_Nav_current {
            get {
                object obj = ResourceManager.GetObject("WD_Nav_current", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WD_Nav_inactive {
            get {
                object obj = ResourceManager.GetObject("WD_Nav_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WD_Title {
            get {
                object obj = ResourceManager.GetObject("WD_Title", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Window {
            get {
                object obj = ResourceManager.GetObject("Window", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Window_200percent {
            get {
                object obj = ResourceManager.GetObject("Window_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Window_Active {
            get {
                object obj = ResourceManager.GetObject("Window_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Window_Active_200percent {
            get {
                object obj = ResourceManager.GetObject("Window_Active_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Window_Customize {
            get {
                object obj = ResourceManager.GetObject("Window_Customize", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Window_Down {
            get {
                object obj = ResourceManager.GetObject("Window_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Window_Down_200percent {
            get {
                object obj = ResourceManager.GetObject("Window_Down_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Window_Down_Active {
            get {
                object obj = ResourceManager.GetObject("Window_Down_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Window_Down_Active_200percent {
            get {
                object obj = ResourceManager.GetObject("Window_Down_Active_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Window_OV {
            get {
                object obj = ResourceManager.GetObject("Window_OV", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Window_OV_200percent {
            get {
                object obj = ResourceManager.GetObject("Window_OV_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Window_OV_Active {
            get {
                object obj = ResourceManager.GetObject("Window_OV_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Window_OV_Active_200percent {
            get {
                object obj = ResourceManager.GetObject("Window_OV_Active_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WirelessDownload {
            get {
                object obj = ResourceManager.GetObject("WirelessDownload", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WirelessNetwork {
            get {
                object obj = ResourceManager.GetObject("WirelessNetwork", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon wma {
            get {
                object obj = ResourceManager.GetObject("wma", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
