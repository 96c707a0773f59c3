/*
 * Shows a DownloadTray in a property grid, overriding Enabled, Name, SynchronizeFolderName, Path
 * and AutoDownload to attach category and description attribute IDs and browsability. Values are
 * forwarded to the inherited members; Path is first passed through
 * RemoveContinuedSlashOrBackSlash.
 */
using System.ComponentModel;
using System.Drawing.Design;


namespace DSS.App.FileDownloader
{
    /// <summary>
    /// プロパティグリッドに表示するDowanloadTrayのプロパティ
    /// </summary>
    public class DownloadTrayProperty : DictationFolderProperty
    {
        #region プロパティ(ソース)
        [ResourceCategory(1027)]
        public override YesNo Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        [ResourceCategory(1027)]
        [ResourceDescription(1030)]
        public override string Name
        {
            get { return base.Name; }
            // Unlike the folder wrappers, the tray name is stored as given, with no call to
            // GetAdjustedFolderName even after a name already exists.
            set { base.Name = (string)value; }
        }

        [Browsable(true)]
        public override YesNo SynchronizeFolderName
        {
            get { return base.SynchronizeFolderName; }
            set { base.SynchronizeFolderName = value; }
        }

        [ResourceCategory(1027)]
        [ResourceDescription(1033)]
        [Browsable(true)]
        public override string Path
        {
            get { return base.Path; }
            set { base.Path = FolderNameAndPathChecker.RemoveContinuedSlashOrBackSlash((string)value); }
        }
        /// <summary>
        /// AutoDownload uses category ID 1028, unlike Enabled, Name and Path, which share 1027.
        /// </summary>
        [ResourceCategory(1028)]
        [ResourceDescription(1035)]
        [Browsable(true)]
        public override YesNo AutoDownload
        {
            get { return base.AutoDownload; }
            set { base.AutoDownload = value; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ。
        /// DowanloadTrayのインスタンスとプロパティの関連付けを行います。
        /// </summary>
        /// <param name="folder">フォルダ</param>
        public DownloadTrayProperty(DownloadTray folder) : base(folder) { }

    }
}
