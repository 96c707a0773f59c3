/*
 * Shared helpers used by the directory, drive and file wrappers. GetList enumerates entries with
 * FA_FindFirstFile and then FA_FindNextFile, closing the handle in finally. GetDiskInfo fetches
 * the three disk-space figures in one call. The Initialize methods zero a status record before it
 * is sent to native code. Failures surface as a bare Exception after a log entry that holds the
 * native code.
 */
using System;
using System.Collections;
using System.Text;
using DSS.FileOperationLib.Log;

namespace DSS.CFAWrapperLib
{
    /// <summary>
    /// 共通クラス
    /// </summary>
	internal class Common
	{
        #region 定数宣言
        /// <summary>クラス名</summary>
        private const string CLASS = "CFAWrapper.Common";
        #endregion

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        private Common() { }

		/// <summary>
		/// 指定した条件に合致するファイル・ディレクトリ一覧を取得します。
		/// </summary>
		/// <param name="path"></param>
		/// <param name="searchType"></param>
		/// <returns>ファイル・ディレクトリ一覧配列</returns>
		internal static string[] GetList(string path, uint searchType)
		{
            string[] retAry;
            ArrayList al = new ArrayList();
            // The handle starts as zero so that the finally block has a value to pass to
            // FA_FindClose even if FA_FindFirstFile throws.
            IntPtr handle = new IntPtr();

            try
            {
                // This call only opens the search and returns no name; every entry, including the
                // first, comes from FA_FindNextFile.
                ClientFileAccesserWrapper.FA_HRESULT ret = ClientFileAccesserWrapper.FA_FindFirstFile(out handle, path, searchType);
                if (ret != ClientFileAccesserWrapper.FA_HRESULT.S_OK)
                {
                    string msg = string.Format("ret = {0}, path = {1}, type = {2}", ret.ToString("G"), path, searchType);
                    Logging.Warn(CLASS, "GetList-FA_FindFirstFile", msg);
                    throw new Exception();
                }

                StringBuilder fileName;
                ClientFileAccesserWrapper.FA_HRESULT error;
                while (true)
                {
                    // A fresh 300-character buffer per call matches the 300u limit passed
                    // alongside it, so no name from an earlier entry is carried over.
                    fileName = new StringBuilder(300);
                    error = ClientFileAccesserWrapper.FA_FindNextFile(handle, 300u, fileName);
                    // Any non-S_OK code ends the loop; whether that is a normal end is decided
                    // after the loop.
                    if (error != ClientFileAccesserWrapper.FA_HRESULT.S_OK)
                    {
                        break;
                    }

                    // The entry is built as path + separator + name; for example, "C:\data" and
                    // "a.txt" give "C:\data\a.txt", and a path already ending in a separator gets
                    // a second one.
                    al.Add(path + System.IO.Path.DirectorySeparatorChar + fileName.ToString());
                }

                // Only FA_E_NOMORE_DATA counts as a complete listing; any other stopping code,
                // such as FA_E_INSUFFICIENT_BUFFER, discards the partial results by throwing.
                if (error != ClientFileAccesserWrapper.FA_HRESULT.FA_E_NOMORE_DATA)
                {
                    string msg = string.Format("ret = {0}, path = {1}, type = {2}, handle = {3}", error.ToString("G"), path, searchType, handle);
                    Logging.Warn(CLASS, "GetList-FA_FindNextFile", msg);
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                // The list is cleared before rethrowing, so no partial listing is kept.
                al.Clear();
                throw;
            }
            finally
            {
                try
                {
                    // The return code of FA_FindClose is not checked; only an exception thrown by
                    // the call itself is caught.
                    ClientFileAccesserWrapper.FA_FindClose(handle);
                }
                catch (Exception)
                {
                    string msg = string.Format("path = {0}, type = {1}, handle = {2}", path, searchType, handle);
                    // The close failure is logged and swallowed so that it does not replace an
                    // exception already propagating from the try block.
                    Logging.Warn(CLASS, "GetList-FA_FindClose", msg);
                }

                // The array is built in finally but is only returned on success; on failure the
                // rethrown exception leaves the method first.
                retAry = (string[])al.ToArray(typeof(string));
            }

            return retAry;
		}	

		/// <summary>
		/// 特定のディレクトリに関するドライブ情報を取得する
		/// </summary>
		/// <param name="path">フォルダの絶対パス</param>
        /// <param name="available">空きバイト数</param>
        /// <param name="total">合計バイト数</param>
        /// <param name="free">エンド側ドライブの空きバイト数</param>
        internal static void GetDiskInfo(string path, out ulong available, out ulong total, out ulong free)
        {
            // The out values are filled by the native call, and on failure the exception stops
            // callers from ever reading them.
            ClientFileAccesserWrapper.FA_HRESULT ret = ClientFileAccesserWrapper.FA_GetDiskFreeSpace(path, out available, out total, out free);
            if (ret != ClientFileAccesserWrapper.FA_HRESULT.S_OK)
            {
                Logging.Info(CLASS, "GetDiskInfo", string.Format("ret = {0}, path = {1}", ret.ToString("G"), path));
                // This failure is logged at Info level, where most other throwing paths in this
                // library log Warn.
                throw new Exception();
            }
        }

        /// <summary>
        /// 構造体を初期化する
        /// </summary>
        /// <param name="fileStatus">初期化する構造体</param>
		internal static void InitializeFileStatus(ref ClientFileAccesserWrapper.FA_FileStatus fileStatus)
		{
            // Every field is set to zero explicitly, including each SYSTEMTIME through
            // InitializeSYSTEMTIME, before SetAttributes writes its one field.
            fileStatus.fileAttribute = 0;
            fileStatus.fileSize = 0;
            fileStatus.fileSizeOnDisk = 0;
            InitializeSYSTEMTIME(ref fileStatus.creationTime);
            InitializeSYSTEMTIME(ref fileStatus.lastAccessTime);
            InitializeSYSTEMTIME(ref fileStatus.lastWriteTime);
		}

        /// <summary>
        /// 時間構造体を初期化する
        /// </summary>
        /// <param name="time">初期化する構造体</param>
        internal static void InitializeSYSTEMTIME(ref ClientFileAccesserWrapper.SYSTEMTIME time)
        {
            // An all-zero SYSTEMTIME is not a valid date for CommonConvert.ToDateTime, since month
            // and day 0 are out of range.
            time.day = 0;
            time.dayOfWeek = 0;
            time.hour = 0;
            time.milliseconds = 0;
            time.minute = 0;
            time.month = 0;
            time.second = 0;
            time.year = 0;
        }
    }
}
