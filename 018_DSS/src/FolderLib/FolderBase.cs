/*
 * Holds one folder's configuration as nullable attribute objects, plus runtime figures such as
 * size, item count and creation date. The folder type is fixed at construction and decides two
 * things: whether the path constructor asks Folder.IsNetworkFolder about the path, and whether
 * CopyFrom fills attributes missing from a source with fresh defaults. CopyFrom builds each
 * attribute as a new object from the source's through that attribute type's copy constructor, so a
 * copy holds its own attribute objects. The copy constructor sets the type before calling
 * CopyFrom, because CopyFrom reads it. Name and path are handled by the constructors, not by
 * CopyFrom.
 */
using System;

using DSS.FileOperationLib;
using DSS.FileOperationLib.FolderAttributes;

namespace DSS.FolderLib
{
    /// <summary>
    /// フォルダ(読み書き専用)プロパティを保持するクラス
    /// </summary>
    public class FolderBase
    {
        // 固定属性
        protected readonly FolderType myFolderType;		//!< フォルダタイプ
		
        /// <summary>
        /// Starts as a default EnableStatus, unlike the attributes below, which stay null until a
        /// setter or CopyFrom assigns them. CopyFrom keeps this instance when the source's Enabled
        /// is null and this folder is neither CustomFolder nor SubFolder.
        /// </summary>
        protected EnableStatus			enabled				= new EnableStatus();		//!< フォルダプロパティ(有効無効)
        /// <summary>
        /// Null means unset. Only CopyFrom on a CustomFolder or SubFolder guarantees a non-null
        /// value here, so readers of AutoDownload and the other attribute properties must allow for
        /// null.
        /// </summary>
        protected AutoDownload			autoDownload		= null;									//!< フォルダプロパティ(自動ダウンロード)
        protected AutoConversion		autoConversion		= null;									//!< フォルダプロパティ(自動変換)
        protected BackgroundSR          backgroundSR        = null;                                 //!<    フォルダプロパティ(バックグラウンド音声認識)
        protected AutoSubmitForEMail	autoSubmitForEMail		= null;                             //!< フォルダプロパティ(メール自動送信)
        /// <summary>
        /// A separate instance of the same type as autoSubmitForEMail; CopyFrom copies or defaults
        /// the two independently of each other.
        /// </summary>
        protected AutoSubmitForEMail    autoSubmitForEMailAlternative = null;                       //!< フォルダプロパティ(メール自動送信 バックアップ用)
        protected AutoSubmitForFTP		autoSubmitForFTP	= null;									//!< フォルダプロパティ(FTP自動送信)
        /// <summary>
        /// A separate instance of the same type as autoSubmitForFTP; CopyFrom handles it in its own
        /// region, just as it does the e-mail pair.
        /// </summary>
        protected AutoSubmitForFTP      autoSubmitForFTPAlternative = null;                         //!< フォルダプロパティ(FTP自動送信 バックアップ用)
        protected AutoBackup			autoBackup			= null;									//!< フォルダプロパティ(自動バックアップ)
        protected AutoCleaning			autoCleaning		= null;									//!< フォルダプロパティ(自動クリーンアップ)
        protected AutoPurge				autoPurge			= null;									//!< フォルダプロパティ(自動パージ)
        /// <summary>
        /// An auto-property with no named backing field, so CopyFrom assigns it through this setter
        /// rather than through a field.
        /// </summary>
        public AdaptationQueuing        AdaptationQueuing   { get; set; }                           //!< フォルダプロパティ
		protected Name					targetName			= null;									//!< フォルダプロパティ
        /// <summary>
        /// Neither CopyFrom nor the copy constructor touches this, so copies start with it null.
        /// </summary>
        protected SyncFolderName        syncFolderName      = null;                                 //!< フォルダプロパティ
		/// <summary>
		/// Set by the path-taking constructor. GetHashKey and IsOnline both read it, and GetHashKey
		/// needs it non-null.
		/// </summary>
		protected Path					targetPath			= null;				//!< フォルダプロパティ(フォルダパス)
		protected AutoEncryption		autoEncryption		= null;									//!< フォルダプロパティ(自動暗号化)
		protected Password				password			= null;									//!< フォルダプロパティ(暗号化パスワード)
		protected EncryptionFormat		encryptionFormat	= null;									//!< フォルダプロパティ(暗号化方式)
		protected Ownership				ownership			= null;									//!< フォルダプロパティ(使用ユーザID)
		protected SupprotDocumentType	supprotDocumentType	= null;									//!< フォルダプロパティ(対象ファイルタイプ)
		protected Notification			notification		= null;                                 //!< フォルダプロパティ(フォルダ通知モード)

