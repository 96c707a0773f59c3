/*
 * Copies and moves single files, using a chunked stream loop for local paths that reports progress
 * through a callback, and handing device paths to ClientDeviceFile. Every entry point runs the
 * same checks first: a null path, a missing source, a source equal to the destination ignoring
 * case (success with nothing done), and a destination longer than MAX_PATH characters. The local
 * paths return ResultCode values instead of throwing for I/O failures. They delete a destination
 * they created when the copy does not finish, and they flush the destination drive through
 * FileOperationUtilities.DeviceFlush before returning. Move reuses Copy when the drives differ,
 * and Copy_Retry wraps the same kind of loop with repeated attempts to open both files.
 */
using DSS.CFAWrapperLib;
using DSS.FileOperationLib.Log;
using System;
using System.IO;
using System.Security.AccessControl;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// Holds no instance state: every member is static and shares only the block size, the path
    /// length limit and the class name passed to Logging. A CopyCallback returns true to ask the
    /// copy loop to stop, and the loops turn that into ResultCode.FileOpsCanceled.
    /// </summary>
    internal class FileCopyWithProgress
    {
        //==========================================================================================
        // 定数定義
        //==========================================================================================
        //--------------------------------------
        // 内部クラス定義
        //--------------------------------------
        /// <summary>
        /// 進捗処理のコールバック
        /// </summary>
        /// <param name="copySize">コピー済みサイズ</param>
        /// <param name="totalSize">総サイズ</param>
        internal delegate bool CopyCallback(long copySize, long totalSize);
        //--------------------------------------
        // フィールド変数宣言
        //--------------------------------------
        private static readonly string className = "FileCopyWithProgress";
        // [ファイルを開く] パス最大長
        private const uint MAX_PATH = 259;
        // ブロックサイズ
        private const int CopyBlockSize = 131072; // 1024 * 128
        #region ファイル操作関連API
        //==========================================================================================
        /// <summary>
        /// ファイルコピー (進捗付)
        /// </summary>
        /// <param name="dest">コピー先ファイルパス</param>
        /// <param name="source">コピー元ファイルパス</param>
        /// <param name="callback">進捗処理のコールバック関数</param>
        /// <returns>処理結果</returns>
        ///------------------------------------------------------------------------------------------
        internal static ResultCode Copy(
            string dest,
            string source,
            CopyCallback callback)
        {
            #region パラメータチェック
            // Null for either path is rejected before any file system access, because the checks
            // that follow dereference both strings.
            if (dest == null || source == null)
            {
                var ret = ResultCode.FileOpsErrorInvalidParam;
                Logging.Error(className, "Copy", ret.ToString());
                return ret;
            }

            // Only the source is checked for existence here. A missing destination folder shows up
            // later as an exception when the write stream is created, which the catch below
            // reports as FileOpsErrorException.
            if (!File.Exists(source))
            {
                var ret = ResultCode.FileOpsErrorReadFileNotExists;
                Logging.Error(className, "Copy", ret.ToString());
                return ret;
            }

            // Paths are compared as literal strings after upper-casing, so "C:\Data\a.txt" and
            // "c:\data\A.TXT" count as the same file and return success without opening either.
            if (source.ToUpper() == dest.ToUpper())
            {
                return ResultCode.FileOpsOk;
            }

            // Only the destination length is limited. A 260-character path returns
            // FileOpsErrorToolongFilepath without logging, while 259 characters pass.
            if (dest.Length > MAX_PATH)
            {
                return ResultCode.FileOpsErrorToolongFilepath;
            }

            #endregion

            // The streams are declared outside the try so the finally block and the cleanup after
            // it can tell which ones were opened. A writeStream that is still null means the
            // destination was never created by this call.
            FileStream readStream = null;
            FileStream writeStream = null;
            // bSuccessEnd becomes true only when a short read marks the end of the source, and it
            // decides below whether the destination is kept or deleted.
            bool bSuccessEnd = false;
            bool bCancel = false;
            // Stays FileOpsErrorUnknown until the loop ends. It is then replaced by the cancel or
            // exception code, or by FileOpsOk after the destination existence check.
            var returnedValue = ResultCode.FileOpsErrorUnknown;

            try
            {
                // FileShare.ReadWrite lets other handles keep reading and writing the source while
                // it is being copied.
                readStream = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                if (readStream == null)
                {
                    return ResultCode.FileOpsErrorInitializeSource;
                }

                // FileMode.Create truncates an existing destination, and FileShare.None blocks
                // other opens of it until the stream is closed in finally.
                writeStream = new FileStream(dest, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
                if (writeStream == null)
                {
                    readStream.Close();
                    readStream.Dispose();
                    return ResultCode.FileOpsErrorInitializeSource;
                }

                // One 128 KiB buffer is reused for every block.
                byte[] buff = new byte[FileCopyWithProgress.CopyBlockSize];

                long total = 0;
                // max is the source length, read once when the stream opens, and is passed to the
                // callback as the total.
                long max = readStream.Length;

                // For a 300,000-byte source the reads return 131072, 131072 and 37856. The
                // callback sees totals 131072 and 262144, and the final short block ends the loop
                // without a callback, so the caller never receives a total equal to max. For
                // 262,144 bytes the third read returns 0, writes nothing and ends the loop the
                // same way. An empty source ends on the first read.
                while (bSuccessEnd == false && bCancel == false)
                {
                    int readCnt = readStream.Read(buff, 0, FileCopyWithProgress.CopyBlockSize);

                    // The block is written before the end test, so the last short block, even a
                    // zero-length one, still reaches the destination.
                    writeStream.Write(buff, 0, readCnt);
                    total += readCnt;

                    if (readCnt < FileCopyWithProgress.CopyBlockSize)
                    {
                        bSuccessEnd = true;
                        break;
                    }
                    else
                    {
                        // Progress is reported only after a full block. A null callback means the
                        // copy runs with no progress reports and cannot be canceled.
                        if (callback != null)
                        {
                            // A true return ends the loop after this iteration and leaves
                            // bSuccessEnd false, so the partial destination is deleted below.
                            bCancel = callback.Invoke(total, max);
                            if (bCancel == true)
                            {
                                returnedValue = ResultCode.FileOpsCanceled;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Covers failures to open either stream as well as read and write errors, logging
                // the exception with each. bSuccessEnd is still false whenever this runs, because
                // it is set only right before the break.
                Logging.Error(className, "Copy", string.Empty, e);
                returnedValue = ResultCode.FileOpsErrorException;
            }
            finally
            {
                if (writeStream != null)
                {
                    writeStream.Close();
                    writeStream.Dispose();
                }
                if (readStream != null)
                {
                    readStream.Close();
                    readStream.Dispose();
                }
            }

            // Both streams are closed in the finally block before this point, so the delete or
            // existence check sees a closed file. Any exception after the destination is opened,
            // or a cancel, leaves bSuccessEnd false and removes the partial copy. A failure of
            // this delete is logged and does not replace the result.
            if (bSuccessEnd == false)
            {
                // A non-null writeStream shows that this call created or truncated the
                // destination. If the destination could not be opened, any file already there is
                // left alone.
                if (writeStream != null)
                {
                    try
                    {
                        File.Delete(dest);
                    }
                    catch (Exception ex)
                    {
                        Logging.Error(className, "Copy", "出力ファイルの削除に失敗", ex);
                    }
                }
            }
            else if (!File.Exists(dest))
            {
                // Reached after a finished loop when the destination no longer exists. The result
                // becomes FileOpsErrorException, logged as a warning rather than an error.
                Logging.Warn(className, "Copy", "writeStream.Writeで書き込めていない可能性あり。");
                returnedValue = ResultCode.FileOpsErrorException;
            }
            else
            {
                returnedValue = ResultCode.FileOpsOk;
            }

            // ExpResultFileのコピー後、書込み中のデータがSDKにあるのにファイルの読込み処理が開始され、合計の取得NGとなる。
            // Copy直後にFlushを実行することで対応
            // 取得先のドライブのフラッシュ
            FileOperationUtilities.DeviceFlush(Path2.GetDrivePath(dest));
            // The drive flush above runs on every path that passed the parameter checks, including
            // cancels and exceptions. The returned code is set before the flush and is not changed
            // by it.
            return returnedValue;
        }
        //==========================================================================================
        /// <summary>
        /// ファイルコピー(無装置向け)
        /// </summary>
        /// <param name="dest">コピー先ファイルパス</param>
        /// <param name="source">コピー元ファイルパス</param>
        /// <param name="callback">進捗処理のコールバック関数</param>
        /// <returns>処理結果</returns>
        ///------------------------------------------------------------------------------------------
        internal static ResultCode Copy_DeviceVPN(
            string dest,
            string source,
            ClientFileAccesserWrapper.PROGRESSNOTIFYFUNC callback)
        {
            #region パラメータチェック
            if (dest == null || source == null)
            {
                var ret = ResultCode.FileOpsErrorInvalidParam;
                Logging.Error(className, "Copy_DeviceVPN", ret.ToString());
                return ret;
            }

            // Same checks as Copy, except that the source existence test goes through
            // ClientDeviceFile.Exists instead of File.Exists.
            if (!ClientDeviceFile.Exists(source))
            {
                var ret = ResultCode.FileOpsErrorReadFileNotExists;
                Logging.Error(className, "Copy_DeviceVPN", ret.ToString());
                return ret;
            }

            // string.Compare with ignoreCase gives the same case-insensitive equality as the
            // ToUpper comparison in Copy.
            if (string.Compare(source, dest, ignoreCase: true) == 0)
            {
                return ResultCode.FileOpsOk;
            }

            if (dest.Length > MAX_PATH)
            {
                return ResultCode.FileOpsErrorToolongFilepath;
            }

            #endregion

            var returnedValue = ResultCode.FileOpsErrorUnknown;

            try
            {
                // ClientDeviceFile.Copy does the transfer and drives the PROGRESSNOTIFYFUNC
                // callback itself. A false return is reported as FileOpsCanceled and an exception
                // as FileOpsErrorException.
                if (ClientDeviceFile.Copy(source, dest, true, callback, 0))
                {
                    returnedValue = ResultCode.FileOpsOk;
                }
                else
                {
                    returnedValue = ResultCode.FileOpsCanceled;
                }
            }
            catch (Exception e)
            {
                Logging.Error(className, "Copy_DeviceVPN", string.Empty, e);
                returnedValue = ResultCode.FileOpsErrorException;
            }

            // Unlike Copy, this method neither calls DeviceFlush nor deletes anything itself.
            return returnedValue;
        }
        //==========================================================================================
        /// <summary>
        /// ファイルコピー (リトライ付)
        /// </summary>
        /// <param name="dest">コピー先ファイルパス</param>
        /// <param name="source">コピー元ファイルパス</param>
        /// <param name="callback">進捗処理のコールバック関数</param>
        /// <returns>処理結果</returns>
        ///------------------------------------------------------------------------------------------
        internal static ResultCode Copy_Retry(
            string dest,
            string source,
            CopyCallback callback)
        {
            #region パラメータチェック
            if (dest == null || source == null)
            {
                var ret = ResultCode.FileOpsErrorInvalidParam;
                Logging.Error(className, "Copy_Retry", ret.ToString());
                return ret;
            }

            // Validation matches Copy, and a failure here returns before any retry or sleep.
            if (!File.Exists(source))
            {
                var ret = ResultCode.FileOpsErrorReadFileNotExists;
                Logging.Error(className, "Copy_Retry", ret.ToString());
                return ret;
            }

            if (source.ToUpper() == dest.ToUpper())
            {
                return ResultCode.FileOpsOk;
            }

            if (dest.Length > MAX_PATH)
            {
                return ResultCode.FileOpsErrorToolongFilepath;
            }
            #endregion
            // Each stream is opened in its own retry loop outside a shared try, and the copy loop
            // starts only once both are open.
            FileStream readStream = null;
            FileStream writeStream = null;
            bool bSuccessEnd = false;
            bool bCancel = false;
            // lastError holds the result of the latest open attempt and then the copy outcome, and
            // it is the value the method returns.
            ResultCode lastError = ResultCode.FileOpsErrorUnknown;

            {//-----Retry付近
                bool retry = false;
                int retrycount = 0;
                // Each pass tries to open the source once. Exceptions that a retry cannot change
                // (bad arguments, unsupported path format, missing file or folder, overlong path,
                // security) return at once. UnauthorizedAccessException, any other IOException and
                // any other exception are logged and retried.
                do
                {
                    try
                    {
                        readStream = new FileStream(source, FileMode.Open, FileAccess.Read, System.IO.FileShare.ReadWrite);
                        if (readStream == null)
                        {
                            lastError = ResultCode.FileOpsErrorInitializeSource;
                        }
                        else
                        {
                            lastError = ResultCode.FileOpsOk;
                        }
                    }
                    catch (ArgumentNullException ae)
                    {
                        // ArgumentNullException derives from ArgumentException, so its handler has
                        // to come first.
                        Logging.Error(className, "Copy_Retry", "ArgumentNullException", ae);
                        return ResultCode.FileOpsErrorInitializeSource;
                    }
                    catch (ArgumentException ae)
                    {
                        Logging.Error(className, "Copy_Retry", "ArgumentException", ae);
                        return ResultCode.FileOpsErrorInitializeSource;
                    }
                    catch (NotSupportedException ae)
                    {
                        Logging.Error(className, "Copy_Retry", "NotSupportedException", ae);
                        return ResultCode.FileOpsErrorInitializeSource;
                    }
                    catch (FileNotFoundException ae)
                    {
                        // FileNotFoundException, DirectoryNotFoundException and
                        // PathTooLongException derive from IOException, so they must be caught
                        // before the IOException handler. That order is what keeps them from being
                        // retried.
                        Logging.Error(className, "Copy_Retry", "FileNotFoundException", ae);
                        return ResultCode.FileOpsErrorInitializeSource;
                    }
                    catch (System.Security.SecurityException ae)
                    {
                        Logging.Error(className, "Copy_Retry", "SecurityException", ae);
                        return ResultCode.FileOpsErrorInitializeSource;
                    }
                    catch (DirectoryNotFoundException ae)
                    {
                        Logging.Error(className, "Copy_Retry", "DirectoryNotFoundException", ae);
                        return ResultCode.FileOpsErrorInitializeSource;
                    }
                    catch (PathTooLongException ae)
                    {
                        Logging.Error(className, "Copy_Retry", "PathTooLongException", ae);
                        return ResultCode.FileOpsErrorInitializeSource;
                    }
                    catch (UnauthorizedAccessException ae)
                    {
                        Logging.Error(className, "Copy_Retry", "UnauthorizedAccessException", ae);
                        lastError = ResultCode.FileOpsErrorInitializeSource;
                    }
                    catch (IOException ae)
                    {
                        Logging.Error(className, "Copy_Retry", "IOException", ae);
                        lastError = ResultCode.FileOpsErrorInitializeSource;
                    }
                    catch (Exception ex)
                    {
                        Logging.Error(className, "Copy_Retry", "Exception", ex);
                        lastError = ResultCode.FileOpsErrorInitializeSource;
                    }
                    // Success resets the counter and ends the loop. Failure sleeps 500 ms and
                    // tries again.
                    if (lastError == ResultCode.FileOpsOk)
                    {
                        retry = false;
                        retrycount = 0;
                    }
                    else
                    {
                        //500ms スレッドをスリープさせて、待機する
                        retry = true;
                        // Allows six attempts: after the sixth failure retrycount is 6 and the
                        // while condition stops the loop. A 500 ms sleep follows each failure, the
                        // last one included, for about 3 seconds in all.
                        retrycount++;
                        System.Threading.Thread.Sleep(500);
                    }
                } while (retry == true && retrycount < 6);
            }
            // When every attempt fails, lastError is FileOpsErrorInitializeSource and nothing has
            // been opened.
            if (lastError != ResultCode.FileOpsOk)
            {
                return lastError;
            }

            {//-----Retry付近
                // The destination gets the same six-attempt loop and the same split between
                // immediate returns and retried exceptions. Its failures also report
                // FileOpsErrorInitializeSource.
                bool retry = false;
                int retrycount = 0;
                do
                {
                    try
                    {
                        // Same modes as in Copy: an existing destination is truncated, and other
                        // opens are blocked until it is closed.
                        writeStream = new FileStream(dest, FileMode.Create, FileAccess.ReadWrite, System.IO.FileShare.None);
                        if (writeStream == null)
                        {
                            lastError = ResultCode.FileOpsErrorInitializeSource;
                        }
                        else
                        {
                            lastError = ResultCode.FileOpsOk;
                        }
                    }
                    catch (ArgumentNullException ae)
                    {
                        Logging.Error(className, "Copy_Retry", "ArgumentNullException", ae);
                        return ResultCode.FileOpsErrorInitializeSource;
                    }
                    catch (ArgumentException ae)
                    {
                        Logging.Error(className, "Copy_Retry", "ArgumentException", ae);
                        return ResultCode.FileOpsErrorInitializeSource;
                    }
                    catch (NotSupportedException ae)
                    {
                        Logging.Error(className, "Copy_Retry", "NotSupportedException", ae);
                        return ResultCode.FileOpsErrorInitializeSource;
                    }
                    catch (FileNotFoundException ae)
                    {
                        Logging.Error(className, "Copy_Retry", "FileNotFoundException", ae);
                        return ResultCode.FileOpsErrorInitializeSource;
                    }
                    catch (System.Security.SecurityException ae)
                    {
                        Logging.Error(className, "Copy_Retry", "SecurityException", ae);
                        return ResultCode.FileOpsErrorInitializeSource;
                    }
                    catch (DirectoryNotFoundException ae)
                    {
                        Logging.Error(className, "Copy_Retry", "DirectoryNotFoundException", ae);
                        return ResultCode.FileOpsErrorInitializeSource;
                    }
                    catch (PathTooLongException ae)
                    {
                        Logging.Error(className, "Copy_Retry", "PathTooLongException", ae);
                        return ResultCode.FileOpsErrorInitializeSource;
                    }
                    catch (UnauthorizedAccessException ae)
                    {
                        Logging.Error(className, "Copy_Retry", "UnauthorizedAccessException", ae);
                        lastError = ResultCode.FileOpsErrorInitializeSource;
                    }
                    catch (IOException ae)
                    {
                        Logging.Error(className, "Copy_Retry", "IOException", ae);
                        lastError = ResultCode.FileOpsErrorInitializeSource;
                    }
                    catch (Exception ex)
                    {
                        Logging.Error(className, "Copy_Retry", "Exception", ex);
                        lastError = ResultCode.FileOpsErrorInitializeSource;
                    }
                    if (lastError == ResultCode.FileOpsOk)
                    {
                        retry = false;
                        retrycount = 0;
                    }
                    else
                    {
                        //500ms スレッドをスリープさせて、待機する
                        retry = true;
                        retrycount++;
                        System.Threading.Thread.Sleep(500);
                    }
                } while (retry == true && retrycount < 6);
            }
            // Only the source is open at this point, so it is closed before the destination error
            // is returned.
            if (lastError != ResultCode.FileOpsOk)
            {
                readStream.Close();
                readStream.Dispose();
                return lastError;
            }
            //------------

            try
            {
                byte[] buff = new byte[FileCopyWithProgress.CopyBlockSize];

                long total = 0;
                long max = readStream.Length;

                // Differs from Copy in two ways: a zero-length read ends the loop without writing,
                // and the callback runs after every written block, including the last short one.
                // For 300,000 bytes the callback sees 131072, 262144 and 300000. For 262,144 bytes
                // the third read returns 0 and breaks, so the last report is 262144. An empty
                // source makes no callback.
                while (bSuccessEnd == false && bCancel == false)
                {
                    int readCnt = readStream.Read(buff, 0, FileCopyWithProgress.CopyBlockSize);
                    // A short read is taken as the end of the source. bSuccessEnd is set before
                    // the write, so the loop condition stops after this block.
                    if (readCnt < FileCopyWithProgress.CopyBlockSize)
                    {
                        bSuccessEnd = true;
                    }

                    if (readCnt == 0) break;

                    writeStream.Write(buff, 0, readCnt);
                    total += readCnt;

                    if (callback != null)
                    {
                        // A true return sets lastError to FileOpsCanceled, and the loop condition
                        // then stops the loop.
                        bCancel = callback.Invoke(total, max);
                        if (bCancel == true)
                        {
                            lastError = ResultCode.FileOpsCanceled;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Error(className, "Copy_Retry", "Exception", e);
                lastError = ResultCode.FileOpsErrorException;
                // Clearing bSuccessEnd means a failure in the write or the callback that follows a
                // short read still leads to the destination being deleted.
                bSuccessEnd = false;
            }
            finally
            {
                if (writeStream != null)
                {
                    writeStream.Close();
                    writeStream.Dispose();
                }
                if (readStream != null)
                {
                    readStream.Close();
                    readStream.Dispose();
                }
            }

            // Both streams are closed by now, so the partial destination can be deleted. A failed
            // delete is logged, and the returned code is kept.
            if (bSuccessEnd == false)
            {
                try
                {
                    File.Delete(dest);
                }
                catch (Exception ex)
                {
                    Logging.Error(className, "Copy_Retry", "出力ファイルの削除に失敗", ex);
                }
            }
            else
            {
                lastError = ResultCode.FileOpsOk;
            }

            // ExpResultFileのコピー後、書込み中のデータがSDKにあるのにファイルの読込み処理が開始され、合計の取得NGとなる。
            // Copy直後にFlushを実行することで対応
            // 取得先のドライブのフラッシュ
            FileOperationUtilities.DeviceFlush(Path2.GetDrivePath(dest));
            // As in Copy, the drive flush runs for success, cancel and error alike before the code
            // is returned.
            return lastError;
        }
        //==========================================================================================
        /// <summary>
        /// 装置⇒Local コピー
        /// </summary>
        /// <param name="dest">送信先</param>
        /// <param name="source">送信元</param>
        /// <returns>処理結果</returns>
        ///------------------------------------------------------------------------------------------
        internal static ResultCode Download_DeviceVPN(
            string dest,
            string source,
            ClientFileAccesserWrapper.PROGRESSNOTIFYFUNC callback)
        {
            #region パラメータチェック
            if (dest == null || source == null)
            {
                var ret = ResultCode.FileOpsErrorInvalidParam;
                Logging.Error(className, "Download_DeviceVPN", ret.ToString());
                return ret;
            }

            // The source is checked on the device side through ClientDeviceFile.Exists, while dest
            // is checked only for length.
            if (!ClientDeviceFile.Exists(source))
            {
                var ret = ResultCode.FileOpsErrorReadFileNotExists;
                Logging.Error(className, "Download_DeviceVPN", ret.ToString());
                return ret;
            }

            if (string.Compare(source, dest, ignoreCase: true) == 0)
            {
                return ResultCode.FileOpsOk;
            }

            if (dest.Length > MAX_PATH)
            {
                return ResultCode.FileOpsErrorToolongFilepath;
            }

            #endregion

            var returnedValue = ResultCode.FileOpsErrorUnknown;

            try
            {
                // ClientDeviceFile.Download performs the transfer and drives the callback. A false
                // return maps to FileOpsCanceled and any exception to FileOpsErrorException, and
                // no flush or cleanup happens here.
                if (ClientDeviceFile.Download(source, dest, true, callback, 0))
                {
                    returnedValue = ResultCode.FileOpsOk;
                }
                else
                {
                    returnedValue = ResultCode.FileOpsCanceled;
                }
            }
            catch (Exception e)
            {
                Logging.Error(className, "Download_DeviceVPN", string.Empty, e);
                returnedValue = ResultCode.FileOpsErrorException;
            }

            return returnedValue;
        }
        //==========================================================================================
        /// <summary>
        /// ファイル移動
        /// 
        /// 基本的にファイルコピーですが、送信先と送信元
        /// が同じドライブのパスならMoveFile()の呼び出し
        /// に処理を変更します。
        /// 理由としては、ファイルコピーの場合、バックアップ
        /// 要因が大きいと、かなり処理時間がかかります。
        /// MoveFile()は処理速度が非常に速いです。
        /// </summary>
        /// <param name="dest">送信先</param>
        /// <param name="source">送信元</param>
        /// <param name="callback">コールバック</param>
        /// <returns>処理結果</returns>
        ///------------------------------------------------------------------------------------------
        internal static ResultCode Move(
            string dest,
            string source,
            CopyCallback callback)
        {
            #region パラメータチェック
            if (dest == null || source == null)
            {
                var ret = ResultCode.FileOpsErrorInvalidParam;
                Logging.Error(className, "Move", ret.ToString());
                return ret;
            }

            if (!File.Exists(source))
            {
                var ret = ResultCode.FileOpsErrorReadFileNotExists;
                Logging.Error(className, "Move", ret.ToString());
                return ret;
            }

            if (source.ToUpper() == dest.ToUpper())
            {
                return ResultCode.FileOpsOk;
            }

            if (dest.Length > MAX_PATH)
            {
                return ResultCode.FileOpsErrorToolongFilepath;
            }
            #endregion

            // Drives are compared by the first character only, ignoring case. "C:\a.txt" and
            // "c:\b\a.txt" take File.Move, while "C:\a.txt" and "D:\a.txt" take the
            // copy-and-delete branch.
            var returnedValue = ResultCode.FileOpsErrorUnknown;

            // 送信先と送信元が同じドライブの場合はファイル移動
            if (dest.Substring(0, 1).ToUpper() == source.Substring(0, 1).ToUpper())
            {
                try
                {
                    // File.Move throws if the destination already exists, whereas the copy branch
                    // overwrites it through FileMode.Create.
                    File.Move(source, dest);

                    // movefileでは進捗が無いのでcallbackかける
                    if (callback != null)
                    {
                        // The single callback reports the moved file's length as both values, and
                        // its return value is ignored, so a move cannot be canceled.
                        var fileinfo = new FileInfo(dest);
                        callback(fileinfo.Length, fileinfo.Length);
                    }

                    returnedValue = ResultCode.FileOpsOk;
                }
                catch (Exception e)
                {
                    // returnedValue stays FileOpsErrorUnknown, so a failed move returns that code.
                    Logging.Error(className, "Copy", string.Empty, e);
                }
            }

            // 送信先と送信元が違うドライブの場合はコピー&削除
            else
            {
                // Copy repeats the parameter checks, streams the data with the same callback and
                // flushes the destination drive itself.
                returnedValue = Copy(dest, source, callback);

                if (returnedValue == ResultCode.FileOpsOk)
                {
                    // The source is deleted only after a successful copy. The delete result
                    // replaces FileOpsOk, so a failed delete is reported even though dest already
                    // holds the copy.
                    returnedValue = FileOperationUtilities.DeleteFile(new FileInfo(source));
                }
            }

            // ExpResultFileのコピー後、書込み中のデータがSDKにあるのにファイルの読込み処理が開始され、合計の取得NGとなる。
            // Copy直後にFlushを実行することで対応
            // 取得先のドライブのフラッシュ
            FileOperationUtilities.DeviceFlush(Path2.GetDrivePath(dest));

            // The flush above has already run on both branches, whether the operation succeeded or
            // failed.
            return returnedValue;
        }
        //==========================================================================================
        /// <summary>
        /// ファイル移動(無装置向け)
        /// </summary>
        /// <param name="dest">送信先</param>
        /// <param name="source">送信元</param>
        /// <param name="callback">コールバック</param>
        /// <returns>処理結果</returns>
        ///------------------------------------------------------------------------------------------
        internal static ResultCode Move_DeviceVPN(
            string dest,
            string source,
            ClientFileAccesserWrapper.PROGRESSNOTIFYFUNC callback)
        {
            #region パラメータチェック
            if (dest == null || source == null)
            {
                var ret = ResultCode.FileOpsErrorInvalidParam;
                Logging.Error(className, "Move_DeviceVPN", ret.ToString());
                return ret;
            }

            // As in the other device methods, the source must exist on the device side.
            if (!ClientDeviceFile.Exists(source))
            {
                var ret = ResultCode.FileOpsErrorReadFileNotExists;
                Logging.Error(className, "Move_DeviceVPN", ret.ToString());
                return ret;
            }

            if (string.Compare(source, dest, ignoreCase: true) == 0)
            {
                return ResultCode.FileOpsOk;
            }

            if (dest.Length > MAX_PATH)
            {
                return ResultCode.FileOpsErrorToolongFilepath;
            }

            #endregion

            var returnedValue = ResultCode.FileOpsErrorUnknown;

            try
            {
                // ClientDeviceFile.Move does the whole move. A false return maps to
                // FileOpsCanceled and exceptions to FileOpsErrorException, and no flush is done
                // here.
                if (ClientDeviceFile.Move(source, dest, true, callback, 0))
                {
                    returnedValue = ResultCode.FileOpsOk;
                }
                else
                {
                    returnedValue = ResultCode.FileOpsCanceled;
                }
            }
            catch (Exception e)
            {
                Logging.Error(className, "Move_DeviceVPN", string.Empty, e);
                returnedValue = ResultCode.FileOpsErrorException;
            }

            return returnedValue;
        }
        #endregion ファイル操作関連API
    }
}
