using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DSS.FileOperationLib.DiskVolumeFlush {
    /// <summary>
    /// function realted to file io.
    /// </summary>
    internal class FileOperationDiskVolumeFlush {

        #region Enum
        enum CreationDisposition : uint {
            CREATE_NEW = 1,
            CREATE_ALWAYS = 2,
            OPEN_EXISTING = 3,
            OPEN_ALWAYS = 4,
            TRUNCATE_EXISTING = 5
        }

        enum DesiredAccess : uint {
            GENERIC_READ                = 0x80000000,
            GENERIC_WRITE               = 0x40000000,
            GENERIC_EXECUTE             = 0x20000000
        }

        enum DeviceIoControlAttr : uint {
            FSCTL_LOCK_VOLUME = 0x00090018,
            FSCTL_UNLOCK_VOLUME = 0x0009001C
        }
        enum ShareMode : uint {
            FILE_SHARE_READ = 1,
            FILE_SHARE_WRITE = 2,
            FILE_SHARE_DELETE = 4
        }

        enum FlagsAndAttributes : uint {
            FILE_ATTRIBUTE_ARCHIVE                  = 0x00000020,
            FILE_ATTRIBUTE_ENCRYPTED                = 0x00004000,
            FILE_ATTRIBUTE_HIDDEN                   = 0x00000002,
            FILE_ATTRIBUTE_NORMAL                   = 0x00000080,
            FILE_ATTRIBUTE_NOT_CONTENT_INDEXED      = 0x00002000,
            FILE_ATTRIBUTE_OFFLINE                  = 0x00001000,
            FILE_ATTRIBUTE_READONLY                 = 0x00000001,
            FILE_ATTRIBUTE_SYSTEM                   = 0x00000004,
            FILE_ATTRIBUTE_TEMPORARY                = 0x00000100
        }
        #endregion

        #region method

        /// <summary>
        /// The handle is marshalled as an int. A failed open returns INVALID_HANDLE_VALUE, which
        /// shows up as -1.
        /// </summary>
        [DllImport("KERNEL32.DLL", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int CreateFile(
            string lpFileName, // ファイル名
            DesiredAccess dwDesiredAccess, // アクセスモード
            ShareMode dwShareMode, // 共有モード
            int lpSecurityAttributes, // セキュリティ記述子
            CreationDisposition dwCreationDisposition, // 作成方法
            FlagsAndAttributes dwFlagsAndAttributes, // ファイル属性
            int hTemplateFile // テンプレートファイルのハンドル
            );
        
        /// <summary>
        /// Control the operation of physical devices such as volume locks、Format Medio and releasing volume locks.
        /// </summary>
        /// <param name="hDevice">CreateFile()You can specify the device handle that was returned by the function.</param>
        /// <param name="iocontrol">control code</param>
        /// <param name="inbuff">Input buffer</param>
        /// <param name="inbuffSize">iBufferSize Input buffer size</param>
        /// <param name="outbuff">output buffer</param>
        /// <param name="outbuffSize">iBufferSize output buffer size</param>
        /// <param name="a">a size of data returned from the DeviceIoControl function in the output buffer</param>
        /// <param name="b">lpOverlapped Virtual pointer to the OVERLAPPED structure that was used when the device was opened</param>
        /// <returns>success:true、failure：false</returns>
        [DllImport("KERNEL32.DLL", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool DeviceIoControl(
            int hDevice, //事前にCreateFileHandleをオープンして指定します
            DeviceIoControlAttr iocontrol, //Control code
            int inbuff, //Normally, specify zero to this parameter
            int inbuffSize, //Normally, specify zero to this parameter
            int outbuff, //Normally, specify zero to this parameter
            int outbuffSize, //Normally, specify zero to this parameter
            ref int a, //Normally, specify zero to this parameter
            int b //Normally, specify zero to this parameter
            );

        /// <summary>
        /// close object handle.
        /// </summary>
        /// <param name="hDevice">object handle</param>
        /// <returns>success:true、failure：false</returns>
        [DllImport("KERNEL32.DLL", CharSet = CharSet.Auto)]
        private static extern bool CloseHandle(int hDevice);

        /// <summary>
        /// get last error.
        /// </summary>
        /// <returns>error code</returns>
        [DllImport("KERNEL32.DLL", CharSet = CharSet.Auto)]
        private static extern int GetLastError();

        #endregion

        #region operation

        /// <summary>
        /// Operation of class
        /// </summary>
        /// <param name="drive">drive letter</param>
        /// <returns>0 on success, otherwise the error number</returns>
        internal static int Exec(char  drive) {

            // This method returns 0 on success and a Win32 error code otherwise.
            int retCode = 0;

            /////////////////////////////////////////////////
            // Declare a variable
            /////////////////////////////////////////////////
            //FileのHandle
            int hFile = -1;
            //DeviceIoControl からの返却値（業務ロジックでは不要）
            int intSize = 0;
            //入力バッファー（未使用のため0）
            int iBuffer = 0;

            //パス文字列：
            //The drive path is passed to CreateFile in the form below.
            //
            string strFile = string.Format(@"\\.\{0}:", drive);

            // Opens the volume itself, not a file on it. Read access with read and write sharing
            // is enough to ask for the lock while other handles stay open.
            try {
                hFile = FileOperationDiskVolumeFlush.CreateFile(strFile, FileOperationDiskVolumeFlush.DesiredAccess.GENERIC_READ, 
                    FileOperationDiskVolumeFlush.ShareMode.FILE_SHARE_READ | 
                    FileOperationDiskVolumeFlush.ShareMode.FILE_SHARE_WRITE,
                    0, 
                    FileOperationDiskVolumeFlush.CreationDisposition.OPEN_EXISTING, 
                    0, 
                    0);
                // Returns before the try block's body goes further; the finally block skips
                // CloseHandle because hFile is still -1. The error code returned is the one
                // CreateFile saved through SetLastError.
                if (hFile == -1L) {	//If failed to open
                    return Marshal.GetLastWin32Error();
                }

                //Call now
                if (FileOperationDiskVolumeFlush.DeviceIoControl(hFile, FileOperationDiskVolumeFlush.DeviceIoControlAttr.FSCTL_LOCK_VOLUME, iBuffer, 0, 0, 0, ref intSize, 0)) {																
                    // The lock is released straight away so the volume becomes usable again. If
                    // the unlock fails, its error code is returned even though the flush already
                    // happened.
                    if (!FileOperationDiskVolumeFlush.DeviceIoControl(hFile, FileOperationDiskVolumeFlush.DeviceIoControlAttr.FSCTL_UNLOCK_VOLUME, 0, 0, 0, 0, ref intSize, 0)) {
                        retCode = Marshal.GetLastWin32Error();
                    } else {
                        retCode = 0;
                    }				
                    
                } else {
                    retCode = Marshal.GetLastWin32Error();
                }
            } finally {
                // The handle is closed on every path after a successful open, including when a
                // lock or unlock call fails. Closing the handle also releases any lock still held.
                if (hFile != -1L) {
                    CloseHandle(hFile);
                }
            }

            return retCode;
        }
        #endregion
    }
}
