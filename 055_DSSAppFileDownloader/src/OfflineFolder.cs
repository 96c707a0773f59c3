/*
 * Represents an off-line folder on the PC. The folder type goes to the DictationTrayFolder base,
 * the path to the inherited FolderPath, and an optional regular folder is kept for RegularFolder.
 */
using System.Windows.Forms;
using DSS.DictationManagement;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// このクラスはパソコン上に置かれているオフラインフォルダです。
    /// </summary>
    public class OfflineFolder : DictationTrayFolder
    {
        /// <summary>
        /// 常駐フォルダ情報を取得します。
        /// </summary>
        private DictationTrayFolder regularFolder;

        /// <summary>
        /// このプロパティは常駐フォルダを取得します。
        /// </summary>
        public DictationTrayFolder RegularFolder
        {
            get
            {
                return this.regularFolder;
            }
        }

        /// <summary>
        /// このクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="type">フォルダタイプ</param>
        /// <param name="folderPath">フォルダパス</param>
        /// <param name="regularFolder">常駐フォルダ情報</param>
        public OfflineFolder(DictationFolder.FolderType type, string folderPath, DictationTrayFolder regularFolder = null) : base(type)
        {
            FolderPath = folderPath;
            // Null when no regular folder is passed; RegularFolder then returns null, and nothing
            // here sets it later.
            this.regularFolder = regularFolder;
        }
    }
}
