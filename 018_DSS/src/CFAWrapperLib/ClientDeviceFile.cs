/*
 * Per-file operations over the native file accessor. Each one translates the FA_HRESULT it gets
 * back: S_OK yields the value or true, a few codes yield a sentinel or false with an Info log, and
 * other failures log a warning and throw a message-less Exception. Each status getter makes its
 * own FA_GetFileStatus call and picks one field of the record, with timestamps converted by
 * CommonConvert.ToDateTime. Move, Copy and Download share one pattern and return false only on
 * FA_E_OPERATION_CANCELED. Reading is a sequence: OpenFile yields a handle, ReadFile is called
 * with it, and CloseFile releases it.
 */
using System;
using System.IO;
using DSS.FileOperationLib.Log;

namespace DSS.CFAWrapperLib
{
    /// <summary>
    /// ファイルに対するクラス
    /// </summary>
	internal class ClientDeviceFile
	{
        #region 定数宣言
        /// <summary>クラス名</summary>
        private const string CLASS = "CFAWrapper.ClientDeviceFile";
        #endregion

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        private ClientDeviceFile() { }

		/// <summary>
		/// 指定したファイルが存在するか調べます。
		/// </summary>
		/// <param name="path">ファイルパス</param>
		/// <returns>true：存在する false:存在しなかった</returns>
        public static bool Exists(string path)
        {
            ClientFileAccesserWrapper.FA_HRESULT ret = ClientFileAccesserWrapper.FA_FileExists(path);
            // Any non-S_OK code, including access or channel errors, is reported as "does not
            // exist".
            if (ret == ClientFileAccesserWrapper.FA_HRESULT.S_OK)
            {
                return true;
            }

            Logging.Info(CLASS, "Exists", string.Format("ret = {0}, path = {1}", ret.ToString("G"), path));
            return false;
        }

        /// <summary>
        /// 指定したファイルを削除する
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <exception cref="System.Exception">ファイル削除の失敗(S_OK以外で、FA_E_NOT_EXISTS以外)したとき</exception>
        public static void Delete(string path)
        {
            //消去
            ClientFileAccesserWrapper.FA_HRESULT ret = ClientFileAccesserWrapper.FA_DeleteFile(path);
            // A file that is already absent counts as deleted, so deleting the same path twice
            // does not throw.
            if (ret != ClientFileAccesserWrapper.FA_HRESULT.S_OK && ret != ClientFileAccesserWrapper.FA_HRESULT.FA_E_NOT_EXISTS)
            {
                Logging.Warn(CLASS, "Delete", string.Format("ret = {0}, path = {1}", ret.ToString("G"), path));
                // The bare Exception carries nothing about the cause; the native code is only in
                // the warning log.
                throw new Exception();
            }
        }

		/// <summary>
		/// ファイルを移動する
		/// </summary>
		/// <param name="sourceFileName">移動もとのパス</param>
		/// <param name="destFileName">移動先のパス</param>
		/// <param name="overwrite">上書きしてよいか</param>
		/// <returns>true:正常終了、false：キャンセル</returns>
		/// <exception cref="System.Exception">ファイル移動の失敗したとき</exception>
        public static bool Move(string sourceFileName, string destFileName, bool overwrite, ClientFileAccesserWrapper.PROGRESSNOTIFYFUNC progress, uint userParam)
        {
            // overwrite true sends FM_OVERWRITE (1) and false sends FM_CANCEL (0), through the
            // parameter the import names failIfExists.
            uint ow = (uint)(overwrite == true ? ClientFileAccesserWrapper.FM_OVERWRITE : ClientFileAccesserWrapper.FM_CANCEL);
            // The caller's progress delegate and userParam are handed straight to the native call;
            // the marshalled delegate is kept alive by the runtime only for the duration of this
            // call.
            ClientFileAccesserWrapper.FA_HRESULT ret = ClientFileAccesserWrapper.FA_MoveFile(sourceFileName, destFileName, ow, progress, userParam);
            if (ret == ClientFileAccesserWrapper.FA_HRESULT.S_OK)
            {
                return true;
            }

            // Cancellation is the one non-success code that returns false instead of throwing, and
            // it is logged at Info level rather than Warn.
            if (ret == ClientFileAccesserWrapper.FA_HRESULT.FA_E_OPERATION_CANCELED)
            {
                string msg = string.Format("ret = {0}, src = {1}, dest = {2}, overwrite = {3}", ret.ToString("G"), sourceFileName, destFileName, overwrite);
                Logging.Info(CLASS, "Move", msg);

                return false;
            }
            else
            {
                string msg = string.Format("ret = {0}, src = {1}, dest = {2}, overwrite = {3}", ret.ToString("G"), sourceFileName, destFileName, overwrite);
                Logging.Warn(CLASS, "Move", msg);
                // Every other code, including an existing destination when overwrite is false,
                // ends up here as a bare Exception.
                throw new Exception();
            }
        }

