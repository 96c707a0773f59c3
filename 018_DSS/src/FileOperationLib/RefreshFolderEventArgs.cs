using System;

using DSS.FolderLib;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// 表示更新要求通知イベント引数クラス
    /// </summary>
    public class RefreshFolderEventArgs : EventArgs
    {
        /// <summary>
        /// 表示更新種別
        /// </summary>
        public enum RefreshType
        {
            /// <summary>
            /// Manual is the first member and so the default value of the type field when nothing
            /// is assigned.
            /// </summary>
            Manual,
            Auto,
        }

        /// <summary>
        /// 表示更新種別
        /// </summary>
        internal RefreshType type;

        /// <summary>
        /// フォルダ情報
        /// </summary>
        internal FolderReference folderRef;

        /// <summary>
        /// 表問題更新内容(表示名)
        /// </summary>
        internal String displayName = String.Empty;

        /// <summary>
        /// 更新終了
        /// </summary>
        internal bool endRefresh;

        /// <summary>
        /// 表示更新種別を取得する
        /// </summary>
        public RefreshType Type { get { return this.type; } }

        /// <summary>
        /// フォルダ情報を取得する
        /// </summary>
        public FolderReference Folder { get { return this.folderRef; } }

        /// <summary>
        /// 表問題更新内容(表示名)を取得する
        /// </summary>
        public String DisplayName { get { return this.displayName; } }

        /// <summary>
        /// 更新終了を取得する
        /// </summary>
        public bool End { get { return this.endRefresh; } }
    }
}
