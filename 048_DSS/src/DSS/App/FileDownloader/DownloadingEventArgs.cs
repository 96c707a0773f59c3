namespace DSS.App.FileDownloader
{
    /// <summary>
    /// ダウンロード中かどうか通知する時に使用する引数クラス
    /// </summary>
    public class DownloadingEventArgs : System.EventArgs
    {
        #region Fields

        /// <summary>
        /// ダウンロード中フラグ
        /// </summary>
        private bool isDownloading;

        #endregion

        #region Properties

        /// <summary>
        /// ダウンロード中かどうかを取得する。
        /// </summary>
        public bool IsDownloading
        {
            get { return this.isDownloading; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// <see cref="DownloadingEventArgs"/> クラスの新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="isDownloading"> ダウンロード中かどうか </param>
        public DownloadingEventArgs(bool isDownloading)
        {
            // The state is set only here and has no setter, so every handler of one notification
            // sees the same value.
            this.isDownloading = isDownloading;
        }

        #endregion
    }
}