		/// <summary>
		/// ファイルをコピーする
		/// </summary>
		/// <param name="sourceFileName">コピーもとのパス</param>
		/// <param name="destFileName">コピー先のパス</param>
		/// <param name="overwrite">上書きしてよいか</param>
		/// <returns>true:正常終了、false：キャンセル</returns>
		/// <exception cref="System.Exception">ファイルコピーの失敗したとき</exception>
        public static bool Copy(string sourceFileName, string destFileName, bool overwrite, ClientFileAccesserWrapper.PROGRESSNOTIFYFUNC progress, uint userParam)
        {
            // Same mapping as Move: true becomes 1 and false becomes 0.
            uint ow = (uint)(overwrite == true ? ClientFileAccesserWrapper.FM_OVERWRITE : ClientFileAccesserWrapper.FM_CANCEL);
            ClientFileAccesserWrapper.FA_HRESULT ret = ClientFileAccesserWrapper.FA_CopyFile(sourceFileName, destFileName, ow, progress, userParam);
            if (ret == ClientFileAccesserWrapper.FA_HRESULT.S_OK)
            {
                return true;
            }

            // As in Move, only FA_E_OPERATION_CANCELED returns false; every other failure throws
            // after a warning log.
            if (ret == ClientFileAccesserWrapper.FA_HRESULT.FA_E_OPERATION_CANCELED)
            {
                string msg = string.Format("ret = {0}, src = {1}, dest = {2}, overwrite = {3}", ret.ToString("G"), sourceFileName, destFileName, overwrite);
                Logging.Info(CLASS, "Copy", msg);

                return false;
            }
            else
            {
                string msg = string.Format("ret = {0}, src = {1}, dest = {2}, overwrite = {3}", ret.ToString("G"), sourceFileName, destFileName, overwrite);
                Logging.Warn(CLASS, "Copy", msg);
                throw new Exception();
            }
        }

        /// <summary>
        /// ファイルを転送する
        /// </summary>
        /// <param name="sourceFileName">移動もとのパス</param>
        /// <param name="destFileName">移動先のパス</param>
        /// <param name="overwrite">上書きしてよいか</param>
        /// <returns>true:正常終了、false：キャンセル</returns>
        /// <exception cref="System.Exception">ファイル移動の失敗したとき</exception>
        public static bool Download(string sourceFileName, string destFileName, bool overwrite, ClientFileAccesserWrapper.PROGRESSNOTIFYFUNC progress, uint userParam)
        {
            uint ow = (uint)(overwrite == true ? ClientFileAccesserWrapper.FM_OVERWRITE : ClientFileAccesserWrapper.FM_CANCEL);
            // The flow is identical to Move and Copy, but goes through FA_DownloadFile.
            ClientFileAccesserWrapper.FA_HRESULT ret = ClientFileAccesserWrapper.FA_DownloadFile(sourceFileName, destFileName, ow, progress, userParam);
            if (ret == ClientFileAccesserWrapper.FA_HRESULT.S_OK)
            {
                return true;
            }

            // Only cancellation returns false; other codes throw after logging.
            if (ret == ClientFileAccesserWrapper.FA_HRESULT.FA_E_OPERATION_CANCELED)
            {
                string msg = string.Format("ret = {0}, src = {1}, dest = {2}, overwrite = {3}", ret.ToString("G"), sourceFileName, destFileName, overwrite);
                Logging.Info(CLASS, "Download", msg);

                return false;
            }
            else
            {
                string msg = string.Format("ret = {0}, src = {1}, dest = {2}, overwrite = {3}", ret.ToString("G"), sourceFileName, destFileName, overwrite);
                Logging.Warn(CLASS, "Download", msg);
                throw new Exception();
            }
        }

