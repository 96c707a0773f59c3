/*
 * Exposes a download folder's settings in the property grid. It marks name synchronization, path,
 * encryption, password, auto download and format conversion as browsable, and makes the name and
 * password editable. Name and path input is passed through FolderNameAndPathChecker before it
 * reaches the base class. All storage and command handling stay in DictationFolderProperty.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;


namespace DSS.App.FileDownloader
{
    [TypeConverter(typeof(FolderPropertySortableCustomTypeConverter))]
    public class DownloadFolderProperty : DictationFolderProperty
    {
        #region プロパティ：その他

        [ReadOnly(false)]
        public override string Name
        {
            get { return base.Name; }
            set
            {
                // The base constructor fills the name field directly, so null here means the
                // folder had no alias name, and the value is then stored unchecked. Otherwise the
                // new name is adjusted against the current name and the folder type.
                if (base.Name == null)
                {
                    base.Name = value;
                }
                else
                {                    
                    base.Name = FolderNameAndPathChecker.GetAdjustedFolderName(value.ToString(), base.Name, null, this.Folder.Type);
                }
            }
        }

        /// <summary>
        /// フォルダ名の同期
        /// </summary>
        [Browsable(true)]
        public override PropertyBase.YesNo SynchronizeFolderName
        {
            get { return base.SynchronizeFolderName; }
            set
            {
                base.SynchronizeFolderName = value;
            }
        }

        [TypeConverter(typeof(PathSettingConverter))]
        [Browsable(true)]
        public override string Path
        {
            get { return base.Path; }
            set
            {
                // The value goes through RemoveContinuedSlashOrBackSlash first. The result then
                // passes through the base setter, which records OldPath and handles the browse and
                // default commands.
                base.Path = FolderNameAndPathChecker.RemoveContinuedSlashOrBackSlash(value);
            }
        }

        /// <summary>
        /// 暗号化
        /// </summary>
        [Browsable(true)]
        public override PropertyBase.YesNo Encryption
        {
            get { return base.Encryption; }
            set { base.Encryption = value; }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        public override string Password
        {
            get { return base.Password; }
            set { base.Password = value; }
        }

        [Browsable(true)]
        public override PropertyBase.YesNo AutoDownload
        {
            get { return base.AutoDownload; }
            set { base.AutoDownload = value; }
        }

        [Browsable(true)]
        public override FormatConversionProperty FormatConversion
        {
            get { return base.FormatConversion; }
            set { base.FormatConversion = value; }
        }
        #endregion プロパティ：その他

        #region コンストラクタ
        /// <summary>
        /// Only a DownloadFolder is accepted, and it is passed on to the base class as the source
        /// folder.
        /// </summary>
        public DownloadFolderProperty( DownloadFolder folder ) : base( folder ) {}
        #endregion コンストラクタ
    }
}
