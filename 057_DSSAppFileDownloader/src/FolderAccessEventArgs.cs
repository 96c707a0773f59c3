/*
 * Event data pairing a folder path with whether that folder is reachable. Both values are fixed at
 * construction, and only code in the same assembly can build it because the constructor is
 * internal.
 */
using System;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// フォルダ接続の状態を保持するクラス
    /// </summary>
    public class FolderAccessEventArgs : EventArgs
    {
        private string folderPath = string.Empty;    //接続状態を保持しておくフォルダのパス
        private bool isOnline;                       //フォルダの接続状況

        /// <summary>
        /// 接続状態を保持しておくフォルダのパス
        /// </summary>
        public string FolderPath
        {
            get { return this.folderPath; }
        }

        /// <summary>
        /// フォルダの接続状況
        /// </summary>
        public bool IsOnline
        {
            get { return this.isOnline; }
        }
        
        internal FolderAccessEventArgs(string folderPath, bool online)
        {
            // A null path is stored as an empty string, so FolderPath never returns null.
            this.folderPath = folderPath ?? string.Empty;
            this.isOnline = online;
        }
    }
}