        /// <summary>
        /// 指定したファイルの属性を取得します。
        /// </summary>
        /// <param name="path">ファイル名</param>
        /// <returns>属性データ</returns>
        /// <exception cref="System.Exception">属性を取得できなかったとき</exception>
        public static FileAttributes GetAttributes(string path)
        {
            FileAttributes fileAttributes;
            ClientFileAccesserWrapper.FA_FileStatus fileStatus;
            // The record is used only on S_OK; on any other code its contents are ignored.
            ClientFileAccesserWrapper.FA_HRESULT ret = ClientFileAccesserWrapper.FA_GetFileStatus(path, out fileStatus);
            if (ret == ClientFileAccesserWrapper.FA_HRESULT.S_OK)
            {
                // The native uint is cast bit for bit to FileAttributes; for example, 0x20 becomes
                // Archive and 0x21 becomes ReadOnly | Archive.
                fileAttributes = (FileAttributes)fileStatus.fileAttribute;
            }
            else if (ret == ClientFileAccesserWrapper.FA_HRESULT.FA_E_NOT_EXISTS)
            {
                Logging.Info(CLASS, "GetAttributes", string.Format("ret = {0}, path = {1}", ret.ToString("G"), path));
                // -1 sets every bit, so a flag test on a missing file would find every attribute
                // present; callers must check for -1 before testing flags.
                fileAttributes = (FileAttributes)(-1);
            }
            else
            {
                Logging.Warn(CLASS, "GetAttributes", string.Format("ret = {0}, path = {1}", ret.ToString("G"), path));
                throw new Exception();
            }

            return fileAttributes;
        }

        /// <summary>
        /// 指定したファイルの属性を設定します。
        /// </summary>
        /// <param name="path">ファイル名</param>
        /// <param name="fileAttributes">属性データ</param>
        /// <exception cref="System.Exception">属性を設定できなかったとき</exception>
        /// <remarks>ライブラリ側がファイル属性の"0"をサポートしていないので、
        /// こちらでは"0"が来たら通常属性に変更します。
        /// </remarks>
        public static void SetAttributes(string path, FileAttributes fileAttributes)
        {
            // Only fileAttribute is set below; the sizes and the three timestamps are sent to the
            // native side as zero.
            ClientFileAccesserWrapper.FA_FileStatus fileStatus = new ClientFileAccesserWrapper.FA_FileStatus();
			Common.InitializeFileStatus(ref fileStatus);

            // The native side does not accept 0, so an empty attribute set is sent as Normal
            // (128); any other combination is passed through unchanged.
            if (fileAttributes == 0)
            {
                fileAttributes = FileAttributes.Normal;
            }
            fileStatus.fileAttribute = (uint)fileAttributes;

            ClientFileAccesserWrapper.FA_HRESULT ret = ClientFileAccesserWrapper.FA_SetFileStatus(path, ref fileStatus);
            // Any non-S_OK code throws, including FA_E_NOT_EXISTS, unlike the getters, which
            // return a sentinel for a missing file.
            if (ret != ClientFileAccesserWrapper.FA_HRESULT.S_OK)
            {
                Logging.Warn(CLASS, "SetAttributes", string.Format("ret = {0}, path = {1}", ret.ToString("G"), path));
                throw new Exception();
            }
        }

        /// <summary>
        /// 指定したファイルの作成日時を取得します。
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>作成日時を表すDateTime構造体</returns>
        public static DateTime GetCreationTime(string path)
        {
            DateTime creationTime;
            ClientFileAccesserWrapper.FA_FileStatus fileStatus;
            ClientFileAccesserWrapper.FA_HRESULT ret = ClientFileAccesserWrapper.FA_GetFileStatus(path, out fileStatus);
            if (ret == ClientFileAccesserWrapper.FA_HRESULT.S_OK)
            {
                // ToDateTime throws ArgumentOutOfRangeException if the native record holds an
                // invalid date such as month 0.
                creationTime = CommonConvert.ToDateTime(fileStatus.creationTime);
            }
            else if (ret == ClientFileAccesserWrapper.FA_HRESULT.FA_E_NOT_EXISTS)
            {
                Logging.Info(CLASS, "GetCreationTime", string.Format("ret = {0}, path = {1}", ret.ToString("G"), path));
                // DateTime.MinValue marks a missing file; other failures throw instead.
                creationTime = DateTime.MinValue;
            }
            else
            {
                Logging.Warn(CLASS, "GetCreationTime", string.Format("ret = {0}, path = {1}", ret.ToString("G"), path));
                throw new Exception();
            }

            return creationTime;
        }