        // 動的属性
        protected long contents = 0;                        //!< コンテンツ数
        /// <summary>
        /// Runtime figures like this one and contents are written through internal setters. They
        /// are not carried over by the copy constructor or by CopyFrom, so a copy starts at 0.
        /// </summary>
        protected long size = 0;                            //!< フォルダサイズ
        protected long sizeOnDisk = 0;                      //!< フォルダサイズ(ディスクサイズ)
        protected int jobNo = 0;
        /// <summary>
        /// False by default and for the built-in types listed in the path constructor's switch.
        /// Only that constructor and the copy constructor write it.
        /// </summary>
        protected bool isNetwork = false;                   //!< ネットワークフォルダかどうか

        /// <summary>
        /// DateTime.MinValue marks a creation date that has not been set yet.
        /// </summary>
        protected DateTime created = DateTime.MinValue;     //!< フォルダ作成日時
        protected DateTime forwarded = DateTime.MinValue;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="folderType">フォルダタイプ</param>
        internal FolderBase(FolderType folderType)
        {
            // Leaves targetPath null and isNetwork false, so GetHashKey must not be called on an
            // object built this way until TargetPath is assigned.
            this.myFolderType = folderType;
        }

        ///<summary>
        ///コンストラクタ
        ///</summary>
        ///<param name="targetPath">フォルダパス</param>
        ///<param name="folderType">フォルダタイプ</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage( "Performance" , "CA1800:doSourceCodeAnalysisRuleComment" , Justification = "To avoid buildwarning" )]
        internal FolderBase(String targetPath, FolderType folderType)
        {
            // A new Path object for each folder, filled with the raw string, so this folder does
            // not share a path object with any caller.
            this.targetPath = new Path();
            this.targetPath.PathIs = targetPath;

            myFolderType    = folderType;

            // The listed built-in tray, device and root types skip the network check and keep
            // isNetwork false. Every other type, for example CustomFolder or SubFolder, is checked
            // once here against the raw path string.
            switch (folderType)
            {
                case FolderType.DictationTray:
                case FolderType.TranscriptionistTray:
                case FolderType.DocumentTray:
                case FolderType.SpeechRecognition:
                case FolderType.SpeechRecognitionQueue:
                case FolderType.SpeechRecognitionFinished:
                case FolderType.DeviceManager:
                case FolderType.DeviceRoot:
                case FolderType.PCRoot:
                case FolderType.NotManaged:
                    break;

                default:
                    // The result is stored and never refreshed; later changes through TargetPath
                    // do not recompute it.
                    this.isNetwork  = Folder.IsNetworkFolder( targetPath );
                    break;
            }
        }

        ///<summary>
        ///コンストラクタ
        ///</summary>
        ///<param name="srcFolderBase">コピーするFolderBaseクラス</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage( "Performance" , "CA1800:doSourceCodeAnalysisRuleComment" , Justification = "To avoid buildwarning" )]
        public FolderBase(FolderBase srcFolderBase)
        {
            // Must be set before CopyFrom, which reads myFolderType to decide whether missing
            // source attributes get default instances.
            this.myFolderType = srcFolderBase.FolderType;

            // CopyFrom leaves targetName, targetPath, syncFolderName, locked, workTypeID, autoLock
            // and the size, count and date figures alone. Of those, only the name, path and
            // network flag are copied below; the rest keep their field defaults.
            this.CopyFrom( srcFolderBase );
            
            // The name is copied only when present; a null source name leaves targetName null.
            if( srcFolderBase.TargetName!=null )
            {
                this.targetName = new Name( srcFolderBase.TargetName ); 
            }

            if( srcFolderBase.TargetPath!=null )
            {
                // Built as a new Path from the source's instead of sharing the source's object.
                this.targetPath = new Path( srcFolderBase.TargetPath ); 
            }

            // Taken from the source rather than recomputed, so copying makes no
            // Folder.IsNetworkFolder call.
            this.isNetwork  = srcFolderBase.IsNetworkFolder;
        }

