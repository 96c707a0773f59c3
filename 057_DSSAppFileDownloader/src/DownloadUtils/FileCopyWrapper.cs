/*
 * Copies one file through FileCopyExWrapper and turns each of its progress callbacks into
 * FileCopyEventArgs for UpdateProgressEvent subscribers. FileCopy stores the paths and owner
 * object in fields that the callback reads, so a second FileCopy on the same instance overwrites
 * what the callback reports. A copy can be stopped by CancelRequest or by a subscriber setting
 * IsCanceled, and the wrapper's final status is mapped to a DownloadResult.
 */
using System;
using DSS.UtilityLib;

namespace DSS.App.FileDownloader.DownloadUtils
{
    public class FileCopyWrapper
    {
        private string _srcFilePath = string.Empty;
        private string _dstFilePath = string.Empty;

        private bool _isCancel = false;

        private object _ownerObject = null;

        public void CancelRequest()
        {
            // _isCancel is never cleared. After this call, any later copy on the same instance is
            // answered with PROGRESS_CANCEL at its first progress callback.
            _isCancel = true;
        }

        public event EventHandler<FileCopyEventArgs> UpdateProgressEvent;

        private void CopyProgressEventHandler(object s, FileCopyExWrapper.CopyProgressEventArgs e)
        {
            // Checked before the subscriber test, so cancellation works even when no
            // UpdateProgressEvent handler is attached.
            if (_isCancel)
            {
                e.CopyProgressResult = FileCopyExWrapper.CopyProgressResult.PROGRESS_CANCEL;
                return;
            }

            if (UpdateProgressEvent != null)
            {
                // Multiply before dividing so the integer result stays in 0..100; a zero
                // TotalFileSize counts as fully transferred.
                int progressRate = e.TotalFileSize == 0 ? 100 : (int)(e.TotalBytesTransferred * 100L / e.TotalFileSize); // 転送割合[0-100]
                // Integer division truncates. Example: 5,000,000 total and 1,000,000 transferred
                // give a rate of 20 and 4,000,000 / 1024 = 3906 KB left.
                long remainingSize = Math.Abs(e.TotalFileSize - e.TotalBytesTransferred) / 1024; // 残サイズ[KB]
                FileCopyEventArgs args = new FileCopyEventArgs(_ownerObject, _srcFilePath, _dstFilePath, progressRate, remainingSize);
                UpdateProgressEvent(this, args);

                if (args.IsCanceled)
                {
                    e.CopyProgressResult = FileCopyExWrapper.CopyProgressResult.PROGRESS_CANCEL;
                }
            }
        }

        public DownloadResult FileCopy(object ownerObj, string srcFilePath, string dstFilePath)
        {
            _srcFilePath = srcFilePath;
            _dstFilePath = dstFilePath;
            _ownerObject = ownerObj;
            FileCopyExWrapper copyFile = new FileCopyExWrapper();
            copyFile.ProgressChanged += CopyProgressEventHandler;

            FileCopyExWrapper.ResultStatus resultStatus = copyFile.CopyStart(srcFilePath, dstFilePath, false);

            return ConvertResult(resultStatus);
        }

        /// <summary>
        /// Any status other than Completed or Stoped counts as a copy error.
        /// </summary>
        private DownloadResult ConvertResult(FileCopyExWrapper.ResultStatus status)
        {
            DownloadResult retVal = DownloadResult.Success;

            switch (status)
            {
                case FileCopyExWrapper.ResultStatus.Completed:
                    retVal = DownloadResult.Success;
                    break;
                case FileCopyExWrapper.ResultStatus.Stoped:
                    retVal = DownloadResult.DownloadCanceled;
                    break;
                default:
                    retVal = DownloadResult.ErrorFileCopy;
                    break;
            }

            return retVal;
        }
    }
}