        /// <summary>
        /// 指定したファイルが最後にアクセスされた日時を取得します。
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>最後にアクセスした日時を表すDateTime構造体</returns>
        public static DateTime GetLastAccessTime(string path)
        {
            DateTime lastAccessTime;
            ClientFileAccesserWrapper.FA_FileStatus fileStatus;
            ClientFileAccesserWrapper.FA_HRESULT ret = ClientFileAccesserWrapper.FA_GetFileStatus(path, out fileStatus);
            if (ret == ClientFileAccesserWrapper.FA_HRESULT.S_OK)
            {
                // The structure is the same as GetCreationTime, but it reads lastAccessTime from
                // the record.
                lastAccessTime = CommonConvert.ToDateTime(fileStatus.lastAccessTime);
            }
            else if (ret == ClientFileAccesserWrapper.FA_HRESULT.FA_E_NOT_EXISTS)
            {
                Logging.Info(CLASS, "GetLastAccessTime", string.Format("ret = {0}, path = {1}", ret.ToString("G"), path));
                // As with the other time getters, a missing file gives DateTime.MinValue rather
                // than an exception.
                lastAccessTime = DateTime.MinValue;
            }
            else
            {
                Logging.Warn(CLASS, "GetLastAccessTime", string.Format("ret = {0}, path = {1}", ret.ToString("G"), path));
                throw new Exception();
            }

            return lastAccessTime;
        }

        /// <summary>
        /// 指定したファイルが最後に書き込まれた日時を取得します。
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>最後に書き込まれた日時を表すDateTime構造体</returns>
        public static DateTime GetLastWriteTime(string path)
        {
            DateTime lastWriteTime;
            ClientFileAccesserWrapper.FA_FileStatus fileStatus;
            ClientFileAccesserWrapper.FA_HRESULT ret = ClientFileAccesserWrapper.FA_GetFileStatus(path, out fileStatus);
            if (ret == ClientFileAccesserWrapper.FA_HRESULT.S_OK)
            {
                // Same pattern again, reading lastWriteTime.
                lastWriteTime = CommonConvert.ToDateTime(fileStatus.lastWriteTime);
            }
            else if (ret == ClientFileAccesserWrapper.FA_HRESULT.FA_E_NOT_EXISTS)
            {
                Logging.Info(CLASS, "GetLastWriteTime", string.Format("ret = {0}, path = {1}", ret.ToString("G"), path));
                lastWriteTime = DateTime.MinValue;
            }
            else
            {
                Logging.Warn(CLASS, "GetLastWriteTime", string.Format("ret = {0}, path = {1}", ret.ToString("G"), path));
                throw new Exception();
            }

            return lastWriteTime;
        }

        /// <summary>
        /// 指定したファイルのファイルサイズ（ファイルの実サイズ）を取得します。
        /// </summary>
        /// <param name="path">ファイル名</param>
        /// <returns>ファイルサイズ</returns>
        public static long Length(string path)
        {
            long length;
            ClientFileAccesserWrapper.FA_FileStatus fileStatus;
            ClientFileAccesserWrapper.FA_HRESULT ret = ClientFileAccesserWrapper.FA_GetFileStatus(path, out fileStatus);
            if (ret == ClientFileAccesserWrapper.FA_HRESULT.S_OK)
            {
                // The ulong is cast unchecked, so a value above long.MaxValue would come out
                // negative.
                length = (long)fileStatus.fileSize;
            }
            else
            {
                // Unlike the time getters, a missing file is not special-cased here:
                // FA_E_NOT_EXISTS throws like any other failure.
                Logging.Warn(CLASS, "Length", string.Format("ret = {0}, path = {1}", ret.ToString("G"), path));
                throw new Exception();
            }

            return length;
        }

