namespace DSS.App.FileDownloader.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DSS.App.FileDownloader.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Icon DM_2 {
            get {
                object obj = ResourceManager.GetObject("DM_2", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_AudioClass_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_AudioClass_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_CloseCustomFolder_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseCustomFolder_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_CloseCustomFolderNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseCustomFolderNetwork_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_CloseFolderA_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderA_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_CloseFolderANetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderANetwork_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_CloseFolderB_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderB_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_CloseFolderBNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderBNetwork_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_CloseFolderC_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderC_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_CloseFolderCNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderCNetwork_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_CloseFolderD_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderD_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_CloseFolderDNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderDNetwork_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_CloseFolderE_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderE_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_CloseFolderENetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderENetwork_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_CloseFolderF_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderF_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_CloseFolderFNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderFNetwork_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_CloseFolderG_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderG_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_CloseFolderGNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_CloseFolderGNetwork_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_DG_Error_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_DG_Error_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_DG_Warning_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_DG_Warning_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_DisabledFolder_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_DisabledFolder_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_DownArrow2_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_DownArrow2_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_Download_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_Download_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_DownloadTray_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_DownloadTray_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_Encrypted1_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_Encrypted1_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_Folder_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_Folder_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_General_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_General_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_OpenCustomFolder_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_OpenCustomFolder_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_OpenCustomFolderNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_OpenCustomFolderNetwork_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_OpenFolderA_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_OpenFolderA_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_OpenFolderANetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_OpenFolderANetwork_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_OpenFolderB_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_OpenFolderB_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_OpenFolderBNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_OpenFolderBNetwork_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_OpenFolderC_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_OpenFolderC_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_OpenFolderCNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_OpenFolderCNetwork_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_OpenFolderD_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_OpenFolderD_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_OpenFolderDNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_OpenFolderDNetwork_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_OpenFolderE_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_OpenFolderE_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_OpenFolderENetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_OpenFolderENetwork_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_OpenFolderF_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_OpenFolderF_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_OpenFolderFNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_OpenFolderFNetwork_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_OpenFolderG_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_OpenFolderG_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_OpenFolderGNetwork_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_OpenFolderGNetwork_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_TB_Delete_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_TB_Delete_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_TB_Download_32 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_TB_Download_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_TransparentGrip_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_TransparentGrip_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_UpArrow2_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_UpArrow2_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DM_TM_Icon_WorkflowSettings_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_WorkflowSettings_22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon DR_1000 {
            get {
                object obj = ResourceManager.GetObject("DR_1000", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon DR_2000 {
            get {
                object obj = ResourceManager.GetObject("DR_2000", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon DS5000 {
            get {
                object obj = ResourceManager.GetObject("DS5000", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FD_Icon_MoveToFolder_32 {
            get {
                object obj = ResourceManager.GetObject("FD_Icon_MoveToFolder_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon ico00001 {
            get {
                object obj = ResourceManager.GetObject("ico00001", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon Icon_FD {
            get {
                object obj = ResourceManager.GetObject("Icon_FD", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon Icon_FD_Notify {
            get {
                object obj = ResourceManager.GetObject("Icon_FD_Notify", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon Icon_FD_Notify_Animation_1 {
            get {
                object obj = ResourceManager.GetObject("Icon_FD_Notify_Animation_1", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon Icon_FD_Notify_Animation_2 {
            get {
                object obj = ResourceManager.GetObject("Icon_FD_Notify_Animation_2", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon Icon_FD_Notify_Animation_3 {
            get {
                object obj = ResourceManager.GetObject("Icon_FD_Notify_Animation_3", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon Icon_FD_Notify_AnimationDebugLog_1 {
            get {
                object obj = ResourceManager.GetObject("Icon_FD_Notify_AnimationDebugLog_1", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon Icon_FD_Notify_AnimationDebugLog_2 {
            get {
                object obj = ResourceManager.GetObject("Icon_FD_Notify_AnimationDebugLog_2", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon Icon_FD_Notify_AnimationDebugLog_3 {
            get {
                object obj = ResourceManager.GetObject("Icon_FD_Notify_AnimationDebugLog_3", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon Icon_FD_Notify_DebugLog {
            get {
                object obj = ResourceManager.GetObject("Icon_FD_Notify_DebugLog", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LoggingOn {
            get {
                object obj = ResourceManager.GetObject("LoggingOn", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon none {
            get {
                object obj = ResourceManager.GetObject("none", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon RemDrv {
            get {
                object obj = ResourceManager.GetObject("RemDrv", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
    }
}
