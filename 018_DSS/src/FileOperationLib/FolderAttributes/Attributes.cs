/*
 * Defines one class per folder or work environment attribute, each adding its own values to the
 * lock and enabled flags from AttrbuteStatus. Most classes have a parameterless constructor and a
 * copy constructor that copies the two flags through the base and then its own values. WorkTypeID
 * and AutoLock have only the parameterless one. Value fields and strings are simply copied, and
 * reference-typed members are handled class by class.
 */
using System;
using System.Collections;


namespace DSS.FileOperationLib.FolderAttributes
{
    /// <summary>
    /// フォルダ：同期
    /// </summary>
    public class EnableStatus : AttrbuteStatus
    {
        /// <summary>
        /// Copies only the lock and enabled flags, since the class adds nothing of its own.
        /// </summary>
        public EnableStatus(EnableStatus src) : base(src)
        {
        }

        public EnableStatus()
        {
        }
    }

    /// <summary>
    /// フォルダ  ：自動取込
    /// </summary>
    public class AutoDownload : AttrbuteStatus
    {
        /// <summary>
        /// AutoDownload, AutoBackup, SyncFolderName, AutoEncryption, Ownership and Notification
        /// carry only the base flags, so their copy constructors copy just those two.
        /// </summary>
        public AutoDownload(AutoDownload src) : base(src)
        {
        }

        public AutoDownload()
        {
        }
    }

    /// <summary>
    /// フォルダ  ：オリジナルの録音 自動ファイル変換
    /// </summary>
    public class AutoConversion : AttrbuteStatus
    {
        /// <summary>
        /// 変換するファイル形式
        /// </summary>
        public OptionManagement.AudioFormat Format
        {
            get;
            set;
        }

        /// <summary>
        /// 元のファイルを削除するか否かのフラグ
        /// </summary>

        public bool OriginalDeletion
        {
            get;
            set;
        }

        public AutoConversion()
        {
        }

        public AutoConversion(AutoConversion src)
            : base(src)
        {
            Format = src.Format;
            OriginalDeletion = src.OriginalDeletion;
        }
    }

    /// <summary>
    /// 仕事環境  ：自動送信 メールアドレス
    /// </summary>
    public class AutoSubmitForEMail : AttrbuteStatus
    {
        /// <summary>
        /// EMailData starts as null and Prompt as false until they are set.
        /// </summary>
        public EMailData EMailData
        {
            get;
            set;
        }

        public bool Prompt
        {
            get;
            set;
        }

        public AutoSubmitForEMail()
        {
        }

        public AutoSubmitForEMail(AutoSubmitForEMail src) : base(src)
        {
            // The copy holds a new EMailData object built from the source's, not the same
            // reference.
            this.EMailData = new EMailData(src.EMailData);
            Prompt = src.Prompt;
        }
    }

    /// <summary>
    /// 仕事環境  ：自動送信 FTP
    /// </summary>
    public class AutoSubmitForFTP : AttrbuteStatus
    {
        public FTPData FTPData
        {
            get;
            set;
        }

        public bool Prompt
        {
            get;
            set;
        }

        public AutoSubmitForFTP()
        {
        }

        public AutoSubmitForFTP(AutoSubmitForFTP src) : base(src)
        {
            // As with e-mail, the copy gets a new FTPData object built from the source's instead
            // of sharing the reference.
            this.FTPData = new FTPData(src.FTPData);
            Prompt = src.Prompt;
        }
    }


    /// <summary>
    /// フォルダ  ：自動バックアップ
    /// </summary>
    public class AutoBackup : AttrbuteStatus
    {
        public AutoBackup()
        {
        }

        public AutoBackup(AutoBackup src)
            : base(src)
        {
        }
    }

