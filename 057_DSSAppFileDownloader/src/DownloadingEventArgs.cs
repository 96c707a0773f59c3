/*
 * Event data holding one flag, set once in the constructor, that says whether a download is
 * running. FileDownloaderMain raises it with true when the tray animation starts and with false
 * when it ends.
 */
using System;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// ダウンロード処理中かどうか
    /// </summary>
    public class DownloadingEventArgs : EventArgs
    {
        private bool isDownloading;     //ダウンロード処理中かどうかを示すフラグ

        /// <summary>
        /// ダウンロード処理中かどうか
        /// </summary>
        public bool IsDownloading
        {
            get { return this.isDownloading; }
        }

        /// <summary>
        /// ダウンロード処理中かどうかを受け取る
        /// </summary>
        /// <param name="isDownloading">ダウンロード処理中かどうか</param>
        public DownloadingEventArgs(bool isDownloading)
        {
            this.isDownloading = isDownloading;
        }
    }
}
