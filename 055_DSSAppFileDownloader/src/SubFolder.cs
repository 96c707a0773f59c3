/*
 * Represents one subfolder of the dictation tray and keeps its directory on disk in step. The
 * constructor copies the folder ID, path, parent ID, alias name, enable flags and encryption
 * settings from a FolderInfoXml, then passes it to SetFormatConversionInfo. The physical-folder
 * methods work on FolderPath: they create it when absent, move it, or delete it only when no
 * dictation file is found anywhere beneath it.
 */
using System.Collections.Generic;
using System.IO;

using DictationFile;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// サブフォルダクラス
    /// </summary>
    public class SubFolder : DictationTrayFolder
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="folderInfo">フォルダ情報</param>
        public SubFolder( FolderInfoXml folderInfo )
            : base( FolderType.SubFolder )
        {
            // Stored first because every getter below reads from this same object.
            this.FolderInfo = folderInfo;
            this.FolderID = this.FolderInfo.GetFolderID();
            this.FolderPath = this.FolderInfo.GetFolderPathWithReplace();
            this.ParentFolderID = this.FolderInfo.GetParentFolderID();
            this.AliasFolderName = this.FolderInfo.GetAliasFolderName();
            this.EnablesFolderNameSynchronized = this.FolderInfo.EnablesFolderNameSynchronized();
            this.EnablesFolder = this.FolderInfo.EnablesFolder();
            this.EnablesEncryption = this.FolderInfo.EnablesEncryption();
            this.EncryptionPassword = this.FolderInfo.GetEncryptionPassword();
            this.EncryptionFormat = this.FolderInfo.GetEncryptionFormat();
            // Called after the other properties are set, with the same FolderInfoXml.
            SetFormatConversionInfo( this.FolderInfo );
        }

        /// <summary>
        /// フォルダ名同期 各フォルダへセットする
        /// </summary>
        /// <param name="enables">フォルダ名同期</param>
        public override void SetSynchronizeFolderName(bool enables)
        {
        }

        /// <summary>
        /// 自動ダウンロード 各フォルダへセットする
        /// </summary>
        /// <param name="enables">自動ダウンロード</param>
        public override void SetAutoDownlaodEnabled(bool enables)
        {
        }

        /// <summary>
        /// 物理フォルダを新規作成する
        /// </summary>
        public void CreatePhysicalFolder()
        {
            DirectoryInfo info = new DirectoryInfo( this.FolderPath );
            if ( info.Exists )
                return;            
            // DirectoryInfo.Create also creates any missing parent directories.
            info.Create();
        }

        /// <summary>
        /// 物理フォルダを移動する
        /// </summary>
        /// <param name="destinationFolderPath">移動先フォルダパス</param>
        public void MovePhysicalFolder(string destinationFolderPath)
        {
            DirectoryInfo info = new DirectoryInfo(this.FolderPath);
            if (! info.Exists)
                return;
            // A missing source folder is skipped silently, and the move does not change
            // FolderPath.
            info.MoveTo(destinationFolderPath);
        }

        /// <summary>
        /// 物理フォルダを削除する
        /// </summary>
        /// <returns>削除判断</returns>
        public bool DeletePhysicalFolder()
        {
            DirectoryInfo info = new DirectoryInfo(this.FolderPath);
            if (!info.Exists)
                return false;
            // A true result means the folder was kept because it holds dictation files at some
            // depth; false means it was absent or has now been deleted with all its contents.
            if (ExistsDictationFile(info))
                return true;
            info.Delete(true);
            return false;
        }

        /// <summary>
        /// サブフォルダ内に音声ファイルが存在するか判断する
        /// </summary>
        /// <returns>判断</returns>
        public bool ExistsDictationFile()
        {
            DirectoryInfo info = new DirectoryInfo(this.FolderPath);
            if (!info.Exists)
                return false;
            return ExistsDictationFile(info);
        }

        /// <summary>
        /// フォルダ内で音声ファイルが存在するか判断する
        /// </summary>
        /// <param name="folder">フォルダ情報</param>
        /// <returns>判断</returns>
        private bool ExistsDictationFile( DirectoryInfo folder )
        {
            // Searches depth first: this folder's list from GetDictationFilePathList is checked,
            // then each subdirectory in turn, stopping at the first non-empty list.
            List<string> filePathList = GetDictationFilePathList( folder.FullName );
            if ( filePathList.Count > 0 )
            {
                return true;
            }
            else
            {
                DirectoryInfo[] folderList = folder.GetDirectories();
                foreach ( DirectoryInfo subfolder in folderList )
                {
                    bool exists = ExistsDictationFile(subfolder);
                    if ( exists )
                        return true;
                }
            }
            return false;
        }
    }
}
