namespace DSS.GUIResourceLib.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには .ResX ファイルを編集して、/str オプションを指定して ResGen を
    // 実行し直すか、または VS プロジェクトをビルドし直してください。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DSS.GUIResourceLib.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての resource lookup に対し
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap AddFolder {
            get {
                object obj = ResourceManager.GetObject("AddFolder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Animation_FileCopy {
            get {
                object obj = ResourceManager.GetObject("Animation_FileCopy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Animation_FileDelete {
            get {
                object obj = ResourceManager.GetObject("Animation_FileDelete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Animation_FileMove {
            get {
                object obj = ResourceManager.GetObject("Animation_FileMove", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Animation_Join {
            get {
                object obj = ResourceManager.GetObject("Animation_Join", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Animation_Split {
            get {
                object obj = ResourceManager.GetObject("Animation_Split", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Back_Panel {
            get {
                object obj = ResourceManager.GetObject("Back_Panel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BackImage {
            get {
                object obj = ResourceManager.GetObject("BackImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BackImage_200percent {
            get {
                object obj = ResourceManager.GetObject("BackImage_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BackPanel_2_Speed {
            get {
                object obj = ResourceManager.GetObject("BackPanel_2_Speed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BackPanel_3_Noize {
            get {
                object obj = ResourceManager.GetObject("BackPanel_3_Noize", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BackPanel_4_Tone {
            get {
                object obj = ResourceManager.GetObject("BackPanel_4_Tone", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BackPanel_L_1_Volume {
            get {
                object obj = ResourceManager.GetObject("BackPanel_L_1_Volume", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon BackupTray {
            get {
                object obj = ResourceManager.GetObject("BackupTray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Bind {
            get {
                object obj = ResourceManager.GetObject("Bind", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Blank {
            get {
                object obj = ResourceManager.GetObject("Blank", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Down_Dwn {
            get {
                object obj = ResourceManager.GetObject("Btn_Down_Dwn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Down_Dwn_200percent {
            get {
                object obj = ResourceManager.GetObject("Btn_Down_Dwn_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Down_Normal {
            get {
                object obj = ResourceManager.GetObject("Btn_Down_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Down_Normal_Active {
            get {
                object obj = ResourceManager.GetObject("Btn_Down_Normal_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Down_Normal1 {
            get {
                object obj = ResourceManager.GetObject("Btn_Down_Normal1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Down_Normal1_200percent {
            get {
                object obj = ResourceManager.GetObject("Btn_Down_Normal1_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Down_On {
            get {
                object obj = ResourceManager.GetObject("Btn_Down_On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Down_On_Active {
            get {
                object obj = ResourceManager.GetObject("Btn_Down_On_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Down_Ov {
            get {
                object obj = ResourceManager.GetObject("Btn_Down_Ov", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Down_Ov1 {
            get {
                object obj = ResourceManager.GetObject("Btn_Down_Ov1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Down_Ov1_200percent {
            get {
                object obj = ResourceManager.GetObject("Btn_Down_Ov1_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Up_Dwn {
            get {
                object obj = ResourceManager.GetObject("Btn_Up_Dwn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Up_Dwn_200percent {
            get {
                object obj = ResourceManager.GetObject("Btn_Up_Dwn_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Up_Normal {
            get {
                object obj = ResourceManager.GetObject("Btn_Up_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Up_Normal1 {
            get {
                object obj = ResourceManager.GetObject("Btn_Up_Normal1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Up_Normal1_200percent {
            get {
                object obj = ResourceManager.GetObject("Btn_Up_Normal1_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Up_On {
            get {
                object obj = ResourceManager.GetObject("Btn_Up_On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Up_Ov {
            get {
                object obj = ResourceManager.GetObject("Btn_Up_Ov", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Up_Ov1 {
            get {
                object obj = ResourceManager.GetObject("Btn_Up_Ov1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Btn_Up_Ov1_200percent {
            get {
                object obj = ResourceManager.GetObject("Btn_Up_Ov1_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Button {
            get {
                object obj = ResourceManager.GetObject("Button", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Button_Active {
            get {
                object obj = ResourceManager.GetObject("Button_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonGroup_Separator {
            get {
                object obj = ResourceManager.GetObject("ButtonGroup_Separator", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonGroup_Separator1 {
            get {
                object obj = ResourceManager.GetObject("ButtonGroup_Separator1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ButtonGroup_Separator1_200percent {
            get {
                object obj = ResourceManager.GetObject("ButtonGroup_Separator1_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Change_Device_Mode {
            get {
                object obj = ResourceManager.GetObject("Change_Device_Mode", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon ChangeDeviceMode {
            get {
                object obj = ResourceManager.GetObject("ChangeDeviceMode", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ChangeStatus {
            get {
                object obj = ResourceManager.GetObject("ChangeStatus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ChannelLeft {
            get {
                object obj = ResourceManager.GetObject("ChannelLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ChannelMono {
            get {
                object obj = ResourceManager.GetObject("ChannelMono", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ChannelNormal {
            get {
                object obj = ResourceManager.GetObject("ChannelNormal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ChannelRight {
            get {
                object obj = ResourceManager.GetObject("ChannelRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Close {
            get {
                object obj = ResourceManager.GetObject("Close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Close_200percent {
            get {
                object obj = ResourceManager.GetObject("Close_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Close_Active {
            get {
                object obj = ResourceManager.GetObject("Close_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Close_Active_200percent {
            get {
                object obj = ResourceManager.GetObject("Close_Active_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Close_Disable {
            get {
                object obj = ResourceManager.GetObject("Close_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Close_Disable_200percent {
            get {
                object obj = ResourceManager.GetObject("Close_Disable_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Close_Down {
            get {
                object obj = ResourceManager.GetObject("Close_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Close_Down_200percent {
            get {
                object obj = ResourceManager.GetObject("Close_Down_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Close_Down_Active {
            get {
                object obj = ResourceManager.GetObject("Close_Down_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Close_Down_Active_200percent {
            get {
                object obj = ResourceManager.GetObject("Close_Down_Active_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Close_OV {
            get {
                object obj = ResourceManager.GetObject("Close_OV", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Close_OV_200percent {
            get {
                object obj = ResourceManager.GetObject("Close_OV_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Close_OV_Active {
            get {
                object obj = ResourceManager.GetObject("Close_OV_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Close_OV_Active_200percent {
            get {
                object obj = ResourceManager.GetObject("Close_OV_Active_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Comment_Area {
            get {
                object obj = ResourceManager.GetObject("Comment_Area", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Contents {
            get {
                object obj = ResourceManager.GetObject("Contents", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ConvertDictation {
            get {
                object obj = ResourceManager.GetObject("ConvertDictation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Copy {
            get {
                object obj = ResourceManager.GetObject("Copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CopyToFolder {
            get {
                object obj = ResourceManager.GetObject("CopyToFolder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CounterBackPanel {
            get {
                object obj = ResourceManager.GetObject("CounterBackPanel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CounterBackPanel_200percent {
            get {
                object obj = ResourceManager.GetObject("CounterBackPanel_200percent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Cut {
            get {
                object obj = ResourceManager.GetObject("Cut", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Decrypt {
            get {
                object obj = ResourceManager.GetObject("Decrypt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Default_image {
            get {
                object obj = ResourceManager.GetObject("Default.image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Delete_Index_Mark {
            get {
                object obj = ResourceManager.GetObject("Delete_Index_Mark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon DeviceSetting {
            get {
                object obj = ResourceManager.GetObject("DeviceSetting", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DeviceSettings {
            get {
                object obj = ResourceManager.GetObject("DeviceSettings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon DevManager {
            get {
                object obj = ResourceManager.GetObject("DevManager", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon DictationFolder {
            get {
                object obj = ResourceManager.GetObject("DictationFolder", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Directionality_Narrow {
            get {
                object obj = ResourceManager.GetObject("Directionality_Narrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Directionality_Wide {
            get {
                object obj = ResourceManager.GetObject("Directionality_Wide", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon disable {
            get {
                object obj = ResourceManager.GetObject("disable", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon DisabledFolder {
            get {
                object obj = ResourceManager.GetObject("DisabledFolder", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Division {
            get {
                object obj = ResourceManager.GetObject("Division", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_Opening {
            get {
                object obj = ResourceManager.GetObject("DM_Opening", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_BackToOriginalPage {
            get {
                object obj = ResourceManager.GetObject("DM_TM_BackToOriginalPage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_Adaptation_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_Adaptation_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_Adaptation_WaitingList_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_Adaptation_WaitingList_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_Adaptation_WaitingList_Network_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_Adaptation_WaitingList_Network_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_AdaptationComplete_16 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_AdaptationComplete_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_AdaptationForwarded_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_AdaptationForwarded_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_AdaptationNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_AdaptationNetwork_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_AddFieldsToTemplate_16 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_AddFieldsToTemplate_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_AddFieldsToTemplate_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_AddFieldsToTemplate_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_AddFieldsToTemplate_32 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_AddFieldsToTemplate_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_AddressBook_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_AddressBook_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_AddToAdaptationWaitingList_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_AddToAdaptationWaitingList_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_AddToVRWaitingList_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_AddToVRWaitingList_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_AddToVRWaitingList_32 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_AddToVRWaitingList_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_Advanced_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_Advanced_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_AlphabetOrder_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_AlphabetOrder_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_AudioClass_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_AudioClass_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_AuthorList_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_AuthorList_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_AuthorTray_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_AuthorTray_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_AutoCollection_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_AutoCollection_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_BackupFolder_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_BackupFolder_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_BackupFolderNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_BackupFolderNetwork_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_Basic_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_Basic_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_Button_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_Button_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_ButtonFunction_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_ButtonFunction_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_CannotChange {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CannotChange", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_CheckAllItems_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CheckAllItems_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_CheckAllItems_32 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CheckAllItems_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_Close_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_Close_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_CloseCustomFolder_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseCustomFolder_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_CloseCustomFolderNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseCustomFolderNetwork_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_CloseFolderA_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderA_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_CloseFolderANetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderANetwork_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_CloseFolderB_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderB_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_CloseFolderBNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderBNetwork_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_CloseFolderC_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderC_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_CloseFolderCNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderCNetwork_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_CloseFolderD_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderD_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_CloseFolderDNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderDNetwork_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_CloseFolderE_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderE_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_CloseFolderENetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderENetwork_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_CloseFolderF_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderF_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_CloseFolderFNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderFNetwork_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_CloseFolderG_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderG_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_CloseFolderGNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderGNetwork_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_Customize_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_Customize_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_DataLossPrevention_16 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_DataLossPrevention_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_DeleteProcess_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_DeleteProcess_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_DeviceFirmware_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_DeviceFirmware_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_DeviceManager_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_DeviceManager_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_DG_Infomation_16 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_DG_Infomation_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_DG_Warning_16 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_DG_Warning_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_Dictation_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_Dictation_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_DictationTray_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_DictationTray_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_DirectrecApp_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_DirectrecApp_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_DirectRecording_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_DirectRecording_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DM_TM_Icon_DisabledFolder_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_DisabledFolder_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
