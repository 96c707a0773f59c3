/*
 * P/Invoke declarations for olycfasv.dll, with the constants, record layouts, result codes and
 * callback type they use. String arguments are marshalled as UTF-16 wherever CharSet.Unicode is
 * given. Results come back as FA_HRESULT values, which the ClientDevice classes and Common compare
 * against S_OK and a few named error codes. FA_FileStatus and SYSTEMTIME are laid out field by
 * field for the native side, so their field order and types are part of the calling contract.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace DSS.CFAWrapperLib
{
	internal class ClientFileAccesserWrapper
    {
        #region 定数宣言
        //以下Platform共通定義
        //フォルダ検索
        internal const uint FA_SERCH_FILE = 0;
        /// <summary>
        /// These search types are passed as the third argument of FA_FindFirstFile: GetFiles sends
        /// 0 and GetDirectories sends 1, both through Common.GetList.
        /// </summary>
        internal const uint FA_SERCH_FOLDER = 1;

        //移動元ファイルポインタの移動法名称
        internal const uint FILE_BEGIN = 0;
        internal const uint FILE_CURRENT = 1;
        internal const uint FILE_END = 2;

        //ファイル操作上書き判定
        internal const uint FM_CANCEL = 0;
        /// <summary>
        /// These values are passed as the uint that the move, copy and download imports name
        /// failIfExists; ClientDeviceFile sends 1 when overwriting is allowed.
        /// </summary>
        internal const uint FM_OVERWRITE = 1;
        
        //進捗管理関数の戻り値
        internal const uint FA_PROGRESS_CONTINUE = 0;
        /// <summary>
        /// These are named return values for a PROGRESSNOTIFYFUNC callback, whose return type is
        /// uint.
        /// </summary>
        internal const uint FA_PROGRESS_CANCEL = 1;
        #endregion

        //以下DLL宣言

		//①フォルダ検索
		[DllImport("olycfasv.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		internal static extern FA_HRESULT FA_FindFirstFile(out IntPtr handle, string searchPath, uint searchFile);
		/// <summary>
		/// Each call writes one entry name into fileName, with at most maxLength characters;
		/// Common.GetList keeps maxLength equal to the StringBuilder capacity (300).
		/// </summary>
		[DllImport("olycfasv.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		internal static extern FA_HRESULT FA_FindNextFile(IntPtr handle,uint maxLength, StringBuilder fileName);
		[DllImport("olycfasv.dll")]
		internal static extern FA_HRESULT FA_FindClose(IntPtr handle);

		//②Readファイル
		[DllImport("olycfasv.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		internal static extern FA_HRESULT FA_CreateFile(out IntPtr fileHandle, string fileName, uint desiredAccess, uint shareMode, uint creationDisposition, uint flagsAndAttributes);
		/// <summary>
		/// ref byte hands the native side a pointer to a single byte, which
		/// ClientDeviceFile.ReadFile points at the start of its array.
		/// </summary>
		[DllImport("olycfasv.dll")]
		internal static extern FA_HRESULT FA_ReadFile(IntPtr fileHandle, ref byte buffer, uint bytesToRead, out uint readLength);
		[DllImport("olycfasv.dll")]
		internal static extern FA_HRESULT FA_CloseHandle(IntPtr fileHandle);

		//③ファイル操作
		[DllImport("olycfasv.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern FA_HRESULT FA_DeleteFile(string fileName);
        /// <summary>
        /// The delegate is marshalled as a native function pointer that the native side can call to
        /// report bytes transferred.
        /// </summary>
        [DllImport("olycfasv.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern FA_HRESULT FA_MoveFile(string existingFileName, string newFileName, uint failIfExists, PROGRESSNOTIFYFUNC progress, uint userParam);
        [DllImport("olycfasv.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern FA_HRESULT FA_CopyFile(string existingFileName, string newFileName, uint failIfExists, PROGRESSNOTIFYFUNC progress, uint userParam);
        [DllImport("olycfasv.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern FA_HRESULT FA_DownloadFile(string existingFileName, string newFileName, uint failIfExists, PROGRESSNOTIFYFUNC progress, uint userParam);

        /// <summary>
        /// The native side fills the record through out, and the same record layout serves the
        /// attributes, sizes and all three timestamps.
        /// </summary>
        [DllImport("olycfasv.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern FA_HRESULT FA_GetFileStatus(string fileName, out FA_FileStatus fileStatus);
		/// <summary>
		/// ref passes a caller-built record; SetAttributes fills only fileAttribute and leaves the
		/// rest zeroed.
		/// </summary>
		[DllImport("olycfasv.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		internal static extern FA_HRESULT FA_SetFileStatus(string fileName, ref FA_FileStatus fileStatus);

        /// <summary>
        /// This one check serves both files and directories, and both wrappers treat only S_OK as
        /// present.
        /// </summary>
        [DllImport("olycfasv.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern FA_HRESULT FA_FileExists(string filePath);

        /// <summary>
        /// All three figures come from one call, and Common.GetDiskInfo forwards them unchanged.
        /// </summary>
        [DllImport("olycfasv.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		internal static extern FA_HRESULT FA_GetDiskFreeSpace(string folderPath, out ulong available, out ulong total, out ulong free);

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        private ClientFileAccesserWrapper() { }

		//構造体宣言
		internal struct SYSTEMTIME
		{
			/// <summary>
			/// These are eight 16-bit fields in the same order as Win32 SYSTEMTIME (year, month,
			/// dayOfWeek, day, and so on), 16 bytes in all; reordering them would corrupt every
			/// timestamp.
			/// </summary>
			public ushort year;			
			public ushort month;			
			public ushort dayOfWeek;		
			public ushort day;				
			public ushort hour;			
			public ushort minute;			
			public ushort second;			
			public ushort milliseconds;		
		}

		internal struct FA_FileStatus
		{
            /// <summary>
            /// The three timestamps come first, then the two sizes and the attribute; the
            /// declaration order has to match the native record.
            /// </summary>
            public SYSTEMTIME creationTime;			
			public SYSTEMTIME lastWriteTime;		
			public SYSTEMTIME lastAccessTime;		
			/// <summary>
			/// The sizes are unsigned 64-bit values, which ClientDeviceFile casts to long.
			/// </summary>
			public ulong fileSize;	
			public ulong fileSizeOnDisk;	
			/// <summary>
			/// This is a raw attribute bit mask, cast to and from System.IO.FileAttributes by
			/// ClientDeviceFile.
			/// </summary>
			public uint fileAttribute;		
		}

        //列挙体
        internal enum FA_HRESULT : uint
        {
            /// <summary>
            /// The enum's underlying type is uint, so codes with the high bit set, such as
            /// 0x80040000, fit without overflow.
            /// </summary>
            S_OK					= 0x0000,		/**< 成功 */
            FA_E_NOT_EXISTS			= 0x80040000,	/**< 該当するファイルが存在しない */
            FA_E_ALREADY_EXISTS		= 0x80040001,	/**< 該当するファイルは既に存在する */
            /// <summary>
            /// This code is the normal end of an FA_FindNextFile enumeration, not an error.
            /// </summary>
            FA_E_NOMORE_DATA		= 0x80040002,	/**< これ以上データがない */
            FA_E_NOT_OPEN			= 0x80040003,	/**< ファイルがオープンされていない */
            FA_E_ACCESS				= 0x80040004,	/**< アクセス権がない */
            FA_E_LOST_PACKET		= 0x80040005,	/**< パケットのロスト */
            FA_E_INVALID_HANDLE		= 0x80040006,	/**< ハンドルが不正 */
            FA_E_VIRTUALCHANNEL_ACCESS	= 0x80040007,	/**< バーチャルチャネルのWrite()の失敗 */
            FA_E_VIRTUALCHANNEL_TIMEOUT	= 0x80040008,	/**< バーチャルチャネルのWriteIfCountLE のタイムアウト*/
            FA_E_STANDALONE_MODE	= 0x80040009,	/**< スタンドアロン状態である */
            FA_E_VIRTUALCHANNEL_OPEN	= 0x8004000A,	/**< バーチャルチャネルのオープンに失敗した */
            FA_E_GET_MUTEX			= 0x8004000B,	/**< ミューテックスの取得に失敗した */
            FA_E_INVALID_ARGUMENT	= 0x8004000C,	/**< 引数が不正(Null等) */
            FA_E_DEFICIENT_DISK_SPACE	= 0x8004000D,	/**< ディスク容量不足 */
            /// <summary>
            /// This is the only code the move, copy and download wrappers turn into a false return
            /// instead of an exception.
            /// </summary>
            FA_E_OPERATION_CANCELED	= 0x8004000E,	/**< 操作がキャンセルされた */
            FA_E_DISACCORD_COMMAND_ID	= 0x8004000F,	/**< コマンドIDが不一致 */
            FA_E_INSUFFICIENT_BUFFER	= 0x80040010,	/**< バッファオーバーランを起こしそう */
            FA_E_WINDOWS_API		= 0x80040011,	/**< Windows-API呼び出しエラー */
            FA_E_FILE_OPEN			= 0x80040012	/**< ファイルが既にオープンされている */
        }

        //デリゲート
        internal delegate uint PROGRESSNOTIFYFUNC(ulong totalFileSize, ulong totalBytesTransferred, uint userParam);
    }
}
