/*
 * Manages a working folder by path. Initialize makes sure the folder exists and is empty, creating
 * it when absent and emptying it when present; Crean empties an existing folder but keeps the
 * folder itself.
 */
using System.IO;
using DSS.DeviceOperation;
using DSSLogger;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// 一時フォルダ
    /// </summary>
    public class TempFolder
    {
        #region field
        private string folderPath;
        #endregion // field

        #region accessor
        /// <summary>
        /// フォルダパスアクセサ
        /// </summary>
        public string FolderPath
        {
            get { return folderPath; }
        }
        #endregion // accessor


        #region constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TempFolder(string folderPath)
        {
            this.folderPath = folderPath;
        }
        #endregion // constructor

        #region method
        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            DirectoryInfo tempFolder = new DirectoryInfo(folderPath);

            // An existing folder is emptied rather than deleted and recreated, so the folder
            // itself persists.
            if (tempFolder.Exists)
            {
                Crean();
                return;
            }

            tempFolder.Create();
        }

        /// <summary>
        /// 中身を空にする
        /// </summary>
        public void Crean()
        {
            DirectoryInfo tempFolder = new DirectoryInfo(folderPath);

            // A missing folder is a no-op, not an error.
            if (!tempFolder.Exists)
            {
                return;
            }

            DeleteAllFiles(tempFolder);
        }

        /// <summary>
        /// ディレクトリ以下のファイルをすべて削除する
        /// </summary>
        private void DeleteAllFiles(DirectoryInfo folder)
        {
            // Files are removed first, and each subfolder is emptied by recursion before its
            // Delete, because DirectoryInfo.Delete() without recursion fails on a non-empty
            // folder. Any exception stops the walk and propagates, leaving the remaining entries
            // in place.
            FileInfo[] deleteFiles = folder.GetFiles();
            foreach (FileInfo deleteFile in deleteFiles)
            {
                deleteFile.Delete();
            }

            DirectoryInfo[] deleteFolders = folder.GetDirectories();
            foreach (DirectoryInfo deleteFolder in deleteFolders)
            {
                DeleteAllFiles(deleteFolder);
                // Only subfolders are removed; the folder passed in by Crean stays.
                deleteFolder.Delete();
            }
        }

        #endregion // method
    }
}
