/*
 * Defines the status values and callback signatures used for downloads. A status change carries
 * the new status, a fail count and an end flag, an error carries the exception, and progress
 * reports current and total sizes as long values so that large files fit.
 */
using System;
using System.Net.Cache;
using System.Security.Cryptography;
using SOLLATRA.UpdateManagerLibrary;

namespace DSS.UpdateManagerLibrary
{
    /// <summary>
    /// Downlaoded has the same value as Finished, so the two compare equal and ToString may print
    /// either name.
    /// </summary>
    public enum DownloaderStatus
    {
        /// <summary>
        /// 待機中
        /// </summary>
        Idle,
        /// <summary>
        /// ダウンロード中
        /// </summary>
        Downloading,
        /// <summary>
        /// ダウンロード完了
        /// </summary>
        Finished,
        /// <summary>
        /// ダウンロードキャンセル
        /// </summary>
        Canceled,
        /// <summary>
        /// ダウンロード失敗
        /// </summary>
        Failed,
        /// <summary>
        /// ハッシュが一致しなかった
        /// </summary>
        HashError,

        // The name UpdateManager (010) reads Finished by.
        Downlaoded = Finished,
    }

    public delegate void DownloaderStatusChangedEventHandler(Downloader sender, DownloaderStatus status, int failCount, bool end);
    public delegate void DownloaderErrorEventHandler(Downloader sender, int failCount, Exception ex);
    public delegate void DownloaderInProgressEventHandler(Downloader sender, long curSize, long totalSize);
}
