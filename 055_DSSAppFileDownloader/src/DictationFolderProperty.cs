/*
 * Holds the editable settings of a dictation tray folder for a property grid. The constructor
 * copies the folder's values into fields, and the properties then read and write those fields
 * without writing anything back to the folder. Path assignments go through GetSelectFolderPath,
 * which turns the browse command into a folder dialog and the default command into the folder
 * type's default directory, and the previous path is kept in oldFolderPath. The password is stored
 * in one field but shown as a fixed placeholder. Format conversion lives in a nested object that
 * follows this object's sort order and read-only state.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;


namespace DSS.App.FileDownloader
{
    [DefaultProperty("Name")]
    [TypeConverter(typeof(FolderPropertySortableTypeConverter))]
    public abstract class DictationFolderProperty : PropertyBase
    {
        #region フィールド
        /// <summary>
        /// Fixed placeholder that Password returns in place of the stored password, so the property
        /// grid never displays the real value.
        /// </summary>
        const string DummyPassword = "W9wbX8";

        /// <summary>
        /// Source folder; the constructor reads every setting from it, and GetSelectFolderPath uses
        /// its Type to find the default folder.
        /// </summary>
        private DictationTrayFolder folder = null;

        PropertyBase.YesNo enabled;
        string name;
        string path;
        /// <summary>
        /// Value of path before the most recent assignment through Path or PathDirect; it stays
        /// null until the first such assignment.
        /// </summary>
        string oldFolderPath;
        PropertyBase.YesNo synchronizeFolderName = PropertyBase.YesNo.No;
        PropertyBase.YesNo encryption;
        string dummyPassword;
        string password;
        Encrypter.DssProEncryptionFormat encryptionFormat = Encrypter.DssProEncryptionFormat.Standard;
        PropertyBase.YesNo autoDownload;
        FormatConversionProperty formatConversion;
        #endregion フィールド

        #region コンストラクタ
        /// <summary>
        /// Fills the fields directly instead of going through the virtual setters, so overrides
        /// such as the name adjustment in DownloadFolderProperty do not run here. folder must not
        /// be null, because every line dereferences it.
        /// </summary>
        protected DictationFolderProperty( DictationTrayFolder folder )
        {
            this.folder = folder;

            this.enabled = PropertyBase.BoolToYesNo(folder.EnablesFolder);
            this.name = folder.AliasFolderName;
            this.path = folder.FolderPath;
            this.synchronizeFolderName = PropertyBase.BoolToYesNo(folder.EnablesFolderNameSynchronized);
            this.encryption = PropertyBase.BoolToYesNo(folder.EnablesEncryption);
            this.password = folder.EncryptionPassword;
            this.encryptionFormat = folder.EncryptionFormat;
            this.autoDownload = PropertyBase.BoolToYesNo(folder.EnablesAutoDownload);

            // Format conversion settings get their own nested object, which the PropertySort and
            // ReadOnly setters below keep in step with this one.
            this.formatConversion = new FormatConversionProperty();
            this.formatConversion.FormatConversionEnabled = PropertyBase.BoolToYesNo(folder.EnablesFormatConvert);

            this.formatConversion.TargetFormatValue = folder.TargetFormat;
            this.formatConversion.FormatAttributeValue = folder.TargetFormatAttribute;
            this.formatConversion.OriginalDeletion = PropertyBase.BoolToYesNo(folder.DeletesOriginalFileInFormatConversion);
        }
        #endregion コンストラクタ

        #region プロパティ：その他

        /// <summary>
        /// Hidden from the grid here, like most settings; derived classes make a setting visible by
        /// overriding it with Browsable(true).
        /// </summary>
        [ReadOnly(false)]
        [ResourceDisplayName(3201)]
        [Browsable(false)]
        [Editor(typeof(UITypeEditor), typeof(UITypeEditor))]
        [ResourceCategory(3301)]
        [DefaultValue(PropertyBase.YesNo.Yes)]
        public virtual PropertyBase.YesNo Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        [ResourceCategory(3301)]
        [ResourceDisplayName(3202)]
        [ResourceDescription(3401)]
        [ReadOnly(true)]
        [Browsable(true)]
        [Editor(typeof(UITypeEditor), typeof(UITypeEditor))]
        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Uses the same field as Name, so code can set the stored name as given, bypassing any
        /// adjustment a derived Name override applies.
        /// </summary>
        [Browsable(false)]
        public virtual string NameDirect
        {
            get { return name; }
            set { name = value; }
        }

        [ResourceCategory(3301)]
        [Browsable(false)]
        [Editor(typeof(UITypeEditor), typeof(UITypeEditor))]
        [ResourceDisplayName(3203)]
        [ResourceDescription(3403)]
        [DefaultValue(PropertyBase.YesNo.No)]
        [ReadOnly(false)]
        public virtual PropertyBase.YesNo SynchronizeFolderName
        {
            get { return synchronizeFolderName; }
            set { synchronizeFolderName = value; }
        }

        [Editor(typeof(UITypeEditor), typeof(UITypeEditor))]
        [ResourceCategory(3301)]
        [ResourceDisplayName(2005)]
        [ResourceDescription(3404)]
        [ReadOnly(false)]
        [Browsable(false)]
        public virtual string Path
        {
            get { return path; }
            set
            {
                // The current path is saved first so that OldPath and the folder dialog both see
                // the value from before this assignment.
                oldFolderPath = path;
                path = GetSelectFolderPath( value, oldFolderPath);
            }
        }

        [Browsable(false)]
        public virtual string PathDirect
        {
            get { return path; }
            set
            {
                // Same old-path bookkeeping as Path, but the value is stored as given, with no
                // command handling, dialog or directory creation.
                oldFolderPath = path;
                path = value;
            }
        }

        [Browsable(false)]
        public virtual string OldPath
        {
            get { return oldFolderPath; }
        }

        [Editor(typeof(UITypeEditor), typeof(UITypeEditor))]
        [Browsable(false)]
        [ResourceCategory(3301)]
        [ReadOnly(false)]
        [ResourceDisplayName(3204)]
        [ResourceDescription(3406)]
        [DefaultValue(PropertyBase.YesNo.No)]
        public virtual PropertyBase.YesNo Encryption
        {
            get { return encryption; }
            set { encryption = value; }
        }

        [TypeConverter(typeof(NoInputConverter))]
        [Browsable(false)]
        [Editor(typeof(UITypeEditor), typeof(UITypeEditor))]
        [PasswordPropertyText(true)]
        [ResourceCategory(3301)]
        [ResourceDescription(3408)]
        [ResourceDisplayName(3205)]
        public virtual string Password
        {
            get
            {
                // Always hands back the placeholder, whatever was set, so the real password can be
                // read only through TruthPassword.
                dummyPassword = DummyPassword;
                return dummyPassword;
            }
            set
            {
                // The real value goes into the password field, while dummyPassword only ever holds
                // the placeholder.
                this.TruthPassword = value;
                this.dummyPassword = DummyPassword;
            }
        }

        [Browsable(false)]
        public string TruthPassword
        {
            get { return password; }
            set { password = value; }
        }

        [Browsable(false)]
        public Encrypter.DssProEncryptionFormat EncryptionFormat
        {
            get { return encryptionFormat; }
            set { encryptionFormat = value; }
        }

        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(UITypeEditor), typeof(UITypeEditor))]
        [ResourceCategory(3302)]
        [ResourceDescription(3409)]
        [DefaultValue(PropertyBase.YesNo.No)]
        [ResourceDisplayName(3206)]
        public virtual PropertyBase.YesNo AutoDownload
        {
            get { return autoDownload; }
            set { autoDownload = value; }
        }

        [ResourceCategory(3302)]
        [ResourceDescription(3411)]
        [Editor(typeof(UITypeEditor), typeof(UITypeEditor))]
        [ReadOnly(false)]
        [Browsable(false)]
        [ResourceDisplayName(3207)]
        public virtual FormatConversionProperty FormatConversion
        {
            get { return formatConversion; }
            set { formatConversion = value; }
        }

        [Browsable(false)]
        public DictationTrayFolder Folder
        {
            get { return folder; }
            set { folder = value; }
        }

        [Browsable(false)]
        public override PropertySort PropertySort
        {
            get
            {
                return base.PropertySort;
            }
            set
            {
                base.PropertySort = value;
                // Forwarded to the nested format conversion object so that its view sorts the same
                // way; formatConversion must not be null at this point.
                this.formatConversion.PropertySort = value;
            }
        }

        [Browsable(false)]
        public override bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                base.ReadOnly = value;
                // Forwarded so the nested format conversion settings lock and unlock together with
                // this object.
                this.formatConversion.ReadOnly = value;
            }
        }
        #endregion プロパティ：その他

        #region メソッド：その他
        /// <summary>
        /// 選択したフォルダを、フルパスで表したものを取得
        /// </summary>
        /// <remarks>
        /// コマンドが入っていた場合は、それに応じて取得方法を変えます
        /// </remarks>
        /// <param name="commandOrPath">パス、または指示するコマンド</param>
        /// <returns>フルパス</returns>
        private string GetSelectFolderPath( string commandOrPath, string oldPath )
        {
            // Both commands are matched against localized glossary text, so the value passed in
            // must equal one of these strings exactly to be treated as a command.
            String browseFolderCommand = Glossary.GetString(3103);
            String defaultFolderCommand = Glossary.GetString(3102);
            string path = string.Empty;

            // フォルダブラウザを開く
            if ( commandOrPath == browseFolderCommand )
            {
                FolderBrowserDialog dialog = new FolderBrowserDialog();
                // The dialog opens at the previous path. Any result other than OK keeps that path:
                // with C:\A stored and Cancel pressed, path stays C:\A and OldPath is also C:\A.
                dialog.SelectedPath = oldPath;
                if ( dialog.ShowDialog() == DialogResult.OK )
                {
                    path = dialog.SelectedPath;
                }
                else
                {
                    path = this.oldFolderPath;
                }
            }
            // 初期状態に戻す
            else if ( commandOrPath == defaultFolderCommand )
            {
                path = DictationFolder.GetDefaultFolderPath(this.folder.Type);
                // When the folder type has no default path, the command text itself is returned
                // and becomes the stored path.
                if ( string.IsNullOrEmpty(path) )
                {
                    path = commandOrPath;
                }
                else
                {
                    // A missing default folder is created here; any exception from Create
                    // propagates out of the Path setter.
                    DirectoryInfo di = new DirectoryInfo(path);

                    if ( !di.Exists )
                    {
                        di.Create();
                    }
                }
            }
            else
            {
                // Any other text is taken as a path without further checks.
                path = commandOrPath;
            }

            return path;
        }
        #endregion メソッド：その他
    }
}