    /// <summary>
    /// フォルダ  ：自動消去
    /// </summary>
    public class AutoCleaning : AttrbuteStatus
    {
        /// <summary>
        /// Several names share each value, so comparisons work on the value whichever name was
        /// used. Enum.ToString on such a value may return any of its names, so code that stores or
        /// compares the names as text cannot rely on which one comes back.
        /// </summary>
        public enum Options
        {
            Unknown,
            MoveToRecycleBox,
            /// <summary>
            /// Completedeletion is the value that Delete, AutomaticDeletion and always also map to,
            /// so Option == Options.always holds when Option was set to Delete.
            /// </summary>
            Completedeletion,

            // Other names of the two options
            Move = MoveToRecycleBox,
            Delete = Completedeletion,

            // Names 041's cleaning settings give the options (manual and checkout: to the recycle box;
            // automatic deletion and always: deleted)
            Unkown = Unknown, Manual = MoveToRecycleBox, AutomaticDeletion = Completedeletion,
            always = Completedeletion, checkout = MoveToRecycleBox,
        }

        /// <summary>
        /// Condition is null until set; the parameterless constructor creates no Conditions object.
        /// </summary>
        public Conditions Condition
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to Unknown, the zero value.
        /// </summary>
        public Options Option
        {
            get;
            set;
        }

        public AutoCleaning()
        {
        }

        public AutoCleaning(AutoCleaning src)
            : base(src)
        {
            // Conditions is a class, so the copy shares the source's Conditions object; changing
            // Period or Unit through one instance shows in the other.
            Condition = src.Condition;
            Option = src.Option;
        }
    }

    /// <summary>
    /// フォルダ  ：自動消去
    /// </summary>
    public class AutoPurge : AttrbuteStatus
    {
        public Conditions Condition
        {
            get;
            set;
        }

        public AutoPurge()
        {
        }

        public AutoPurge(AutoPurge src)
            : base(src)
        {
            // As in AutoCleaning, the copy shares the same Conditions object with the source.
            Condition = src.Condition;
        }
    }

    /// <summary>
    /// フォルダ  ：適応用ファイルの記録
    /// </summary>
    public class AdaptationQueuing : AttrbuteStatus
    {
        public uint RoutingDestination
        {
            get;
            set;
        }


        public AdaptationQueuing()
        {
            // A new instance starts disabled, whereas the copy constructor takes the source's
            // enabled flag.
            Enabled = false;                           //  使用不可

            // RoutingDestination starts at 1 here rather than the uint default of 0; the copy
            // constructor takes the source's value instead.
            RoutingDestination = 1;                   // 送信先
        }

        public AdaptationQueuing(AdaptationQueuing src) : base(src)
        {
            RoutingDestination = src.RoutingDestination;
        }
    }

    /// <summary>
    /// フォルダ：フォルダの表示名
    /// </summary>
    public class Name : AttrbuteStatus
    {
        public String NameIs
        {
            get;
            set;
        }
        /// <summary>
        /// NameIs stays null until set; strings are immutable, so the copy constructor's plain
        /// assignment keeps copies independent.
        /// </summary>
        public Name()
        {
        }

        public Name(Name src) : base(src)
        {
            NameIs = src.NameIs;
        }
    }

    /// <summary>
    /// フォルダ：フォルダ同期名
    /// </summary>
    public class SyncFolderName : AttrbuteStatus
    {
        public SyncFolderName()
        {
        }

        public SyncFolderName(SyncFolderName src)
            : base(src)
        {
        }
    }

    /// <summary>
    /// フォルダ：フォルダパス
    /// </summary>
    public class Path : AttrbuteStatus
    {
        public String PathIs
        {
            get;
            set;
        }

        public Path()
        {
        }

        public Path(Path src) : base(src)
        {
            PathIs = src.PathIs;
        }
    }

    /// <summary>
    /// フォルダ  ：自動暗号化
    /// </summary>
    public class AutoEncryption : AttrbuteStatus
    {
        public AutoEncryption()
        {
        }

        public AutoEncryption(AutoEncryption src)
            : base(src)
        {
        }
    }

    /// <summary>
    /// フォルダ：パスワード
    /// </summary>
    public class Password : AttrbuteStatus
    {
        public String PasswordIs
        {
            get;
            set;
        }

