namespace DSS.GUIResourceLib.Properties {
    using System.Drawing;
    
    internal partial class Resources {
        
        internal static Bitmap Status_Off_Hi {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Status_Off_Hi", resourceCulture)));
            }
        }
        
        internal static Bitmap Status_Off_Hi_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Status_Off_Hi_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Status_Off_Normal {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Status_Off_Normal", resourceCulture)));
            }
        }
        
        internal static Bitmap Status_Off_Normal_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Status_Off_Normal_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Status_On_Dwn {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Status_On_Dwn", resourceCulture)));
            }
        }
        
        internal static Bitmap Status_On_Dwn_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Status_On_Dwn_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Status_On_Hi {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Status_On_Hi", resourceCulture)));
            }
        }
        
        internal static Bitmap Status_On_Hi_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Status_On_Hi_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Status_On_Normal {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Status_On_Normal", resourceCulture)));
            }
        }
        
        internal static Bitmap Status_On_Normal_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Status_On_Normal_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop_Active1_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop_Active1_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop_btn {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop_btn", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop_btn_Disable {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop_btn_Disable", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop_Off {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop_Off", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop_Off_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop_Off_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop_Off1 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop_Off1", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop_Off1_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop_Off1_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop_On {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop_On", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop_On_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop_On_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop_On_Active1_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop_On_Active1_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop_On1 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop_On1", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop_On1_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop_On1_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop_Ov {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop_Ov", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop_Ov_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop_Ov_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop_Ov_Active1_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop_Ov_Active1_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop_Ov1 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop_Ov1", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop_Ov1_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop_Ov1_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop1 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop1", resourceCulture)));
            }
        }
        
        internal static Bitmap Stop1_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Stop1_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap SubmitForEMail {
            get {
                return ((Bitmap)(ResourceManager.GetObject("SubmitForEMail", resourceCulture)));
            }
        }
        
        internal static Icon SyncDateTime {
            get {
                return ((Icon)(ResourceManager.GetObject("SyncDateTime", resourceCulture)));
            }
        }
        
        internal static Bitmap T_bar_Dwn {
            get {
                return ((Bitmap)(ResourceManager.GetObject("T_bar_Dwn", resourceCulture)));
            }
        }
        
        internal static Bitmap T_bar_Dwn_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("T_bar_Dwn_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap T_bar_Hi {
            get {
                return ((Bitmap)(ResourceManager.GetObject("T_bar_Hi", resourceCulture)));
            }
        }
        
        internal static Bitmap T_bar_Hi_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("T_bar_Hi_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap T_bar_Normal {
            get {
                return ((Bitmap)(ResourceManager.GetObject("T_bar_Normal", resourceCulture)));
            }
        }
        
        internal static Bitmap T_bar_Normal_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("T_bar_Normal_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Tail {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tail", resourceCulture)));
            }
        }
        
        internal static Bitmap TB_Frame_Center {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TB_Frame_Center", resourceCulture)));
            }
        }
        
        internal static Bitmap TB_Frame_Center_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TB_Frame_Center_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap TB_Frame_Left {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TB_Frame_Left", resourceCulture)));
            }
        }
        
        internal static Bitmap TB_Frame_Left_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TB_Frame_Left_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap TB_Frame_Right {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TB_Frame_Right", resourceCulture)));
            }
        }
        
        internal static Bitmap TB_Frame_Right_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TB_Frame_Right_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap TB_Window_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TB_Window_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap TB_Window_Active_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TB_Window_Active_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap TB_Window_Dwn_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TB_Window_Dwn_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap TB_Window_Dwn_Active_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TB_Window_Dwn_Active_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap TB_Window_Ov_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TB_Window_Ov_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap TB_Window_Ov_Active_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TB_Window_Ov_Active_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap TBD_22 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TBD_22", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeBar_Panel {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeBar_Panel", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeBar_Panel_R {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeBar_Panel_R", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeLine_2_Left_Off {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeLine_2_Left_Off", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeLine_2_Left_On {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeLine_2_Left_On", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeLine_2_Off {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeLine_2_Off", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeLine_2_On {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeLine_2_On", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeLine_2_Right_Off {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeLine_2_Right_Off", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeLine_2_Right_On {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeLine_2_Right_On", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeLine_Comment {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeLine_Comment", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeLine_Control_Dwn {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeLine_Control_Dwn", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeLine_Control_OV {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeLine_Control_OV", resourceCulture)));
            }
        }
        
        internal static Bitmap Timeline_hi {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Timeline_hi", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeLine_Mark {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeLine_Mark", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeLine_Off {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeLine_Off", resourceCulture)));
            }
        }
        
        internal static Bitmap Timeline_Off1 {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Timeline_Off1", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeLine_on {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeLine_on", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeScale_Down {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeScale_Down", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeScale_Down_Disable {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeScale_Down_Disable", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeScale_Down_On {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeScale_Down_On", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeScale_Down_Ov {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeScale_Down_Ov", resourceCulture)));
            }
        }
        
        internal static Bitmap Timescale_long {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Timescale_long", resourceCulture)));
            }
        }
        
        internal static Bitmap Timescale_short {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Timescale_short", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeScale_Up {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeScale_Up", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeScale_Up_Disable {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeScale_Up_Disable", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeScale_Up_On {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeScale_Up_On", resourceCulture)));
            }
        }
        
        internal static Bitmap TimeScale_Up_Ov {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TimeScale_Up_Ov", resourceCulture)));
            }
        }
        
        internal static Bitmap TM_Opening {
            get {
                return ((Bitmap)(ResourceManager.GetObject("TM_Opening", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone_Active_1_ {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone_Active_1_", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone_Active_1__200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone_Active_1__200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone_Control_Normal {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone_Control_Normal", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone_Control_On {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone_Control_On", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone_Control_Ov {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone_Control_Ov", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone_Control_Scale {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone_Control_Scale", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone_Control_Scale_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone_Control_Scale_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone_Down {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone_Down", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone_Down_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone_Down_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone_Down_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone_Down_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone_Down_Active_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone_Down_Active_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone_OV {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone_OV", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone_OV_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone_OV_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone_OV_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone_OV_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone_OV_Active_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone_OV_Active_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone_Popup {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone_Popup", resourceCulture)));
            }
        }
        
        internal static Bitmap Tone_Popup_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tone_Popup_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Tool_Dwn_Hi {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tool_Dwn_Hi", resourceCulture)));
            }
        }
        
        internal static Bitmap Tool_Dwn_Hi_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tool_Dwn_Hi_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Tool_Off_Hi {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tool_Off_Hi", resourceCulture)));
            }
        }
        
        internal static Bitmap Tool_Off_Hi_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tool_Off_Hi_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Tool_Off_Normal {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tool_Off_Normal", resourceCulture)));
            }
        }
        
        internal static Bitmap Tool_Off_Normal_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tool_Off_Normal_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Tool_On_Dwn {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tool_On_Dwn", resourceCulture)));
            }
        }
        
        internal static Bitmap Tool_On_Dwn_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tool_On_Dwn_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Tool_On_Hi {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tool_On_Hi", resourceCulture)));
            }
        }
        
        internal static Bitmap Tool_On_Hi_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tool_On_Hi_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Tool_On_Normal {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tool_On_Normal", resourceCulture)));
            }
        }
        
        internal static Bitmap Tool_On_Normal_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Tool_On_Normal_Active", resourceCulture)));
            }
        }
        
        internal static Icon TrashBox {
            get {
                return ((Icon)(ResourceManager.GetObject("TrashBox", resourceCulture)));
            }
        }
        
        internal static Bitmap Upload_Selected_Files {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Upload_Selected_Files", resourceCulture)));
            }
        }
        
        internal static Bitmap User_customize {
            get {
                return ((Bitmap)(ResourceManager.GetObject("User_customize", resourceCulture)));
            }
        }
        
        internal static Bitmap User_customize_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("User_customize_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap User_customize_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("User_customize_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap User_customize_Active_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("User_customize_Active_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap User_customize_Disable {
            get {
                return ((Bitmap)(ResourceManager.GetObject("User_customize_Disable", resourceCulture)));
            }
        }
        
        internal static Bitmap User_customize_Down {
            get {
                return ((Bitmap)(ResourceManager.GetObject("User_customize_Down", resourceCulture)));
            }
        }
        
        internal static Bitmap User_customize_Down_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("User_customize_Down_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap User_customize_Down_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("User_customize_Down_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap User_customize_Down_Active_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("User_customize_Down_Active_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap User_customize_Dwn {
            get {
                return ((Bitmap)(ResourceManager.GetObject("User_customize_Dwn", resourceCulture)));
            }
        }
        
        internal static Bitmap User_customize_Dwn_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("User_customize_Dwn_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap User_customize_Hi {
            get {
                return ((Bitmap)(ResourceManager.GetObject("User_customize_Hi", resourceCulture)));
            }
        }
        
        internal static Bitmap User_customize_Hi_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("User_customize_Hi_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap User_customize_Normal {
            get {
                return ((Bitmap)(ResourceManager.GetObject("User_customize_Normal", resourceCulture)));
            }
        }
        
        internal static Bitmap User_customize_Normal_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("User_customize_Normal_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap User_customize_OV {
            get {
                return ((Bitmap)(ResourceManager.GetObject("User_customize_OV", resourceCulture)));
            }
        }
        
        internal static Bitmap User_customize_OV_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("User_customize_OV_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap User_customize_OV_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("User_customize_OV_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap User_customize_OV_Active_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("User_customize_OV_Active_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Verbal_Disable {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Verbal_Disable", resourceCulture)));
            }
        }
        
        internal static Bitmap Verbal_Disable_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Verbal_Disable_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap View_All_Index_Mark {
            get {
                return ((Bitmap)(ResourceManager.GetObject("View_All_Index_Mark", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume_Active_1_ {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume_Active_1_", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume_Active_1__200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume_Active_1__200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume_Control_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume_Control_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume_Control_Dwn {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume_Control_Dwn", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume_Control_Dwn_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume_Control_Dwn_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume_Control_OV {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume_Control_OV", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume_Control_OV_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume_Control_OV_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume_Controler {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume_Controler", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume_Down {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume_Down", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume_Down_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume_Down_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume_Down_Active {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume_Down_Active", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume_Down_Active_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume_Down_Active_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume_Left {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume_Left", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume_Level_Off {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume_Level_Off", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume_Level_off_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume_Level_off_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume_Level_On {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume_Level_On", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume_Level_on_200percent {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume_Level_on_200percent", resourceCulture)));
            }
        }
        
        internal static Bitmap Volume_Off {
            get {
                return ((Bitmap)(ResourceManager.GetObject("Volume_Off", resourceCulture)));
            }
        }
    }
}
