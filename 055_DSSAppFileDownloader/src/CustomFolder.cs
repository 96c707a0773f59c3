
/*
 * Builds a user-chosen PC folder entry for downloads. It passes the CustomFolder type to the
 * DictationTrayFolder base, then copies path, IDs, alias name, enable flags, encryption settings
 * and format conversion from the given FolderInfoXml into the inherited properties.
 */
namespace DSS.App.FileDownloader
{
    /// <summary>
    /// このクラスはパソコン上に置かれているフォルダです。
    /// ユーザーがユーザー定義フォルダから選択したフォルダの情報を持っています。
    /// </summary>
    public class CustomFolder : DictationTrayFolder
    {
        /// <summary>
        /// このクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="folderInfo">保存先フォルダ情報</param>
        public CustomFolder(FolderInfoXml folderInfo) : base(DictationFolder.FolderType.CustomFolder)
        {
            // FolderInfo must be assigned first, because each following line reads through it
            // rather than through the parameter.
            FolderInfo = folderInfo;
            FolderPath = FolderInfo.GetFolderPathWithReplace();
            FolderID = FolderInfo.GetFolderID();
            ParentFolderID = FolderInfo.GetParentFolderID();
            AliasFolderName = FolderInfo.GetAliasFolderName();
            EnablesFolderNameSynchronized = FolderInfo.EnablesFolderNameSynchronized();
            EnablesFolder = FolderInfo.EnablesFolder();
            EnablesEncryption = FolderInfo.EnablesEncryption();
            EncryptionPassword = FolderInfo.GetEncryptionPassword();
            EncryptionFormat = FolderInfo.GetEncryptionFormat();
            SetFormatConversionInfo(FolderInfo);
        }
    }
}
