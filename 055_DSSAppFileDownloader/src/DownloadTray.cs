/*
 * Represents the download tray folder, loading its ID, parent ID, alias name, path, enable flags
 * and format-conversion settings from the given folder XML at construction.
 */
namespace DSS.App.FileDownloader
{
    public class DownloadTray : DictationTrayFolder
    {
        public DownloadTray(FolderInfoXml folderInfo)
            : base(DictationFolder.FolderType.DownloadTray)
        {
            this.FolderInfo = folderInfo;

            this.FolderID = this.FolderInfo.GetFolderID();
            this.ParentFolderID = this.FolderInfo.GetParentFolderID();
            this.AliasFolderName = this.FolderInfo.GetAliasFolderName();
            this.FolderPath = this.FolderInfo.GetFolderPathWithReplace();
            this.EnablesFolderNameSynchronized = this.FolderInfo.EnablesFolderNameSynchronized();
            this.EnablesFolder = this.FolderInfo.EnablesFolder();
            this.EnablesAutoDownload = this.FolderInfo.EnablesAutoDownload();
            this.SetFormatConversionInfo(this.FolderInfo);
        }

        /// <summary>
        /// Always reports a local folder, whatever path was read from the XML.
        /// </summary>
        public override bool IsOnNetwork()
        {
            return false;
        }
    }
}
