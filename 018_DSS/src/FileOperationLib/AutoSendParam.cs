/*
 * Holds one auto-send setting: a FolderReference and the list of file names currently set for
 * automatic sending in it. The parameterless constructor leaves Folder null and starts an empty
 * list. The two-argument constructor stores the list reference it is given rather than a copy, so
 * later changes by the caller show through FileList.
 */
using System.Collections.Generic;
using DSS.FolderLib;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// 自動送信設定情報を保持
    /// </summary>
    internal class AutoSendParam
    {
        #region 内部クラス用フィールド
        private FolderReference folder;
        private List<string> fileList;
        #endregion

        #region 内部クラス用コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AutoSendParam()
        {
            this.Folder = null;
            this.FileList = new List<string>();
        }

        public AutoSendParam(FolderReference folder, List<string> fileList)
        {
            this.Folder = folder;
            this.FileList = fileList;
        }

        internal FolderReference Folder
        {
            get { return folder; }
            set { folder = value; }
        }

        /// <summary>
        /// 自動送信設定中のファイルを保持
        /// </summary>
        internal List<string> FileList
        {
            get { return fileList; }
            set { fileList = value; }
        }
        #endregion
    }
}
