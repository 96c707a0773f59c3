namespace Minoza.Audio.Resource.GUIResource.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Minoza.Audio.Resource.GUIResource.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべてのリソース検索に対し現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似した型 の、ローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap DM_TM_Icon_AudioClass_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_AudioClass_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似した型 の、ローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap DM_TM_Icon_BackupFolder_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_BackupFolder_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似した型 の、ローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap DM_TM_Icon_DG_Warning_16 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_DG_Warning_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似した型 の、ローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap DM_TM_Icon_Proxy_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_Proxy_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似した型 の、ローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap DM_TM_Icon_TB_DeviceSettings_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_TB_DeviceSettings_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似した型 の、ローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap DM_TM_Icon_TB_OptionSettings_22 {
            get {
                object obj = ResourceManager.GetObject("DM_TM_Icon_TB_OptionSettings_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似した型 の、ローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap LoggingOn {
            get {
                object obj = ResourceManager.GetObject("LoggingOn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似した型 の、ローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap MM_WindingDownArrow {
            get {
                object obj = ResourceManager.GetObject("MM_WindingDownArrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似した型 の、ローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap MM_WindingUpArrow {
            get {
                object obj = ResourceManager.GetObject("MM_WindingUpArrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に類似した型 の、ローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon WCS {
            get {
                object obj = ResourceManager.GetObject("WCS", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に類似した型 の、ローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon WD {
            get {
                object obj = ResourceManager.GetObject("WD", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