        /// <summary>
        /// 指定したファイルのファイルサイズ表記（ファイルが使用するディスク容量）を取得します。
        /// </summary>
        /// <param name="path">ファイル名</param>
        /// <returns>ファイルサイズ(表記サイズ)</returns>
        public static long SizeOnDisk(string path)
        {
            long sizeOnDisk;
            ClientFileAccesserWrapper.FA_FileStatus fileStatus;
            ClientFileAccesserWrapper.FA_HRESULT ret = ClientFileAccesserWrapper.FA_GetFileStatus(path, out fileStatus);
            if (ret == ClientFileAccesserWrapper.FA_HRESULT.S_OK)
            {
                // This is the on-disk size field, distinct from fileSize, which Length returns;
                // the cast is unchecked in the same way.
                sizeOnDisk = (long)fileStatus.fileSizeOnDisk;
            }
            else
            {
                // A missing file throws here too, with no sentinel value.
                Logging.Warn(CLASS, "SizeOnDisk", string.Format("ret = {0}, path = {1}", ret.ToString("G"), path));
                throw new Exception();
            }

            return sizeOnDisk;
        }

        #region ReadFile用
        /// <summary>
        /// ファイルをオープンする
        /// </summary>
        /// <param name="path">オープンするファイル名</param>
        /// <param name="handle">オープンしたファイルのハンドルを取得する</param>
        /// <param name="access">アクセス方法</param>
        /// <returns>true:正常終了、false：エラー</returns>
        public static bool OpenFile(string path, out IntPtr handle, FileAcess_VPN access)
        {
            // access is passed as its uint value; the handle written to the out parameter is only
            // meaningful when S_OK comes back.
            ClientFileAccesserWrapper.FA_HRESULT ret = ClientFileAccesserWrapper.FA_CreateFile
                (out handle, path, (uint)access, 
                1u,     // 読み取り共有
                3u,     // 既存ファイルを開く
                128u);  // 通常属性
            if (ret == ClientFileAccesserWrapper.FA_HRESULT.S_OK)
            {
                return true;
            }

            // Every failure, including an already-open file, returns false at Info level rather
            // than throwing.
            Logging.Info(CLASS, "OpenFile", string.Format("ret = {0}, path = {1}", ret.ToString("G"), path));
            return false;
        }

        /// <summary>
        /// ファイルからデータを読み込む
        /// </summary>
        /// <param name="handle">ハンドル</param>
        /// <param name="buffer">データバッファ</param>
        /// <param name="bytesToRead">読み込むバイト数</param>
        /// <param name="readLength">実際に読み込んだバイト数</param>
        /// <returns>true:正常終了、false：エラー</returns>
        public static bool ReadFile(IntPtr handle, ref byte[] buffer, uint bytesToRead, out uint readLength)
        {
            // Passing buffer[0] by ref gives the native side the address of the array's first
            // byte. An empty array throws IndexOutOfRangeException and a null one
            // NullReferenceException before any native call. bytesToRead must not exceed
            // buffer.Length, because the native side is told only that count. readLength may be
            // smaller than bytesToRead.
            ClientFileAccesserWrapper.FA_HRESULT ret = ClientFileAccesserWrapper.FA_ReadFile(handle, ref buffer[0], bytesToRead, out readLength);
            if (ret == ClientFileAccesserWrapper.FA_HRESULT.S_OK)
            {
                return true;
            }

            Logging.Info(CLASS, "ReadFile", string.Format("ret = {0}, handle = {1}", ret.ToString("G"), handle));
            return false;
        }

        /// <summary>
        /// ファイルを閉じる
        /// </summary>
        /// <param name="handle">ハンドル</param>
        /// <returns>true:正常終了、false：エラー</returns>
        public static bool CloseFile(IntPtr handle)
        {
            // Any non-S_OK code returns false and is logged; the handle is not reused afterwards
            // by this method.
            ClientFileAccesserWrapper.FA_HRESULT ret = ClientFileAccesserWrapper.FA_CloseHandle(handle);
            if (ret == ClientFileAccesserWrapper.FA_HRESULT.S_OK)
            {
                return true;
            }

            Logging.Info(CLASS, "CloseFile", string.Format("ret = {0}, handle = {1}", ret.ToString("G"), handle));
            return false;
        }
        #endregion
	}
}