        /// <summary>
        /// ディレクトリ管理用のハッシュキーを取得する
        /// </summary>
        /// <returns>ハッシュキー</returns>
        internal String GetHashKey()
        {
            // The key is the path text held in TargetPath.PathIs. It throws NullReferenceException
            // when TargetPath or PathIs is null. FolderReference stores this value as its
            // IDString.
            return TargetPath.PathIs.ToString();
        }

        /// <summary>
        /// フォルダの操作情報
        /// </summary>
        /// <remarks>
        /// コンストラクタで任意に設定し、それ以降はフォルダ設定ファイルの変更ができないため、
        /// プロパティではなく、フィールドとして所持する。
        /// </remarks>
        public FolderType FolderType
        {
            get
            {
                // Backed by a readonly field, so the type can only be fixed inside a constructor.
                return this.myFolderType;
            }
        }

        /// <summary>
        /// 有効状態を示すプロパティ
        /// </summary>
        /// <returns>有効状態</returns>
        public EnableStatus Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                // Null is accepted here. If this folder later serves as the source of CopyFrom,
                // that null makes a CustomFolder or SubFolder target receive a default
                // EnableStatus.
                this.enabled = value;
            }
        }
        
        /// <summary>
        /// AutoDownload 属性プロパティ
        /// </summary>
        /// <returns>AutoDownload属性</returns>
        public AutoDownload AutoDownload
        {
            get
            {
                return this.autoDownload;
            }
            set
            {
               this.autoDownload = value;
            }
        }
        
        /// <summary>
        /// AutoConversion 属性プロパティ
        /// </summary>
        /// <returns>AutoConversion属性</returns>
        public AutoConversion AutoConversion
        {
            get
            {
                return this.autoConversion;
            }
            set
            {
                this.autoConversion = value;
            }
        }
        
        /// <summary>
        /// BackgroundSR 属性プロパティ
        /// </summary>
        /// <returns>BackgroundSR属性</returns>
        public BackgroundSR BackgroundSR
        {
            get
            {
                return this.backgroundSR;
            }
            set
            {
                this.backgroundSR = value;
            }
        }
        /// <summary>
        /// AutoSubmitForEMail 属性プロパティ
        /// </summary>
        /// <returns>AutoSubmitForEMail属性</returns>
        public AutoSubmitForEMail AutoSubmitForEMail
        {
            get
            {
                return this.autoSubmitForEMail;
            }
            set
            {
                this.autoSubmitForEMail = value;
            }
        }

        /// <summary>
        /// AutoSubmitForEMailAlternative 属性プロパティ
        /// </summary>
        /// <returns>AutoSubmitForEMail属性</returns>
        public AutoSubmitForEMail AutoSubmitForEMailAlternative
        {
            get
            {
                return this.autoSubmitForEMailAlternative;
            }
            set
            {
                this.autoSubmitForEMailAlternative = value;
            }
        }

        /// <summary>
        /// AutoSubmitForFTP 属性プロパティ
        /// </summary>
        /// <returns>AutoSubmitForFTP属性</returns>
        public AutoSubmitForFTP AutoSubmitForFTP
        {
            get
            {
                return this.autoSubmitForFTP;
            }
            set
            {
                this.autoSubmitForFTP = value;
            }
        }
        /// <summary>
        /// AutoSubmitForFTPAlternative 属性プロパティ
        /// </summary>
        public AutoSubmitForFTP AutoSubmitForFTPAlternative
        {
            get
            {
                return this.autoSubmitForFTPAlternative;
            }
            set
            {
                this.autoSubmitForFTPAlternative = value;
            }
        }

        /// <summary>
        /// AutoBackup 属性プロパティ
        /// </summary>
        /// <returns>AutoBackup属性</returns>
        public AutoBackup AutoBackup
        {
            get
            {
                return this.autoBackup;
            }
            set
            {
                this.autoBackup = value;
            }
        }
        
        /// <summary>
        /// AutoCleaning属性プロパティ
        /// </summary>
        /// <returns>AutoCleaning属性</returns>
        public AutoCleaning AutoCleaning
        {
            get
            {
                return this.autoCleaning;
            }
            set
            {
                this.autoCleaning = value;
            }
        }
        
        /// <summary>
        /// AutoPurge属性プロパティ
        /// </summary>
        /// <returns>AutoPurge属性</returns>
        public AutoPurge AutoPurge
        {
            get
            {
                return this.autoPurge;
            }
            set
            {
                this.autoPurge = value;
            }
        }
        
		/// <summary>
		/// Name属性プロパティ
		/// </summary>
		/// <returns>Name属性</returns>
		public Name TargetName
		{
			get
			{
				return this.targetName;
			}
			set
			{
				this.targetName	= value;
			}
		}

        /// <summary>
        /// SyncFolderName属性プロパティ
        /// </summary>
        /// <returns>SyncFolderName属性</returns>
        public SyncFolderName SyncFolderName
        {
            get
            {
                return this.syncFolderName;
            }
            set
            {
                this.syncFolderName = value;
            }
        }

		/// <summary>
		/// TargetPath属性プロパティ
		/// </summary>
		/// <returns>TargetPath属性</returns>
		public Path TargetPath
		{
			get
			{
				return this.targetPath;
			}
			set
			{
				this.targetPath	= value;
			}
		}
		
		/// <summary>
		/// AutoEncryption属性プロパティ
		/// </summary>
		/// <returns>AutoEncryption属性</returns>
		public AutoEncryption AutoEncryption
		{
			get
			{
				return this.autoEncryption;
			}
			set
			{
				this.autoEncryption = value;
			}
		}
		
		/// <summary>
		/// Password属性プロパティ
		/// </summary>
		/// <returns>Password属性</returns>
		public Password Password
		{
			get
			{
				return this.password;
			}
			set
			{
				this.password		= value;
			}
		}
		
		/// <summary>
		/// EncryptionFormat属性プロパティ
		/// </summary>
		/// <returns>EncryptionFormat属性</returns>
		public EncryptionFormat EncryptionFormat
		{
			get
			{
				return this.encryptionFormat;
			}
			set
			{
				this.encryptionFormat	= value;
			}
		}
		
		/// <summary>
		/// Ownership属性プロパティ
		/// </summary>
		/// <returns>Ownership属性</returns>
		public Ownership Ownership
		{
			get
			{
				return this.ownership;
			}
			set
			{
				this.ownership		= value;
			}
		}
		
		/// <summary>
		/// SupprotDocumentType属性プロパティ
		/// </summary>
		/// <returns>SupprotDocumentType属性</returns>
		public SupprotDocumentType SupprotDocumentType
		{
			get
			{
				return this.supprotDocumentType;
			}
			set
			{
				this.supprotDocumentType	= value;
			}
		}

        /// <summary>
        /// Notification属性プロパティ
        /// </summary>
        /// <returns>Notification属性</returns>
        public Notification Notification
        {
            get
            {
                return this.notification;
            }
            set
            {
                this.notification = value;
            }
        }

        /// <summary>
        /// フォルダのファイルサイズを取得します。
        /// </summary>
        public long Size
        {
            get
            {
                return size;
            }
            // Internal setter: only code in this assembly updates the size figures, while outside
            // callers can only read them.
            internal set
            {
                this.size = value;
            }
        }

        /// <summary>
        /// フォルダのサイズをクラスターサイズから計算して取得します。
        /// </summary>
        public long SizeOnDisk
        {
            get
            {
                return sizeOnDisk;
            }
            internal set
            {
                this.sizeOnDisk = value;
            }
        }

        /// <summary>
        /// フォルダの作成日を取得します。
        /// <para>設定ファイルに無い場合はディレクトリの作成日を使います。</para>
        /// </summary>
        public DateTime CratedDate
        {
            get
            {
                // Returns DateTime.MinValue until an internal caller sets it.
                return created;
            }
            internal set
            {
                created = value;
            }
        }

        /// <summary>
        /// ネットワークフォルダかどうかを取得します
        /// </summary>
        public bool IsNetworkFolder
        {
            get
            {
                // No setter. The value is fixed at construction or copied from a source, so
                // pointing TargetPath elsewhere later does not update it.
                return this.isNetwork;
            }
        }

        /// <summary>
        /// ネットワーク経由でアクセス可能か確認します
        /// </summary>
        public bool IsOnline
        {
            get
            {
                // Local folders count as online without any check, and so does a network folder
                // with no path. Only a network folder that has a path is probed. Example:
                // isNetwork false gives true at once; isNetwork true with PathIs set returns
                // whatever Folder.IsOnline reports for that path.
                return (!isNetwork || ((TargetPath == null) || (TargetPath.PathIs == null) || Folder.IsOnline( TargetPath.PathIs )));
            }
        }

        public bool IsManaged
        {
            get
            {
                // Always true for every instance of this class.
                return true;
            }
        }

        public long Contents
        {
            get
            {
                // Item count: public to read, set only from within the assembly, and 0 until then.
                return this.contents;
            }
            internal set
            {
                this.contents = value;
            }
        }

        /// <summary>
        /// グループ属性プロパティ
        /// </summary>
        /// <returns>グループ状態</returns>
        protected bool locked = false;
        /// <summary>
        /// A plain flag with no side effects; neither the copy constructor nor CopyFrom copies it.
        /// </summary>
        public bool Locked
        {
            get
            {
                return this.locked;
            }
            set
            {
                this.locked = value;
            }
        }

        /// <summary>
        /// ワークタイプID属性プロパティ
        /// </summary>
        /// <returns>ワークタイプID</returns>
        protected WorkTypeID workTypeID = null;
        public WorkTypeID WorkTypeID
        {
            get
            {
                return this.workTypeID;
            }
            set
            {
                this.workTypeID = value;
            }
        }

        /// <summary>
        /// オートロック属性プロパティ
        /// </summary>
        /// <returns>オートロック</returns>
        protected AutoLock autoLock = null;
        public AutoLock AutoLock
        {
            get
            {
                return this.autoLock;
            }
            set
            {
                this.autoLock = value;
            }
        }

        
        /// <summary>
        /// Each region follows the same pattern. A non-null source value is replaced by a new
        /// instance built from it. A null one gets a default instance only when this folder, not
        /// the source, is CustomFolder or SubFolder. Otherwise this folder's existing value is left
        /// unchanged, not cleared. Example: a DictationTray copying from a source with null
        /// AutoBackup keeps whatever autoBackup it already had.
        /// </summary>
        public void CopyFrom( FolderBase srcFolderBase )
        {
#region "Enabled"
            // Enabled
            if( srcFolderBase.Enabled!=null ){
                this.enabled = new EnableStatus( srcFolderBase.Enabled ); 
            }
            else if( this.myFolderType == FolderType.CustomFolder || this.myFolderType == FolderType.SubFolder )
            {
                // After CopyFrom, custom and sub folders hold a non-null value for every attribute
                // handled here, so code for those types can skip null checks on them.
                this.enabled = new EnableStatus();
            } 
#endregion
            
#region "AutoDownload"
            // AutoDownload
            if( srcFolderBase.AutoDownload!=null ){ 
                this.autoDownload = new AutoDownload( srcFolderBase.AutoDownload ); 
            }
            else if( this.myFolderType == FolderType.CustomFolder || this.myFolderType == FolderType.SubFolder )
            {
                this.autoDownload = new AutoDownload();
            } 
#endregion
            
#region "AutoConversion"
            // AutoConversion
            if( srcFolderBase.AutoConversion!=null ){ 
                this.autoConversion = new AutoConversion( srcFolderBase.AutoConversion ); 
            }
            else if( this.myFolderType == FolderType.CustomFolder || this.myFolderType == FolderType.SubFolder )
            {
                this.autoConversion = new AutoConversion();
            } 
#endregion
            
#region "BackgroundSR"
            // BackgroundSR
            if( srcFolderBase.BackgroundSR!=null ){ 
                this.backgroundSR = new BackgroundSR( srcFolderBase.BackgroundSR ); 
            }
            else if( this.myFolderType == FolderType.CustomFolder || this.myFolderType == FolderType.SubFolder )
            {
                this.backgroundSR = new BackgroundSR();
            } 
#endregion
            
#region "AutoSubmitForEMail"
			// AutoSubmitForEMail
			if( srcFolderBase.AutoSubmitForEMail!=null ){ 
                this.autoSubmitForEMail = new AutoSubmitForEMail( srcFolderBase.AutoSubmitForEMail ); 
            }
            else if( this.myFolderType == FolderType.CustomFolder || this.myFolderType == FolderType.SubFolder )
            {
                this.autoSubmitForEMail = new AutoSubmitForEMail();
                // The default e-mail attribute also gets an empty EMailData, so its nested data is
                // non-null too.
                this.autoSubmitForEMail.EMailData = new EMailData();
            } 
#endregion
            
#region "AutoSubmitForEMailAlternative"
            // AutoSubmitForEMailAlternative
            if (srcFolderBase.AutoSubmitForEMailAlternative != null)
            {
                this.autoSubmitForEMailAlternative = new AutoSubmitForEMail(srcFolderBase.AutoSubmitForEMailAlternative);
            }
            else if (this.myFolderType == FolderType.CustomFolder || this.myFolderType == FolderType.SubFolder)
            {
                this.autoSubmitForEMailAlternative = new AutoSubmitForEMail();
                // The alternative gets its own default object and its own EMailData, separate from
                // the primary's.
                this.autoSubmitForEMailAlternative.EMailData = new EMailData();
            }
#endregion

#region "AutoSubmitForFTP"
            // AutoSubmitForFTP
            if( srcFolderBase.AutoSubmitForFTP!=null ){ 
                this.autoSubmitForFTP = new AutoSubmitForFTP( srcFolderBase.AutoSubmitForFTP ); 
            }
            else if( this.myFolderType == FolderType.CustomFolder || this.myFolderType == FolderType.SubFolder )
            {
                this.autoSubmitForFTP = new AutoSubmitForFTP();
                // The default FTP attribute likewise gets an empty FTPData, so code reading its
                // nested data need not check for null.
                this.autoSubmitForFTP.FTPData = new FTPData();
            } 
#endregion
            
#region "AutoSubmitForFTPAlternative"
            // AutoSubmitForFTPAlternative
            if (srcFolderBase.AutoSubmitForFTPAlternative != null)
            {
                this.autoSubmitForFTPAlternative = new AutoSubmitForFTP(srcFolderBase.AutoSubmitForFTPAlternative);
            }
            else if (this.myFolderType == FolderType.CustomFolder || this.myFolderType == FolderType.SubFolder)
            {
                this.autoSubmitForFTPAlternative = new AutoSubmitForFTP();
                this.autoSubmitForFTPAlternative.FTPData = new FTPData();
            }
#endregion
            
#region "AutoBackup"
            // AutoBackup
            if( srcFolderBase.AutoBackup!=null ){ 
                this.autoBackup = new AutoBackup( srcFolderBase.AutoBackup ); 
            }
            else if( this.myFolderType == FolderType.CustomFolder || this.myFolderType == FolderType.SubFolder )
            {
                this.autoBackup = new AutoBackup();
            } 
#endregion
            
#region "AutoCleaning"
            // AutoCleaning
            if( srcFolderBase.AutoCleaning!=null ){ 
                this.autoCleaning = new AutoCleaning( srcFolderBase.AutoCleaning ); 
            }
            else if( this.myFolderType == FolderType.CustomFolder || this.myFolderType == FolderType.SubFolder )
            {
                this.autoCleaning = new AutoCleaning();
                // The cleaning default also gets an empty Conditions object; the purge default
                // below does the same.
                this.autoCleaning.Condition = new Conditions();
            } 
#endregion
            
#region "AutoPurge"
            // AutoPurge
            if( srcFolderBase.AutoPurge!=null ){ 
                this.autoPurge = new AutoPurge( srcFolderBase.AutoPurge ); 
            }
            else if( this.myFolderType == FolderType.CustomFolder || this.myFolderType == FolderType.SubFolder )
            {
                this.autoPurge = new AutoPurge();
                this.autoPurge.Condition = new Conditions();
            } 
#endregion

#region "AdaptationQueuing"
            // AdaptationQueuing
            if( srcFolderBase.AdaptationQueuing!=null )
            { 
                // Written through the auto-property because AdaptationQueuing has no backing field
                // of its own.
                AdaptationQueuing = new AdaptationQueuing( srcFolderBase.AdaptationQueuing );
            }
            else if( this.myFolderType == FolderType.CustomFolder || this.myFolderType == FolderType.SubFolder )
            {
                AdaptationQueuing = new AdaptationQueuing();
            } 
#endregion

#region "AutoEncryption"
            // AutoEncryption
            if( srcFolderBase.AutoEncryption!=null ){ 
                this.autoEncryption = new AutoEncryption( srcFolderBase.AutoEncryption ); 
            }
            else if( this.myFolderType == FolderType.CustomFolder || this.myFolderType == FolderType.SubFolder )
            {
                this.autoEncryption = new AutoEncryption();
            } 
#endregion
            
#region "Password"
            // Password
            if( srcFolderBase.Password!=null ){ 
                // Built as a new Password from the source's, so the copy holds its own Password
                // object.
                this.password = new Password( srcFolderBase.Password ); 
            }
            else if( this.myFolderType == FolderType.CustomFolder || this.myFolderType == FolderType.SubFolder )
            {
                this.password = new Password();
            } 
#endregion
            
#region "EncryptionFormat"
            // EncryptionFormat
            if( srcFolderBase.EncryptionFormat!=null ){ 
                this.encryptionFormat = new EncryptionFormat( srcFolderBase.EncryptionFormat ); 
            }
            else if( this.myFolderType == FolderType.CustomFolder || this.myFolderType == FolderType.SubFolder )
            {
                this.encryptionFormat = new EncryptionFormat();
            } 
#endregion
            
#region "Ownership"
            // Ownership
            if( srcFolderBase.Ownership!=null ){ 
                this.ownership = new Ownership( srcFolderBase.Ownership ); 
            }
            else if( this.myFolderType == FolderType.CustomFolder || this.myFolderType == FolderType.SubFolder )
            {
                this.ownership = new Ownership();
            } 
#endregion

#region "SupprotDocumentType"
            // SupprotDocumentType
            if( srcFolderBase.SupprotDocumentType!=null ){ 
                this.supprotDocumentType = new SupprotDocumentType( srcFolderBase.SupprotDocumentType ); 
            }
            else if( this.myFolderType == FolderType.CustomFolder || this.myFolderType == FolderType.SubFolder )
            {
                this.supprotDocumentType = new SupprotDocumentType();
            } 
#endregion

#region "Notification"
            // Notification
            if( srcFolderBase.Notification!=null )
            { 
                this.notification = new Notification( srcFolderBase.Notification );
            }
            else if( this.myFolderType == FolderType.CustomFolder || this.myFolderType == FolderType.SubFolder )
            {
                // Notification is the last attribute handled. targetName and targetPath are left
                // to the calling constructor.
                this.notification = new Notification();
            } 
#endregion
        }
    }

    public class ChangedFolderProperties
    {
        public enum ChangeItemKinds{
            Enabled,
            AutoDownload,
            AutoConversion,
            AutoSubmitForEMail,
            AutoSubmitForFTP,
            AutoBackup,
            AutoCleaning,
            AutoPurge,
            AutoEncryption,
            Ownership,
            SupprotDocumentType,
            Notification,
        }

        public void AddChangeItemKinds( ChangeItemKinds addKind )
        {
        }

        public void RemoveChangeItemKinds( ChangeItemKinds addKind )
        {
        }
    }
}
