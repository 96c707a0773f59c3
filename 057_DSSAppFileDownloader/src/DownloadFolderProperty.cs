/*
 * Exposes a DownloadFolder in a property grid in the same way as the custom-folder wrapper, and
 * also makes AutoDownload visible. Name, SynchronizeFolderName, Path and AutoDownload all store
 * into the inherited members; only Name and Path change the value on the way.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// 著者別フォルダのプロパティ
    /// </summary>
    public class DownloadFolderProperty : DictationFolderProperty
    {
        #region プロパティ(ソース)

        [ReadOnly(false)]
        public override string Name
        {
            get { return base.Name; }
            set
            {
                // A null stored name marks the first assignment, which is kept verbatim. Any later
                // value is replaced by what GetAdjustedFolderName returns for the new value, the
                // old name and the folder type.
                if (base.Name == null)
                {
                    base.Name = (string)value;
                }
                else
                {
                    base.Name =
                        FolderNameAndPathChecker.GetAdjustedFolderName(value.ToString(), base.Name, null, this.Folder.Type);
                }
            }
        }

        [Browsable(true)]
        public override YesNo SynchronizeFolderName
        {
            get { return base.SynchronizeFolderName; }
            set { base.SynchronizeFolderName = value; }
        }

        [Browsable(true)]
        public override string Path
        {
            get { return base.Path; }
            set { base.Path = FolderNameAndPathChecker.RemoveContinuedSlashOrBackSlash((string)value); }
        }

        [Browsable(true)]
        public override YesNo AutoDownload
        {
            get { return base.AutoDownload; }
            set { base.AutoDownload = value; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ。
        /// DownloadFolderのインスタンスとプロパティの関連付けを行います。
        /// </summary>
        /// <param name="folder">フォルダ</param>
        public DownloadFolderProperty(DownloadFolder folder) : base(folder) { }
    }
}
