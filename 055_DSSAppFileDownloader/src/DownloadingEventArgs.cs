/*
 * Carries the new value of the downloading flag to event handlers; the value is fixed by the
 * constructor and exposed read-only.
 */
using System;

namespace DSS.App.FileDownloader
{
    // ダウンロード中フラグの変更で発生する独自イベントの引数クラス
    public class DownloadingEventArgs : EventArgs
    {
        private bool isDownloading;

        public bool IsDownloading
        {
            get { return this.isDownloading; }
        }

        public DownloadingEventArgs( bool isDownloading )
        {
            this.isDownloading = isDownloading;
        }
    }
}