        public Password()
        {
        }

        public Password(Password src) : base(src)
        {
            PasswordIs = src.PasswordIs;
        }
    }

    /// <summary>
    /// フォルダ  ：暗号化フォーマット
    /// </summary>
    public class EncryptionFormat : AttrbuteStatus
    {
        private OptionManagement.EncryptionFormatType encryptionFormat;

        public OptionManagement.EncryptionFormatType EncryptionFormatIs
        {
            get { return this.encryptionFormat; }
            set { this.encryptionFormat = value; }
        }

        public EncryptionFormat()
        {
        }

        /// <summary>
        /// The copy keeps the lock and enabled flags and EncryptionFormatIs.
        /// </summary>
        public EncryptionFormat(EncryptionFormat src)
            : base(src)
        {
            // Reads the private backing field of src directly instead of going through
            // EncryptionFormatIs.
            this.encryptionFormat = src.encryptionFormat;
        }
    }

    /// <summary>
    /// フォルダ  ：オーナー権限
    /// </summary>
    public class Ownership : AttrbuteStatus
    {
        public Ownership()
        {
        }

        public Ownership(Ownership src)
            : base(src)
        {
        }
    }

    /// <summary>
    /// フォルダ：受け取れる付属ファイルの種類
    /// </summary>
    public class SupprotDocumentType : AttrbuteStatus
    {
        public String SupprotDocumentTypeIs
        {
            get;
            set;
        }

        public SupprotDocumentType()
        {
        }

        public SupprotDocumentType(SupprotDocumentType src) : base(src)
        {
            SupprotDocumentTypeIs = src.SupprotDocumentTypeIs;
        }
    }

    /// <summary>
    /// フォルダ  ：通知
    /// </summary>
    public class Notification : AttrbuteStatus
    {
        public Notification()
        {
        }

        public Notification(Notification src)
            : base(src)
        {
        }
    }

    /// <summary>
    /// フォルダ  ：自動音声認識
    /// </summary>
    public class BackgroundSR : AttrbuteStatus
    {
        private bool _blnAutoEnqueue;
        private uint _targetFile;
        private ArrayList _arrayList;

        public bool AutoEnqueue { get { return this._blnAutoEnqueue; } set { this._blnAutoEnqueue = value; } }
        public uint TargetFile { get { return this._targetFile; } set { this._targetFile = value; } }
        public ArrayList RuleList { get { return this._arrayList; } set { this._arrayList = value; } }

        public BackgroundSR()
        {
        }

        /// <summary>
        /// The copy keeps the lock and enabled flags, AutoEnqueue, TargetFile and a copy of RuleList.
        /// </summary>
        public BackgroundSR(BackgroundSR src)
            : base(src)
        {
            this._blnAutoEnqueue = src._blnAutoEnqueue;
            this._targetFile = src._targetFile;
            // The new ArrayList holds the same elements, so adding or removing rules in one
            // instance does not affect the other, but the rule objects themselves are shared; a
            // null list stays null.
            this._arrayList = (src._arrayList == null) ? null : new ArrayList(src._arrayList);
        }
    }

    /// <summary>
    /// フォルダ：WorkTypeIDの設定をします。
    /// </summary>
    public class WorkTypeID : AttrbuteStatus
    {
        /// <summary>
        /// WorkType名を設定もしくは取得する。
        /// </summary>
        public String WorkTypeIDIs
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike most attribute classes here, WorkTypeID has no copy constructor; a copy needs a
        /// new instance with WorkTypeIDIs and the flags set one by one.
        /// </summary>
        public WorkTypeID()
        {

        }
       
    }

    /// <summary>
    /// フォルダ：自動画面ロック
    /// </summary>
    public class AutoLock : AttrbuteStatus
    {

        /// <summary>
        /// AutoLock has only this constructor and no values beyond the base flags.
        /// </summary>
        public AutoLock()
        {

        }

    }

}
